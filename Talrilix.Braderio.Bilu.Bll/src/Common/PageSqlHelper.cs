/*
 * Wraps a query in database-specific paging or counting SQL by plain string formatting; pageIndex
 * starts at 1 and the database name must match a case label exactly.
 */
using TalriLix.BaseBLL.Common;
using System;
using System.Linq;
using System.Text;
using Talrilix.Braderio.Bilu.Bll.Common;
using Talrilix.Braderio.Bilu.Bll.BiluCore;
using Talrilix.braderio.Model.Bilu.Entity;
namespace Talrilix.Braderio.Bilu.Bll.Common
{
    /// <summary>
    /// 分页sql封装方法
    /// </summary>
    public class PageSqlHelper
    {
        /// <summary>
        /// 获得分页sql
        /// </summary>
        /// <param name="sql">sql</param>
        /// <param name="pageSize">每页条数</param>
        /// <param name="pageIndex">页码</param>
        /// <returns>分页sql</returns>
        public static string GetSql(string sql, int pageSize, int pageIndex,string DbBaseType)
        {
            StringBuilder sb = new StringBuilder();
            // Row positions count from 1: pageSize 10 and pageIndex 3 give startIndex 21 and
            // endIndex 30.
            int startIndex = (pageIndex - 1) * pageSize + 1;
            int endIndex = pageSize * pageIndex;
            switch (DbBaseType)
            {
                case "Oracle":
                    // For that page the inner query keeps rows with ROWNUM < 31 and exposes the
                    // number as RN, and the outer query keeps RN 21 to 30.
                    sb.Append(string.Format(@"select * from ( SELECT tmp.*, ROWNUM RN FROM ({0}) tmp where ROWNUM < {1}) ", sql, endIndex + 1));
                    sb.Append(string.Format(@" where RN BETWEEN {0} AND {1}", startIndex, endIndex));
                    break;
                case "Mysql":
                    // LIMIT takes offset then count, so the same page gives LIMIT 20,10.
                    sb.Append(string.Format(sql + " LIMIT  {0},{1}", startIndex - 1, pageSize));
                    break;
                case "Sqlite":
                    sb.Append(string.Format(sql + " LIMIT  {0},{1}", startIndex - 1, pageSize));
                    break;
                default:
                    // Any other name, including a different casing such as "MySQL", throws.
                    throw new Exception("不支持的数据库类型：" + DbBaseType);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获得总数sql
        /// </summary>
        public static string GetTotalSql(string sql)
        {
            // The query is wrapped as derived table a, and its rows are counted.
            return string.Format("select count(1) from ({0})a", sql);
        }
    }

}
