/*
 * Implements user registration, password recovery and profile edits against the local T_USER_INFO
 * table. Lookups go through Find, which reads every user with SelectSql and filters in memory.
 * Writes go through Execute with bound SQLite parameters. Column names passed to Find are the
 * aliases in SelectSql, such as UserName or UserID, not the stored names DLM or ID.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using TalriLix.BaseBLL;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseDAL;

namespace Talrilix.Braderio.Bilu.Bll.SystemModule.UserManage
{
    /// <summary>
    /// 局域网时 用户逻辑，用户存放在本地表T_USER_INFO中（密码MM为MD5大写，与本地登录一致）
    /// </summary>
    public class LocalUserCreateBsn : IUserCreate
    {
        /// <summary>
        /// 列名取Userinfo的属性名（JH取其JSON名policeNo），以便直接转换为Userinfo
        /// </summary>
        private const string SelectSql =
            "select ID as UserID, DLM as UserName, XM as Name, SFZH as Sfzh, JH as policeNo, JZ, DeptCode, TSWT as Question, TSDA as Answer, DH as Phone, SupervisionDeptName, InspectionDeptName from T_USER_INFO";

        /// <summary>
        /// 按列值筛选用户（在内存中比较，不拼接SQL）
        /// </summary>
        private static DataTable Find(string column, string value)
        {
            // Every lookup reads the whole table; the clone keeps the aliased schema, so callers
            // can read columns like Question or Sfzh.
            DataTable dt = DbSqlite.GetDataTable(SelectSql);
            DataTable result = dt.Clone();
            // Comparison is ordinal and case-sensitive on the cell's string form. A NULL cell
            // reads as an empty string, so a value of "" matches it while a null value matches no
            // row.
            foreach (DataRow row in dt.Rows.Cast<DataRow>().Where(r => r[column]?.ToString() == value))
            {
                result.ImportRow(row);
            }
            return result;
        }

        private static int Execute(string sql, params SQLiteParameter[] parameters)
        {
            // Wraps the statement as a one-item batch and adds up the counts returned, so callers
            // get the rows affected.
            return DbSqlite.ExecuteNonQuery(new List<KeyValuePair<string, SQLiteParameter[]>>
            {
                new KeyValuePair<string, SQLiteParameter[]>(sql, parameters)
            }).Sum();
        }

        public bool RegisitUser(Userinfo user)
        {
            // A login name that is already taken makes registration return false without writing.
            if (CheckUserExist(user.UserName)) return false;
            // An empty UserID gets a new 32-digit hex GUID, and the password is hashed with
            // Encrypt.MD5 before it is stored.
            return Execute("insert into T_USER_INFO(ID, DLM, MM, XM, SFZH, JH, JZ, DeptCode, TSWT, TSDA, DH) values(@ID, @DLM, @MM, @XM, @SFZH, @JH, @JZ, @DeptCode, @TSWT, @TSDA, @DH)",
                new SQLiteParameter("@ID", string.IsNullOrEmpty(user.UserID) ? System.Guid.NewGuid().ToString("N") : user.UserID),
                new SQLiteParameter("@DLM", user.UserName), new SQLiteParameter("@MM", Encrypt.MD5(user.PassWord, true)),
                new SQLiteParameter("@XM", user.Name), new SQLiteParameter("@SFZH", user.Sfzh), new SQLiteParameter("@JH", user.JH),
                new SQLiteParameter("@JZ", user.JZ), new SQLiteParameter("@DeptCode", user.DeptCode),
                new SQLiteParameter("@TSWT", user.Question), new SQLiteParameter("@TSDA", user.Answer),
                new SQLiteParameter("@DH", user.Phone)) > 0;
        }

        public bool CheckUserExist(string userName)
        {
            return Find("UserName", userName).Rows.Count > 0;
        }

        public string GetQuestion(string userName)
        {
            DataTable dt = Find("UserName", userName);
            // An unknown user gives an empty string rather than null.
            return dt.Rows.Count > 0 ? dt.Rows[0]["Question"].ToString() : string.Empty;
        }

        public bool CheckAnswer(string userName, string answer)
        {
            DataTable dt = Find("UserName", userName);
            // The answer must match exactly; an unknown user gives false.
            return dt.Rows.Count > 0 && dt.Rows[0]["Answer"].ToString() == answer;
        }

        public bool CheckFindPasswordInfo(string userName, string xm, string zfzh)
        {
            DataTable dt = Find("UserName", userName);
            // Both the name and the identity number must equal the stored values.
            return dt.Rows.Count > 0 && dt.Rows[0]["Name"].ToString() == xm && dt.Rows[0]["Sfzh"].ToString() == zfzh;
        }

        public bool UpdatePassword(string userName, string password)
        {
            // Keyed by login name; returns false when no row has that name.
            return Execute("update T_USER_INFO set MM = @MM where DLM = @DLM",
                new SQLiteParameter("@MM", Encrypt.MD5(password, true)), new SQLiteParameter("@DLM", userName)) > 0;
        }

        /// <summary>
        /// 返回该用户的一行（列名同Userinfo属性），用户不存在时为空表
        /// </summary>
        public DataTable GetUserInfo(string userId)
        {
            return Find("UserID", userId);
        }

        public bool UpdateUserInfo(string userId, string xm, string sfzh, string tel)
        {
            // Changes only name, identity number and phone; password and login name stay as they
            // are.
            return Execute("update T_USER_INFO set XM = @XM, SFZH = @SFZH, DH = @DH where ID = @ID",
                new SQLiteParameter("@XM", xm), new SQLiteParameter("@SFZH", sfzh),
                new SQLiteParameter("@DH", tel), new SQLiteParameter("@ID", userId)) > 0;
        }

        public bool UpdateUserInfo(Userinfo user)
        {
            // Rewrites the login name and profile columns by id but leaves the password column
            // untouched.
            return Execute("update T_USER_INFO set DLM = @DLM, XM = @XM, SFZH = @SFZH, JH = @JH, JZ = @JZ, DeptCode = @DeptCode, TSWT = @TSWT, TSDA = @TSDA, DH = @DH where ID = @ID",
                new SQLiteParameter("@DLM", user.UserName), new SQLiteParameter("@XM", user.Name),
                new SQLiteParameter("@SFZH", user.Sfzh), new SQLiteParameter("@JH", user.JH),
                new SQLiteParameter("@JZ", user.JZ), new SQLiteParameter("@DeptCode", user.DeptCode),
                new SQLiteParameter("@TSWT", user.Question), new SQLiteParameter("@TSDA", user.Answer),
                new SQLiteParameter("@DH", user.Phone), new SQLiteParameter("@ID", user.UserID)) > 0;
        }
    }
}
