/*
 * Wraps a single SQLite connection for running SQL text: queries fill DataSet or DataTable
 * objects, scalar and non-query calls return values or affected-row counts, and schema calls read
 * table lists and column metadata. No constructor opens the connection; each operation opens it on
 * demand when it is Closed and leaves it open afterwards, so later calls and transactions reuse it
 * until CloseConnection or Dispose. Batch non-query overloads with transaction set hand off to
 * private Tran helpers, which begin a transaction, call back into the same overload with
 * transaction false, then commit, or roll back and rethrow on an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;

namespace TalriLix.BaseDAL
{
    public class SqLite : IDisposable
    {
        #region
        private readonly string _dbFile;
        /// <summary>
        /// Shared by every method; Dispose closes and disposes it, including a connection passed
        /// into the SQLiteConnection constructor, so that caller gives up ownership.
        /// </summary>
        private readonly SQLiteConnection _connection;
        #endregion
        public SqLite(string dbFile, string pwd = null)
        {
            _dbFile = dbFile;
            // A null or an empty password both give a connection string with only DataSource; only
            // a non-empty password adds Password.
            SQLiteConnectionStringBuilder connstr = pwd == null ?
                new SQLiteConnectionStringBuilder { DataSource = dbFile } :
                !string.IsNullOrEmpty(pwd) ? new SQLiteConnectionStringBuilder
                { DataSource = _dbFile, Password = pwd } :
                new SQLiteConnectionStringBuilder { DataSource = _dbFile };
            _connection = new SQLiteConnection { ConnectionString = connstr.ToString() };
        }
        public SqLite(SQLiteConnection conn)
        {
            // The caller's connection is used in whatever state it is in, and _dbFile is taken
            // from its DataSource.
            _connection = conn;
            _dbFile = conn.DataSource;
        }
        public SqLite(SQLiteConnectionStringBuilder builder)
        {
            _connection = new SQLiteConnection { ConnectionString = builder.ToString() };
            _dbFile = builder.DataSource;
        }

        #region 
        public DataSet GetDataSet(IEnumerable<string> sqlList)
        {
            StringBuilder sqlAll = new StringBuilder();
            foreach (string sql in sqlList)
            {
                // Each statement gets a trailing semicolon unless it already has one, so ["select
                // 1", "select 2;"] becomes "select 1;select 2;" and runs as one command.
                sqlAll.AppendFormat(sql.EndsWith(";") ? "{0}" : "{0};", sql);
            }
            using (SQLiteCommand cmd = CreateCommand(_connection, sqlAll.ToString()))
            {
                if (cmd.Connection.State == ConnectionState.Closed)
                {
                    cmd.Connection.Open();
                }
                DataSet ds = new DataSet();
                // The adapter adds one table per result set, under its default names such as Table
                // and Table1.
                new SQLiteDataAdapter(cmd).Fill(ds);
                return ds;
            }

        }
        public DataSet GetDataSet(Dictionary<string, string> sqlDictionary)
        {
            StringBuilder sqlAll = new StringBuilder();
            List<string> tableNames = new List<string>();
            foreach (KeyValuePair<string, string> keyValuePair in sqlDictionary)
            {
                // Null or empty statements are skipped along with their keys, so {a: "select 1",
                // b: "", c: "select 2"} runs "select 1;select 2;" and keeps names [a, c].
                if (!string.IsNullOrEmpty(keyValuePair.Value))
                {
                    sqlAll.AppendFormat(keyValuePair.Value.EndsWith(";") ? "{0}" : "{0};", keyValuePair.Value);
                    tableNames.Add(keyValuePair.Key);
                }
            }
            using (SQLiteCommand cmd = CreateCommand(_connection, sqlAll.ToString()))
            {
                if (cmd.Connection.State == ConnectionState.Closed)
                {
                    cmd.Connection.Open();
                }
                DataSet ds = new DataSet();
                new SQLiteDataAdapter(cmd).Fill(ds);
                // Names are matched by position, which assumes each included statement returns
                // exactly one result set in dictionary order; more result sets than names makes
                // tableNames[i] throw.
                for (int i = 0; i < ds.Tables.Count; i++)
                {
                    ds.Tables[i].TableName = tableNames[i];
                }
                return ds;
            }
        }
        public DataTable GetDataTable(string sqlString, string tableName = null)
        {
            using (SQLiteCommand cmd = CreateCommand(_connection, sqlString))
            {
                if (cmd.Connection.State == ConnectionState.Closed)
                {
                    cmd.Connection.Open();
                }
                DataTable dt = new DataTable();
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                da.Fill(dt);
                if (tableName != null)
                {
                    dt.TableName = tableName;
                }
                return dt;
            }
        }
        public DataTable GetDbSchema()
        {
            if (_connection.State == ConnectionState.Closed)
            {
                _connection.Open();
            }
            // Returns the provider's TABLES schema collection for the database behind this
            // connection.
            return _connection.GetSchema("TABLES");
        }
        public DataTable GetTableSchema(string tableName = null)
        {
            // Closing brackets in the name are doubled so it stays one quoted identifier, e.g. a]b
            // becomes [a]]b].
            string sql = "select * from [" + tableName?.Replace("]", "]]") + "]";
            using (SQLiteCommand cmd = CreateCommand(_connection, sql))
            {
                if (cmd.Connection.State == ConnectionState.Closed)
                {
                    cmd.Connection.Open();
                }
                DataTable dt;
                // SchemaOnly returns column metadata without reading rows, and KeyInfo adds key
                // details to that schema table.
                using (IDataReader reader = cmd.ExecuteReader(CommandBehavior.SchemaOnly | CommandBehavior.KeyInfo))
                {
                    dt = reader.GetSchemaTable();
                }

                if (tableName == null)
                {
                    return dt;
                }
                if (dt != null)
                {
                    dt.TableName = tableName;
                }
                return dt;
            }
        }
        #endregion
        #region 
        public object ExecuteScalar(string sqlString)
        {
            using (SQLiteCommand cmd = CreateCommand(_connection, sqlString))
            {
                if (cmd.Connection.State == ConnectionState.Closed)
                {
                    cmd.Connection.Open();
                }
                // Yields the first column of the first row, or null when the query returns no
                // rows.
                return cmd.ExecuteScalar();
            }
        }

        public bool ExecuteExist(string sqlString)
        {
            // True whenever a first row exists, even if its value is SQL NULL, because that comes
            // back as DBNull rather than null.
            return ExecuteScalar(sqlString) != null;
        }
        /// <summary>
        /// A single statement defaults to no transaction, unlike the batch overloads, which default
        /// to one.
        /// </summary>
        public int ExecuteNonQuery(string sqlString, bool transaction = false)
        {
            return ExecuteNonQuery(new List<string> { sqlString }, transaction);
        }
        public int ExecuteNonQuery(IEnumerable<string> sqlList, bool transaction = true)
        {
            if (transaction)
            {
                return ExecuteNonQueryTran(sqlList);
            }

            if (_connection.State == ConnectionState.Closed)
            {
                _connection.Open();
            }
            using (SQLiteCommand cmd = new SQLiteCommand(_connection))
            {
                int c = 0;
                foreach (string sql in sqlList)
                {
                    cmd.CommandText = sql;
                    // Counts add up across statements: updates touching 3 and 2 rows return 5.
                    c += cmd.ExecuteNonQuery();
                }
                return c;
            }
        }

        private int ExecuteNonQueryTran(IEnumerable<string> sqlList)
        {
            using (SQLiteTransaction stran = BeginTransaction())
            {
                try
                {
                    // Runs the batch on the same connection the transaction was begun on.
                    int c = ExecuteNonQuery(sqlList, false);
                    stran.Commit();
                    return c;
                }
                catch (Exception)
                {
                    stran.Rollback();
                    // Rethrowing after Rollback lets the caller see the original exception.
                    throw;
                }
            }
        }
        public Dictionary<string, int> ExecuteNonQuery(Dictionary<string, string> sqlDic, bool transaction = true)
        {
            if (transaction)
            {
                return ExecuteNonQueryTran(sqlDic);
            }

            if (_connection.State == ConnectionState.Closed)
            {
                _connection.Open();
            }
            Dictionary<string, int> tabCount = new Dictionary<string, int>();
            using (SQLiteCommand cmd = new SQLiteCommand(_connection))
            {
                foreach (KeyValuePair<string, string> keyValuePair in sqlDic)
                {
                    cmd.CommandText = keyValuePair.Value;
                    // Each count is stored under the statement's own key, so the result has the
                    // same keys as the input.
                    tabCount.Add(keyValuePair.Key, cmd.ExecuteNonQuery());
                }
                return tabCount;
            }
        }
        private Dictionary<string, int> ExecuteNonQueryTran(Dictionary<string, string> sqlDic)
        {
            using (SQLiteTransaction stran = BeginTransaction())
            {
                try
                {
                    Dictionary<string, int> c = ExecuteNonQuery(sqlDic, false);
                    stran.Commit();
                    return c;
                }
                catch (Exception)
                {
                    stran.Rollback();
                    throw;
                }
            }
        }

        public int ExecuteNonQuery(string sqlString, params SQLiteParameter[] commandParameters)
        {
            List<KeyValuePair<string, SQLiteParameter[]>> dic = new List<KeyValuePair<string, SQLiteParameter[]>> { new KeyValuePair<string, SQLiteParameter[]>(sqlString, commandParameters) };
            // Always runs outside a transaction and returns the sole entry of the count list.
            return ExecuteNonQuery(dic, false)[0];
        }

        public List<int> ExecuteNonQuery(List<KeyValuePair<string, SQLiteParameter[]>> dic, bool transaction = true)
        {
            if (transaction)
            {
                return ExecuteNonQueryTran(dic);
            }

            if (_connection.State == ConnectionState.Closed)
            {
                _connection.Open();
            }
            List<int> count = new List<int>();
            foreach (KeyValuePair<string, SQLiteParameter[]> keyValuePair in dic)
            {
                string cmdString = keyValuePair.Key;
                SQLiteParameter[] cmdParms = keyValuePair.Value;

                // Each statement gets its own command with its own parameters, disposed after it
                // runs; counts are added in input order.
                using (SQLiteCommand cmd = CreateCommand(_connection, cmdString, cmdParms))
                {
                    int i = cmd.ExecuteNonQuery();
                    count.Add(i);
                }
            }
            return count;
        }
        private List<int> ExecuteNonQueryTran(List<KeyValuePair<string, SQLiteParameter[]>> dic)
        {
            using (SQLiteTransaction stran = BeginTransaction())
            {
                try
                {
                    List<int> c = ExecuteNonQuery(dic, false);
                    stran.Commit();
                    return c;
                }
                catch (Exception)
                {
                    stran.Rollback();
                    throw;
                }
            }
        }
        #endregion
        public SQLiteTransaction BeginTransaction()
        {
            if (_connection.State == ConnectionState.Closed)
            {
                _connection.Open();
            }
            // The caller owns the returned transaction and must commit or roll it back.
            return _connection.BeginTransaction();
        }
        public void CloseConnection()
        {
            // Later calls reopen the connection, since every operation checks for the Closed state
            // first.
            _connection.Close();
        }
        private SQLiteCommand CreateCommand(SQLiteConnection connection, string commandText, params SQLiteParameter[] commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand(commandText, connection);
            // When no parameters are passed, params supplies an empty array, so the loop is
            // skipped.
            if (commandParameters.Length != 0)
            {
                foreach (SQLiteParameter parm in commandParameters)
                {
                    cmd.Parameters.Add(parm);
                }
            }
            return cmd;
        }

        #region Interface
        /// <summary>
        /// Only the file-name part of the data source, e.g. data/app.db gives app.db.
        /// </summary>
        public string DbFileName => Path.GetFileName(_dbFile);

        /// <summary>
        /// Callers using this share the connection with every method here; if they close it, the
        /// next operation reopens it.
        /// </summary>
        public SQLiteConnection Connection => _connection;
        #endregion

        #region Dispose
        private bool _disposed;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing; with disposing false nothing is
            // released, since the only resource held is the managed connection.
            if (_disposed) return;
            if (disposing)
            {
                _connection.Close();
                _connection.Dispose();
            }
            _disposed = true;
        }
        #endregion

    }
}
