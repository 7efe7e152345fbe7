/*
 * Converts between codes and display names for the code tables cached in DataCache. Each Get…Name
 * method passes a code to the inherited BHTOMC, searching the BH column and returning MC. Each
 * Get…BH method does the reverse through MCTOBH. The tables are filled by DataCache.InitCache, so
 * these lookups depend on it having run first.
 */
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.Braderio.Bilu.Bll.BiluCooperate;
using Talrilix.Braderio.Bilu.Bll.SystemModule.DeptManage;
using Talrilix.Braderio.Bilu.Bll.SystemModule.UserManage;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.LocalRequest;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseBLL.Model.Enum;
using TalriLix.BaseDAL;
using TalriLix.BaseUtils;
using Talrilix.Model.Bilu.Constant;

namespace Talrilix.Braderio.Bilu.Bll.Common
{
    public class DmDataTransEx : DmDataTrans
    {
        /// <summary>
        /// Each call reads the DataCache field at call time, so it sees whatever table the latest
        /// InitCache stored.
        /// </summary>
        public static string GetXslyName(string xslybh)
        {
            return BHTOMC(DataCache.dm_xsly, xslybh, "BH", "MC");
        }
        public static string GetXslyBH(string xslyName)
        {
            return MCTOBH(DataCache.dm_xsly, xslyName, "MC", "BH");
        }

        public static string GetRylxName(string rylxbh)
        {
            return BHTOMC(DataCache.dm_rylx, rylxbh, "BH", "MC");
        }
        public static string GetRylxBH(string rylxName)
        {
            return MCTOBH(DataCache.dm_rylx, rylxName, "MC", "BH");
        }

        public static string GetZJName(string zjbh)
        {
            return BHTOMC(DataCache.dm_zj, zjbh, "BH", "MC");
        }
        public static string GetZJBH(string zjName)
        {
            return MCTOBH(DataCache.dm_zj, zjName, "MC", "BH");
        }

        public static string GetRddbName(string rddbbh)
        {
            return BHTOMC(DataCache.dm_rddb, rddbbh, "BH", "MC");
        }
        public static string GetRddbBH(string rddbName)
        {
            return MCTOBH(DataCache.dm_rddb, rddbName, "MC", "BH");
        }

        public static string GetZxwyName(string zxwybh)
        {
            return BHTOMC(DataCache.dm_zxwy, zxwybh, "BH", "MC");
        }
        public static string GetZxwyBH(string zxwyName)
        {
            return MCTOBH(DataCache.dm_zxwy, zxwyName, "MC", "BH");
        }

        public static string GetCclxName(string cclxbh)
        {
            return BHTOMC(DataCache.dm_cclx, cclxbh, "BH", "MC");
        }
        public static string GetCclxBH(string cclxName)
        {
            return MCTOBH(DataCache.dm_cclx, cclxName, "MC", "BH");
        }

        /// <summary>
        /// The province, city and district tables are disjoint slices of one region table, so a
        /// city or district code passed here finds no row in dm_provinace.
        /// </summary>
        public static string GetProvinceName(string bh)
        {
            return BHTOMC(DataCache.dm_provinace, bh, "BH", "MC");
        }
        public static string GetProvinceBH(string name)
        {
            return MCTOBH(DataCache.dm_provinace, name, "MC", "BH");
        }

        public static string GetCityName(string bh)
        {
            return BHTOMC(DataCache.dm_city, bh, "BH", "MC");
        }
        public static string GetCityBH(string name)
        {
            return MCTOBH(DataCache.dm_city, name, "MC", "BH");
        }

        public static string GetCountryName(string bh)
        {
            return BHTOMC(DataCache.dm_country, bh, "BH", "MC");
        }
        public static string GetCountryBH(string name)
        {
            return MCTOBH(DataCache.dm_country, name, "MC", "BH");
        }
        /// <summary>
        /// dm_xwdxlx comes from the DM_XWDXLX query, which, like most of the code queries, is
        /// sorted by bh.
        /// </summary>
        public static string GetXwdxlxName(string bh)
        {
            return BHTOMC(DataCache.dm_xwdxlx, bh, "BH", "MC");
        }
        public static string GetXwdxlxBH(string name)
        {
            return MCTOBH(DataCache.dm_xwdxlx, name, "MC", "BH");
        }
    }
}
