/*
 * Translates between codes (BH column) and names (MC column) in the code tables cached by
 * BaseDataCache. Each public method passes one cached table and the two column names to BHTOMC or
 * MCTOBH, which filter the table with DataTable.Select and read the first matching row. Lookups
 * yield an empty string when the table is not loaded, nothing matches or the query fails, so
 * InitDataCache has to run first for any result.
 */
using System;
using System.Data;
using System.Linq;
using TalriLix.BaseUtils;

namespace TalriLix.BaseBLL.Common
{
    public class DmDataTrans
    {

        #region 代码转换方法

        #region 行政区划
        public static string GetXZQHName(string xzqhbh)
        {
            return BHTOMC(BaseDataCache.dm_bz_xzqh, xzqhbh, "BH", "MC");
        }

        public static string GetXZQHBH(string xzqhName)
        {
            return MCTOBH(BaseDataCache.dm_bz_xzqh, xzqhName, "MC", "BH");
        }


        #endregion

        #region 变式代码方法因为基础数据为标准四版库 当数据库不存在时将报错 无法加载列表

        public static string GetXbName(string xbbh)
        {
            return BHTOMC(BaseDataCache.dm_bz_xb, xbbh, "BH", "MC");
        }

        public static string GetXbbh(string xbName)
        {
            return MCTOBH(BaseDataCache.dm_bz_xb, xbName, "MC", "BH");
        }
        public static string GetZJLXName(string zjlxbh)
        {
            return BHTOMC(BaseDataCache.dm_bz_cyzj, zjlxbh, "BH", "MC");
        }

        public static string GetZJLXBH(string zjlxName)
        {
            return MCTOBH(BaseDataCache.dm_bz_cyzj, zjlxName, "MC", "BH");
        }
        public static string GetMZName(string mzbh)
        {
            return BHTOMC(BaseDataCache.dm_bz_mz, mzbh, "BH", "MC");
        }

        public static string GetMZBH(string mzName)
        {
            return MCTOBH(BaseDataCache.dm_bz_mz, mzName, "MC", "BH");
        }
        public static string GetWHCDName(string whcdbh)
        {
            return BHTOMC(BaseDataCache.dm_bz_whcd, whcdbh, "BH", "MC");
        }

        public static string GetWHCDBH(string whcdName)
        {
            return MCTOBH(BaseDataCache.dm_bz_whcd, whcdName, "MC", "BH");
        }

        public static string GetGJName(string gjbh)
        {

            return BHTOMC(BaseDataCache.dm_bz_gj, gjbh, "BH", "MC");
        }

        public static string GetGJBH(string gjName)
        {
            return MCTOBH(BaseDataCache.dm_bz_gj, gjName, "MC", "BH");
        }

        public static string GetZZMMName(string zzmmbh)
        {
            return BHTOMC(BaseDataCache.dm_bz_zzmm, zzmmbh, "BH", "MC");
        }

        public static string GetZZMMBH(string zzmmName)
        {
            return MCTOBH(BaseDataCache.dm_bz_zzmm, zzmmName, "MC", "BH");
        }

        /// <summary>
        /// Accepts a comma-separated list of cause codes and returns the matching names joined by
        /// commas, dropping codes that have no name. For example, "01,02,99" with rows for 01 (A)
        /// and 02 (B) but none for 99 builds "A,B," and TrimEnd then gives "A,B".
        /// </summary>
        public static string GetAYName(string aybh)
        {
            string reAyName = "";
            if (string.IsNullOrEmpty(aybh))
            {
                return reAyName;
            }
            string[] aybhs = aybh.Split(',');
            if (aybhs.Length == 0)
            {
                return reAyName;
            }

            foreach (string _aybh in aybhs)
            {
                string ayName = BHTOMC(BaseDataCache.dm_ay, _aybh, "BH", "MC");
                if (!string.IsNullOrEmpty(ayName))
                {
                    reAyName = reAyName + ayName + ",";
                }
            }


            reAyName = reAyName.TrimEnd(',');

            return reAyName;
        }

        /// <summary>
        /// Looks up one whole name only; unlike GetAYName, it does not split on commas.
        /// </summary>
        public static string GetAYBH(string ayName)
        {
            return MCTOBH(BaseDataCache.dm_ay, ayName, "MC", "BH");

        }

        #endregion


        /// <summary>
        /// 通用方法 根据代码找名称
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="bhvalue"></param>
        /// <param name="bh"></param>
        /// <param name="mc"></param>
        /// <returns></returns>
        protected static string BHTOMC(DataTable dt, string bhvalue, string bh, string mc)
        {
            string strMy = "";
            try
            {
                // Only the exact empty string is rejected; a null value passes and is searched as
                // an empty code.
                if (bhvalue != "" && dt != null)
                {

                    // Single quotes are doubled so the value stays one string literal in the
                    // filter expression, e.g. a'b becomes BH='a''b'.
                    DataRow[] rows = dt.Select(bh + "='" + (bhvalue ?? "").Replace("'", "''") + "'");
                    if (rows != null && rows.Length != 0)
                    {
                        // With duplicate codes, the first row returned by Select wins.
                        strMy = rows[0][mc].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // A bad filter or a missing column is logged and turned into an empty result
                // instead of an exception.
                Logger.Fatal(e);
                strMy = "";

            }
            return strMy;
        }

        /// <summary>
        /// 通用方法  根据名称找代码
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="mcvalue"></param>
        /// <param name="mc"></param>
        /// <param name="bh"></param>
        /// <returns></returns>
        protected static string MCTOBH(DataTable dt, string mcvalue, string mc, string bh)
        {
            string strMy = "";
            try
            {
                // Same rules as BHTOMC with the columns swapped: null passes the check, quotes are
                // doubled and the first matching row decides.
                if (mcvalue != "" && dt != null)
                {
                    DataRow[] rows = dt.Select(mc + "='" + (mcvalue ?? "").Replace("'", "''") + "'");
                    if (rows != null && rows.Length != 0)
                    {
                        strMy = rows[0][bh].ToString();
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Fatal(e);
                strMy = "";
            }
            return strMy;
        }
        #endregion
    }
}
