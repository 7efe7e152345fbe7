/*
 * Builds a fixed set of named select statements over local SQLite code tables and runs them
 * together through DbSqlite.GetDataSet, returning one DataSet; some queries order by xh or bh, and
 * one derives a short two-character view from DM_BZ_XZQH.
 */
using System.Collections.Generic;
using System.Data;
using TalriLix.BaseDAL;
namespace TalriLix.BaseBLL.LocalRequest
{
    public class DmDao
    {
        /// <summary>
        /// 本地数据库获取字典
        /// </summary>
        /// <returns>dataSet</returns>
        public DataSet GetDmDataSet()
        {
             // Keys must be unique: Dictionary.Add throws ArgumentException on a repeated key, so
             // each new query needs its own name.
             var sqlList = new Dictionary<string, string>();
                string sql;
                sql = "select * from DM_AY";
                sqlList.Add("DM_AY", sql);
                sql = "select * from DM_BZ_CYZJ";
                sqlList.Add("DM_BZ_CYZJ", sql);
                sql = "select * from DM_BZ_GJ";
                sqlList.Add("DM_BZ_GJ", sql);
                sql = "select * from DM_BZ_MZ";
                sqlList.Add("DM_BZ_MZ", sql);
                sql = "select * from DM_BZ_WHCD order by xh";
                sqlList.Add("DM_BZ_WHCD", sql);
                sql = "select * from DM_BZ_XB order by xh";
                sqlList.Add("DM_BZ_XB", sql);
                sql = "select * from DM_BZ_XZQH order by bh";
                sqlList.Add("DM_BZ_XZQH", sql);
                // LIKE '__0000' keeps six-character bh values ending in 0000, because each
                // underscore matches one character; 010000 is dropped, and the first two
                // characters come back as BH, e.g. 320000 yields 32.
                sql = "select substr(bh,1,2) as BH,MC from DM_BZ_XZQH where bh like '__0000' and BH != '010000'";
                sqlList.Add("DM_BZ_XZQH_SF", sql);
                sql = "select * from DM_BZ_ZZMM order by xh";
                sqlList.Add("DM_BZ_ZZMM", sql);
                sql = "select * from DM_DAFS order by XH";
                sqlList.Add("DM_DAFS", sql);
                sql = "select * from DM_FLYZDX order by bh";
                sqlList.Add("DM_FLYZDX", sql);
                sql = "select * from DM_RYJS";
                sqlList.Add("DM_RYJS", sql);

                return DbSqlite.GetDataSet(sqlList);
        }
    }
}
