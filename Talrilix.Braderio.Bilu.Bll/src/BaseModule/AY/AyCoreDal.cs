/*
 * Reads case-reason categories and the reasons under them from SQLite as one tree-shaped table.
 */
using System;
using System.Data;

using TalriLix.BaseDAL;

namespace Talrilix.Braderio.Bilu.Bll.BaseModule.AY
{
    public class AyCoreDal : IAyCoreDal
    {
        /// <summary>
        /// 取案由
        /// </summary>
        /// <returns></returns>
        public DataTable SelectAylb()
        {
            try
            {
                // Reason codes get an 'A' prefix and use their category as ph. Categories without
                // reasons produce a null dm, which the outer WHERE removes.
                string sqlStr = @" SELECT  dm as dm, mc, ph, zfbm FROM DM_AYLB UNION ALL SELECT * FROM (SELECT 'A'||a.bh as dm, a.mc, l.dm as ph, a.ZFBM FROM DM_AYLB l LEFT JOIN DM_AY a ON l.dm = a.AYLB ) c where c.dm IS NOT NULL   ORDER BY dm ";
                return DbSqlite.GetDataTable(sqlStr);
            }
            catch (System.Exception)
            {
                throw new System.Exception("获取案由类别表出错！");
            }
        }
    }
}
