using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Text;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseBLL.Model.Constant;
using TalriLix.BaseDAL;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using Newtonsoft.Json;

namespace TalriLix.BaseBLL.LocalRequest
{


    public class SysTableDao
    {
        /// <summary>
        /// Uppercased table name to a map of uppercased column name to whether the declared type
        /// looks textual; filled lazily and kept for the life of this instance.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, bool>> _tableFieldTypeInfo;

        public SysTableDao()
        {
            _tableFieldTypeInfo = new Dictionary<string, Dictionary<string, bool>>();
        }


        /// <summary>
        /// With no table name every version row is returned; otherwise only rows whose table_name
        /// equals it.
        /// </summary>
        public List<DmVersion> GetDmVersionData(string tableName = null)
        {
            var sql = $@"select * from t_dm_version";
            if (tableName != null)
            {
                sql += $@" where table_name = '{EscapeSql(tableName)}'";
            }
            sql += ";";
            var table = DbSqlite.GetDataTable(sql);
            List<DmVersion> dmVersions = new List<DmVersion>();
            foreach (DataRow table1Row in table.Rows)
            {
                dmVersions.Add(new DmVersion()
                {
                    TableName = table1Row["table_name"].ToString(),
                    Ver = table1Row["ver"].ToString(),
                    UpdateTime = table1Row["update_time"].ToString()
                });
            }
            return dmVersions;
        }


        private Dictionary<string, bool> GetTableFieldTypeInfo(string tableName)
        {
            tableName = tableName.ToUpper();

            if (!_tableFieldTypeInfo.TryGetValue(tableName, out var fieldTypeDic))
            {
                fieldTypeDic = new Dictionary<string, bool>();

                var tableInfos = DbSqlite.GetDataTable($@"pragma table_info ('{EscapeSql(tableName)}');");
                foreach (DataRow tableInfo in tableInfos.Rows)
                {
                    var name = tableInfo["name"].ToString().ToUpper();
                    var type = tableInfo["type"].ToString();
                    // A declared type containing TEXT, BLOB, CLOB or CHAR maps to true, e.g.
                    // VARCHAR(20) contains CHAR; INTEGER or REAL map to false.
                    if (type.ToUpper().Contains("TEXT") || type.ToUpper().Contains("BLOB")
                                                        || type.ToUpper().Contains("CLOB")
                                                        || type.ToUpper().Contains("CHAR"))
                    {
                        fieldTypeDic.Add(name, true);
                    }
                    else
                    {
                        fieldTypeDic.Add(name, false);
                    }
                }
                _tableFieldTypeInfo.Add(tableName, fieldTypeDic);
            }

            return fieldTypeDic;
        }

        private KeyValuePair<string, SQLiteParameter[]> BuildInsertSql(string tableName, Dictionary<string, string> kv)
        {
            var parameters = new List<SQLiteParameter>();

            var fields = new StringBuilder();
            var fieldValues = new StringBuilder();

            var fieldTypeDic = GetTableFieldTypeInfo(tableName);

            foreach (KeyValuePair<string, string> i in kv)
            {
                // Keys are compared uppercased and keys without a matching column are skipped
                // silently; e.g. {"mc":"a","zz":"b"} against a table with column MC gives insert
                // into "T"(MC) values(@MC) with one parameter.
                if (fieldTypeDic.ContainsKey(i.Key.ToUpper()))
                {
                    fields.Append(i.Key.ToUpper() + ",");
                    fieldValues.AppendFormat("@" + i.Key.ToUpper() + ",");

                    // The raw string from the JSON is bound as text for every column; a numeric
                    // column's affinity converts it on insert.
                    var parameter = new SQLiteParameter("@" + i.Key.ToUpper(), DbType.String);
                    parameter.Value = i.Value;
                    parameters.Add(parameter);
                }
            }

            // When no key matched, both lists are empty and the parameter array has length zero,
            // which UpdateLocalData uses to skip the row.
            var sql =
                $"insert into {QuoteIdentifier(tableName)}({fields.ToString().TrimEnd(',')}) values({fieldValues.ToString().TrimEnd(',')});";
            return new KeyValuePair<string, SQLiteParameter[]>(sql, parameters.ToArray());
        }

        public BaseResponse UpdateLocalData(Model.Entity.SysTable.ConfigSyncResponseItem datas)
        {
            List<Dictionary<string, string>> rows;
            try
            {
                rows =
                    JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(
                        datas.Content);
            }
            catch (Exception e)
            {
                const string message = "数据反序列化失败";
                return new BaseResponse() { ErrorCode = TalrilixErrorCode.ResponseDataError, ErrorMsg = message, ErrorFulMsg = message + ":" + e };
            }
            // Content holding the JSON literal null deserializes without error to null, so it is
            // rejected here before any rows are deleted.
            if (rows == null)
            {
                const string message = "数据反序列化失败";
                return new BaseResponse() { ErrorCode = TalrilixErrorCode.ResponseDataError, ErrorMsg = message, ErrorFulMsg = message };
            }


            var tableName = datas.TableName;
            var verTime = DataConvert.DateToFourt(DateTime.Now);

            var sqliteParameters = new SQLiteParameter[] { };
            List<KeyValuePair<string, SQLiteParameter[]>> insertSqlList = new List<KeyValuePair<string, SQLiteParameter[]>>();

            //先清除
            insertSqlList.Add(new KeyValuePair<string, SQLiteParameter[]>($"delete from {QuoteIdentifier(tableName)};", sqliteParameters));

            foreach (var item in rows)
            {
                var insertResult = BuildInsertSql(tableName, item);
                // Rows with no usable column are logged and left out; the remaining rows are still
                // written.
                if (insertResult.Value.Length == 0)
                {
                    Logger.Info($"生成插入数据出错，数据为空：{insertResult} : {tableName}");
                    continue;
                }
                insertSqlList.Add(insertResult);
            }
            // The version row is updated last, recording ConfigMd5 as ver and the current time.
            insertSqlList.Add(new KeyValuePair<string, SQLiteParameter[]>(
                $"update t_dm_version set ver = '{EscapeSql(datas.ConfigMd5)}',update_time = '{verTime}' where table_name = '{EscapeSql(tableName)}';",
                sqliteParameters));

            try
            {
                // All statements go in one call; any exception becomes an error response with code
                // 997 instead of propagating.
                DbSqlite.ExecuteNonQuery(insertSqlList);
            }
            catch (Exception ex)
            {
                return new BaseResponse() { ErrorCode = "997", ErrorMsg = $"更新本地数据库失败", ErrorFulMsg = $"更新本地数据库失败:{ex}" };
            }

            return new BaseResponse();
        }

        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        private static string QuoteIdentifier(string name)
        {
            // Wraps the name in double quotes and doubles any inner quote, e.g. a"b becomes
            // "a""b".
            return "\"" + name?.Replace("\"", "\"\"") + "\"";
        }
    }
}
