/*
 * Looks up rows in the local T_USER_INFO table by one login value, with dltype choosing which
 * column it is matched against.
 */
using TalriLix.BaseDAL;
using TalriLix.BaseUtils;
using System.Data;

namespace TalriLix.BaseBLL.LocalRequest
{
    public class LocalLogin
    {
        /// <summary>
        /// 获取本地用户数据
        /// </summary>
        /// <param name="dlm"></param>
        /// <param name="dltype">0：默认；1：身份证件号；2：警号</param>
        /// <returns></returns>
        public DataTable GetLocalUserInfo(string dlm, string dltype = "0")
        {
            string sql = "";
            // The value is escaped once before the switch, so every branch inlines the escaped
            // text.
            dlm = SQLEscapeHelper.sqliteEscape(dlm);
            switch (dltype)
            {
                // Type 0 matches either DLM or JH against the same value; any dltype other than 0,
                // 1 or 2 falls back to DLM alone.
                case "0":
                    sql = string.Format("select * from T_USER_INFO where DLM='" + dlm + "' or JH='" + dlm + "'");
                    break;
                case "1":
                    sql = string.Format("select * from T_USER_INFO where SFZH='" + dlm + "'");
                    break;
                case "2":
                    sql = string.Format("select * from T_USER_INFO where JH='" + dlm + "'");
                    break;
                default:
                    sql = string.Format("select * from T_USER_INFO where DLM='" + dlm + "'");
                    break;
            }
            return DbSqlite.GetDataTable(sql);
        }


    }
}
