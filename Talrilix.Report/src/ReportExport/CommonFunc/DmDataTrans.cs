/*
 * Translates between codes and display names using code tables held by DataCacheRs. Each public
 * pair serves one table. The Name method passes a code to BHTOMC, which filters on the BH column
 * and returns MC, and the BH method passes a name to MCTOBH, which filters on MC and returns BH.
 * Lookups never throw; anything that fails yields an empty string.
 */
using System;
using System.Linq;
using System.Data;


namespace Talrilix.Report.ReportExport.CommonFunc
{
    public class DmDataTrans
    {
        /// <summary>
        /// 将性别代码转换为性别
        /// </summary>
        /// <param name="xbbh">性别代码</param>
        /// <returns>转换后的汉字结果</returns>
        public static string GetXbName(string xbbh)
        {
            // Every Name getter in this class has this shape and differs only in the DataCacheRs
            // table it reads.
            return DmDataTrans.BHTOMC(DataCacheRs.dm_bz_xb, xbbh, "BH", "MC");
        }

        public static string GetXbbh(string xbName)
        {
            // Every BH getter reverses its paired Name getter on the same table, so a name that
            // appears in several rows maps to the first row's code.
            return DmDataTrans.MCTOBH(DataCacheRs.dm_bz_xb, xbName, "MC", "BH");
        }

        /// <summary>
        /// 将证件类型BH转换为名称
        /// </summary>
        /// <param name="zjlxbh">证件类型bh</param>
        /// <returns>转换后的结果</returns>
        public static string GetZJLXName(string zjlxbh)
        {
            return DmDataTrans.BHTOMC(DataCacheRs.dm_bz_cyzj, zjlxbh, "BH", "MC");
        }

        public static string GetZJLXBH(string zjlxName)
        {
            return DmDataTrans.MCTOBH(DataCacheRs.dm_bz_cyzj, zjlxName, "MC", "BH");
        }

        /// <summary>
        /// 将民族BH转换为名称
        /// </summary>
        /// <param name="mzbh">民族bh</param>
        /// <returns>转换后的结果</returns>
        public static string GetMZName(string mzbh)
        {
            return DmDataTrans.BHTOMC(DataCacheRs.dm_bz_mz, mzbh, "BH", "MC");
        }

        public static string GetMZBH(string mzName)
        {
            return DmDataTrans.MCTOBH(DataCacheRs.dm_bz_mz, mzName, "MC", "BH");
        }

        /// <summary>
        /// 将文化程度BH转换为名称
        /// </summary>
        /// <param name="whcdbh">文化程度bh</param>
        /// <returns>转换后的结果</returns>
        public static string GetWHCDName(string whcdbh)
        {
            return DmDataTrans.BHTOMC(DataCacheRs.dm_bz_whcd, whcdbh, "BH", "MC");
        }

        public static string GetWHCDBH(string whcdName)
        {
            return DmDataTrans.MCTOBH(DataCacheRs.dm_bz_whcd, whcdName, "MC", "BH");
        }

        /// <summary>
        /// 将国家BH转换为名称
        /// </summary>
        /// <param name="gjbh">国家bh</param>
        /// <returns>转换后的结果</returns>
        public static string GetGJName(string gjbh)
        {
            return DmDataTrans.BHTOMC(DataCacheRs.dm_bz_gj, gjbh, "BH", "MC");
        }

        public static string GetGJBH(string gjName)
        {
            return DmDataTrans.MCTOBH(DataCacheRs.dm_bz_gj, gjName, "MC", "BH");
        }

        /// <summary>
        /// 将政治面貌BH转换为名称
        /// </summary>
        /// <param name="zzmmbh">政治面貌bh</param>
        /// <returns>转换后的结果</returns>
        public static string GetZZMMName(string zzmmbh)
        {
            return DmDataTrans.BHTOMC(DataCacheRs.dm_bz_zzmm, zzmmbh, "BH", "MC");
        }

        public static string GetZZMMBH(string zzmmName)
        {
            return DmDataTrans.MCTOBH(DataCacheRs.dm_bz_zzmm, zzmmName, "MC", "BH");
        }

        /// <summary>
        /// 将区划BH转换为名称
        /// </summary>
        /// <param name="xzqhbh">区划bh</param>
        /// <returns>转换后的结果</returns>
        public static string GetXZQHName(string xzqhbh)
        {
            return DmDataTrans.BHTOMC(DataCacheRs.dm_bz_xzqh, xzqhbh, "BH", "MC");
        }

        public static string GetXZQHBH(string xzqhName)
        {
            return DmDataTrans.MCTOBH(DataCacheRs.dm_bz_xzqh, xzqhName, "MC", "BH");
        }

        /// <summary>
        /// 将案由BH转换为名称
        /// </summary>
        /// <param name="aybh">案由bh</param>
        /// <returns>转换后的结果</returns>
        public static string GetAYName(string aybh)
        {
            return DmDataTrans.BHTOMC(DataCacheRs.dm_ay, aybh, "BH", "MC");
        }

        public static string GetAYBH(string ayName)
        {
            return DmDataTrans.MCTOBH(DataCacheRs.dm_ay, ayName, "MC", "BH");
        }

        /// <summary>
        /// Returns the mc column of the first row whose bh column equals bhvalue, or "" when the
        /// value is empty, the table is null or no row matches. Single quotes are doubled so the
        /// value stays a single DataTable.Select string literal: a'b becomes 'a''b'.
        /// </summary>
        protected static string BHTOMC(DataTable dt, string bhvalue, string bh, string mc)
        {
            string rsMC = "";
            try
            {
                if (bhvalue != "" && dt != null)
                {
                    // A null bhvalue passes the empty check and the ?. operator yields null, so
                    // the filter becomes bh='' and only rows with an empty code match.
                    DataRow[] rs = dt.Select(bh + "='" + bhvalue?.Replace("'", "''") + "'");
                    if (rs != null && rs.Length > 0)
                    {
                        // A DBNull cell converts to an empty string.
                        rsMC = rs[0][mc].ToString();
                    }
                }
            }
            catch (Exception)
            {
                // Errors such as a column name missing from the table are swallowed without
                // logging, unlike in MCTOBH.
                rsMC = "";
            }
            return rsMC;
        }

        protected static string MCTOBH(DataTable dt, string mcvalue, string mc, string bh)
        {
            string rsBH = "";
            try
            {
                if (mcvalue != "" && dt != null)
                {
                    DataRow[] rs = dt.Select(mc + "='" + mcvalue?.Replace("'", "''") + "'");
                    if (rs != null && rs.Length > 0)
                    {
                        rsBH = rs[0][bh].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike BHTOMC, a failed lookup is logged at Fatal level before "" is returned.
                TalriLix.BaseUtils.Logger.Fatal(ex);
                rsBH = "";
            }
            return rsBH;
        }
    }
}
