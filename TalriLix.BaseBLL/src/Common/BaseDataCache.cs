/*
 * Holds the program-wide code tables, the current user and the system settings in static fields.
 * InitDataCache loads one DataSet through DmDao and assigns its tables to the fields.
 * InitSysSetting turns a settings table into SysSetting objects. Both must run before DmDataTrans
 * lookups or setting reads, because until then the fields are null.
 */
using System.Collections.Generic;
using System.Data;
using TalriLix.BaseBLL.LocalRequest;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseUtils;


namespace TalriLix.BaseBLL.Common
{
    public class BaseDataCache
    {
        /// <summary>
        /// 当前登录用户
        /// </summary>
        public static Userinfo Userinfo = new Userinfo();
        /// <summary>
        /// 案由
        /// </summary>
        public static DataTable dm_ay;
        /// <summary>
        /// 执法机关类型
        /// </summary>
        public static DataTable dm_zfjglx;
        /// <summary>
        /// 基础字典表-照片类别
        /// </summary>
        public static DataTable dm_bz_cyzj;
        /// <summary>
        /// 基础字典表-国籍
        /// </summary>
        public static DataTable dm_bz_gj;
        /// <summary>
        /// 基础字典表-民族
        /// </summary>
        public static DataTable dm_bz_mz;
        /// <summary>
        /// 基础字典表-文化程度
        /// </summary>
        public static DataTable dm_bz_whcd;
        /// <summary>
        /// 基础字典表-性别
        /// </summary>
        public static DataTable dm_bz_xb;
        /// <summary>
        /// 基础字典表-行政区划
        /// </summary>
        public static DataTable dm_bz_xzqh;
        /// <summary>
        /// 基础字典表-政治面貌
        /// </summary>
        public static DataTable dm_bz_zzmm;
        /// <summary>
        /// 行政区划-省份
        /// </summary>
        public static DataTable dm_xzqh_sf;

        /// <summary>
        /// Separate copies of the DM_BZ_XZQH rows, built in InitDataCache, so each can be changed
        /// without affecting the other or dm_bz_xzqh.
        /// </summary>
        public static DataTable dm_bz_hjd;
        public static DataTable dm_bz_xzd;

        /// <summary>
        /// 系统配置
        /// </summary>
        public static List<SysSetting> SysSetting { get; set; } 

        public static List<CombListinfo> hjdlist;
        
        public static List<CombListinfo> aylist;
        public static List<CombListinfo> ayxzlist;
        public static List<CombListinfo> ayxslist;
        
        /// <summary>
        /// 初始化静态类
        /// </summary>
        public static void InitDataCache()
        {
            var ds = new DmDao().GetDmDataSet();
            // When the DataSet is null or has no tables, nothing is assigned and earlier values
            // stay. A table name that is not in the set leaves its field null. The DataSet lookup
            // also matches a name that differs only in case when that match is unique.
            if (ds != null && ds.Tables.Count > 0)
            {
                dm_ay = ds.Tables["DM_AY"];

                dm_zfjglx = ds.Tables["dm_zfjglx"];

                dm_bz_cyzj = ds.Tables["dm_bz_cyzj"];

                dm_bz_gj = ds.Tables["dm_bz_gj"];

                dm_bz_mz = ds.Tables["dm_bz_mz"];

                dm_bz_whcd = ds.Tables["dm_bz_whcd"];

                dm_bz_xb = ds.Tables["dm_bz_xb"];

                dm_bz_xzqh = ds.Tables["dm_bz_xzqh"];

                dm_bz_zzmm = ds.Tables["dm_bz_zzmm"];

                dm_xzqh_sf = ds.Tables["dm_bz_xzqh_sf"];

                // Clone copies only the schema, so each copy starts without rows and ImportRow
                // fills it with the row values. This step needs DM_BZ_XZQH to be present; if it is
                // absent, the Clone call throws.
                var tableHJD = ds.Tables["DM_BZ_XZQH"].Clone();
                tableHJD.Clear();
                var tableXZD = ds.Tables["DM_BZ_XZQH"].Clone();
                tableXZD.Clear();
                foreach (DataRow item in ds.Tables["DM_BZ_XZQH"].Rows)
                {
                    tableHJD.ImportRow(item);
                    tableXZD.ImportRow(item);
                }
                dm_bz_hjd = tableHJD;
                dm_bz_xzd = tableXZD;

            }
        }

        public static void InitSysSetting()
        {
            // Each call replaces the list, so a null or empty result leaves an empty list rather
            // than the previous settings.
            SysSetting = new List<SysSetting>();
            var ds = new SysSettingDao().GetSetting();
            if (ds != null && ds.Rows.Count > 0)
            {
                foreach (DataRow item in ds.Rows)
                {
                    SysSetting model = new SysSetting();
                    // A DBNull cell becomes an empty string through ToString.
                    model.Id = item["ID"].ToString();
                    model.SoftType = item["SOFT_TYPE"].ToString();
                    model.ProKey = item["PRO_KEY"].ToString();
                    model.Remark = item["REMARK"].ToString();
                    model.ProValue = item["PRO_VALUE"].ToString();
                    SysSetting.Add(model);

                }
            }
        }
    }
}
