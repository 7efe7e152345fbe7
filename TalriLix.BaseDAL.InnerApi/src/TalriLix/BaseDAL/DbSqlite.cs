/*
 * Keeps one process-wide SqLite instance and passes each query or command to it under a single
 * lock, so callers never touch the connection directly. InitDb must run first: until then _db is
 * null and every forwarding method throws NullReferenceException. Calling InitDb again disposes
 * the current instance and installs a new one inside the same lock, so no running call sees a
 * half-replaced database.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using TalriLix.BaseUtils;

namespace TalriLix.BaseDAL
{
    /// <summary>
    /// 本地数据库访问入口：InitDb设置的一个SqLite，各方法转交给它。调用在一个锁内依次执行，
    /// 因为只有一个连接
    /// </summary>
    public static class DbSqlite
    {
        private static readonly object Locker = new object();
        private static SqLite _db;

        /// <summary>
        /// 打开数据库文件（pwd为空则不加密）
        /// </summary>
        public static void InitDb(string dbFile, string pwd)
        {
            lock (Locker)
            {
                _db?.Dispose();
                _db = new SqLite(dbFile, pwd);
            }
        }

        public static DataTable GetDataTable(string sql, string tableName = null)
        {
            lock (Locker) return _db.GetDataTable(sql, tableName);
        }

        public static DataSet GetDataSet(Dictionary<string, string> sqlDictionary)
        {
            lock (Locker) return _db.GetDataSet(sqlDictionary);
        }

        public static int ExecuteNonQuery(string sql, bool transaction = false)
        {
            lock (Locker) return _db.ExecuteNonQuery(sql, transaction);
        }

        public static int ExecuteNonQuery(List<string> sqlList, bool transaction = true)
        {
            lock (Locker) return _db.ExecuteNonQuery(sqlList, transaction);
        }

        public static List<int> ExecuteNonQuery(List<KeyValuePair<string, SQLiteParameter[]>> sqlList)
        {
            lock (Locker) return _db.ExecuteNonQuery(sqlList);
        }

        public static object ExecuteScalar(string sql)
        {
            lock (Locker) return _db.ExecuteScalar(sql);
        }

        public static bool ExecuteExist(string sql)
        {
            lock (Locker) return _db.ExecuteExist(sql);
        }

        /// <summary>
        /// 查询结果按列名（不区分大小写）转换为实体列表
        /// </summary>
        public static List<T> ConvertTable2Model<T>(string sql, string tableName = null)
        {
            // Only GetDataTable takes the lock; the row-to-model conversion runs outside it, so a
            // long conversion does not hold up other database calls.
            return DataConvert.ConvertObject2ModelList<T>(GetDataTable(sql, tableName));
        }
    }
}
