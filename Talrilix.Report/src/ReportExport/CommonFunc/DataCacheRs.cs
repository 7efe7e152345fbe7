/*
 * Holds code tables as process-wide static DataTable fields, filled by InitDataCache, which
 * matches each incoming table by its TableName. Because the fields are static, every caller shares
 * the same tables, and a later call replaces what an earlier one set.
 */
using System.Collections.Generic;
using System.Data;

namespace Talrilix.Report.ReportExport.CommonFunc
{
    public class DataCacheRs
    {
        public static DataTable dm_ay;

        public static DataTable dm_zfjglx;

        public static DataTable dm_bz_cyzj;

        public static DataTable dm_bz_gj;

        public static DataTable dm_bz_mz;

        public static DataTable dm_bz_whcd;

        public static DataTable dm_bz_xb;

        public static DataTable dm_bz_xzqh;

        public static DataTable dm_bz_zzmm;

        public static DataTable dm_xzqh_sf;

        public static DataTable dm_bz_hjd;
        public static DataTable dm_bz_xzd;


        /// <summary>
        /// Names are compared exactly and case-sensitively. A table matching none of the six names
        /// is ignored, and a field that no table matches keeps its old value, which is null if it
        /// was never set. With duplicate names, the last table in the list wins.
        /// </summary>
        public static void InitDataCache(List<DataTable> dts)
        {
            foreach (var item in dts)
            {
                if (item.TableName == "AY")
                {
                    dm_ay = item;
                }
                if (item.TableName == "CYZJ")
                {
                    dm_bz_cyzj = item;
                }
                if (item.TableName == "MZ")
                {
                    dm_bz_mz = item;
                }
                if (item.TableName == "WHCD")
                {
                    dm_bz_whcd = item;
                }
                if (item.TableName == "XB")
                {
                    dm_bz_xb = item;
                }
                if (item.TableName == "ZZMB")
                {
                    dm_bz_zzmm = item;
                }
            }
        }
    }
}
