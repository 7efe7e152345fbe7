/*
 * Loads application-wide lookup data into static fields at start-up. InitCache first resolves the
 * department and users. When GlobalParam.IsLocalNet is set it uses local services; otherwise it
 * calls the remote user service with the stored md5 and falls back to the local UserInfo.txt. It
 * then fills each code table from one batch of SQLite queries and starts a background thread that
 * builds the combo lists and the user table. The code-table fields are set when InitCache returns,
 * but xslyList and userTable are only set once that thread finishes.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.Braderio.Bilu.Bll.BiluCooperate;
using Talrilix.Braderio.Bilu.Bll.SystemModule.DeptManage;
using Talrilix.Braderio.Bilu.Bll.SystemModule.UserManage;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseBLL.Model.Enum;
using TalriLix.BaseDAL;
using TalriLix.BaseUtils;
using Newtonsoft.Json;
using Talrilix.braderio.Model.Bilu.Entity;
using Talrilix.Model.Bilu.Constant;
using Talrilix.Braderio.Bilu.Bll;
using Talrilix.Braderio.Bilu.Bll.AskTemplate;

namespace Talrilix.Braderio.Bilu.Bll.Common
{
    /// <summary>
    /// 数据缓存
    /// </summary>
    public class DataCache : BaseDataCache
    {
        /// <summary>
        /// 部门信息
        /// </summary>
        public static DeptInfo Deptinfo;

        /// <summary>
        /// 案由类别
        /// </summary>
        public static DataTable dm_aylb;

        /// <summary>
        /// 人员关系
        /// </summary>
        public static DataTable dm_rygx;

        /// <summary>
        /// 笔录类型
        /// </summary>
        public static DataTable dm_bllx;

        /// <summary>
        /// 笔录电锯类型
        /// </summary>
        public static DataTable dm_bldlx;

        /// <summary>
        /// 涉嫌严重违法性质类型
        /// </summary>
        public static DataTable dm_xwdxlx;

        /// <summary>
        /// 线索来源
        /// </summary>
        public static DataTable dm_xsly;

        /// <summary>
        /// 人员类型
        /// </summary>
        public static DataTable dm_rylx;

        /// <summary>
        /// 职业类型
        /// </summary>
        public static DataTable dm_zylx;

        /// <summary>
        /// 宗教
        /// </summary>
        public static DataTable dm_zj;

        /// <summary>
        /// 人大代表
        /// </summary>
        public static DataTable dm_rddb;

        /// <summary>
        /// 政协委员
        /// </summary>
        public static DataTable dm_zxwy;

        /// <summary>
        /// 处置类型
        /// </summary>
        public static DataTable dm_cclx;

        /// <summary>
        /// 省
        /// </summary>
        public static DataTable dm_provinace;

        /// <summary>
        /// 市
        /// </summary>
        public static DataTable dm_city;

        /// <summary>
        /// 区
        /// </summary>
        public static DataTable dm_country;

        /// <summary>
        /// 用户信息
        /// </summary>
        public static List<Userinfo> dm_userinfo = new List<Userinfo>();

        /// <summary>
        /// 线索来源集合
        /// </summary>
        public static List<CombListinfo> xslyList;

        /// <summary>
        /// 用户集合
        /// </summary>
        public static List<CombListinfo> UserinfoComList;

        /// <summary>
        /// 用户Table
        /// </summary>
        public static DataTable userTable;

        public static List<string> BiluWhddList;

        /// <summary>
        /// 笔录头部内容
        /// </summary>
        public static List<TemplateHead> HeadContentList;

        /// <summary>
        /// 机构集合
        /// </summary>
        public static List<OrgInfo> orgList = new List<OrgInfo>();


        /// <summary>
        /// 初始化缓存
        /// </summary>
        public static void InitCache()
        {
            // The local branch reads the user matching Userinfo.UserID only to copy two department
            // names onto Deptinfo. It adds nothing to dm_userinfo.
            if (GlobalParam.IsLocalNet)
            {
                LocalDeptInfoBsn ldi = new LocalDeptInfoBsn();
                Deptinfo = ldi.GetDeptInfo();
                var users =
                    DataConvert.ConvertObject2ModelList<Userinfo>(
                        InstanceContext<LocalUserCreateBsn>.Get().GetUserInfo(Userinfo.UserID));
                Userinfo.DeptName = Deptinfo.DeptName;
                if (users != null && users.Count > 0)
                {
                    Deptinfo.SupervisionDeptName = users[0].SupervisionDeptName;
                    Deptinfo.InspectionDeptName = users[0].InspectionDeptName;
                }
            }
            else
            {
                NetDeptInfoBsn ndi = new NetDeptInfoBsn();
                Deptinfo = ndi.GetDeptInfo();
                Userinfo.DeptName = Deptinfo.DeptName;
                string md5 = "";
                // Sends the md5 stored under InitConfigData/T_USER_SYN, or an empty string when
                // that setting is absent. GetUser with saveFlag 1 rewrites both the setting and
                // the local file.
                var item = SysSetting.Find(c => c.SoftType == "InitConfigData" && c.ProKey == "T_USER_SYN");
                if (item != null) md5 = item.ProValue;
                DataSet ds = CommonBsn.GetUser("", "", md5, 1);
                // Only a DataSet with no tables, from an empty service result, falls back to the
                // local file. A null DataSet from a service error skips the fallback, so no users
                // are loaded.
                if (ds != null && ds.Tables.Count == 0)
                {
                    string dataSting = CommonBsn.ReadUserData();
                    if (!string.IsNullOrEmpty(dataSting))
                    {
                        // Any other text is parsed as the saved user table, whose idCard values
                        // hold only the characters UserInfoTran kept. "1" means the file is
                        // missing, so users are fetched again without an md5. An empty string from
                        // a read failure leaves ds with no tables.
                        if (dataSting != "1")
                        {
                            DataTable dtTemp = JsonConvert.DeserializeObject<DataTable>(dataSting);
                            ds.Tables.Add(dtTemp);
                        }
                        else
                        {
                            ds = CommonBsn.GetUser("", "","",1);
                        }
                    }
                }
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        Userinfo _user = new Userinfo();
                        _user.UserID = dr["id"].ToString();
                        _user.Name = dr["name"].ToString();
                        _user.JH = dr["policeNo"].ToString();
                        _user.DeptId = dr["orgId"].ToString();
                        _user.Sfzh = dr["idCard"].ToString();
                        _user.UserName = dr["loginId"].ToString();
                        _user.DeptName = dr["departName"].ToString();
                        _user.DeptCode = dr["orgCode"].ToString();
                        // Rows with an empty name or id are skipped. The list is appended to
                        // without clearing, so it keeps whatever earlier calls added.
                        if (_user.Name != "" & _user.UserID != "") dm_userinfo.Add(_user);
                    }
                }
            }

            // Each key read here must match a dictionary key in GetDmDataSet. An unmatched key
            // makes the DataSet indexer return null, which leaves that field null.
            DataSet dmDataSet = GetDmDataSet();
            dm_aylb = dmDataSet.Tables["DM_AYLB"];
            dm_rygx = dmDataSet.Tables["DM_RYGX"];
            dm_bldlx = dmDataSet.Tables["DM_BLDLX"];
            dm_bllx = dmDataSet.Tables["DM_BLLX"];
            dm_xwdxlx = dmDataSet.Tables["DM_XWDXLX"];
            dm_xsly = dmDataSet.Tables["DM_XSLY"];
            dm_rylx = dmDataSet.Tables["DM_RYLX"];
            dm_zylx = dmDataSet.Tables["DM_ZYLB"];
            dm_zj = dmDataSet.Tables["DM_ZJ"];
            dm_rddb = dmDataSet.Tables["DM_RDDB"];
            dm_zxwy = dmDataSet.Tables["DM_ZXWY"];
            dm_cclx = dmDataSet.Tables["DM_CCLX"];
            dm_provinace = dmDataSet.Tables["DM_PROVINACE"];
            dm_city = dmDataSet.Tables["DM_CITY"];
            dm_country = dmDataSet.Tables["DM_COUNTRY"];
            // InitCache returns before this thread finishes. Because it is a background thread, it
            // does not keep the process alive on exit.
            new Thread(ToModel) { IsBackground = true }.Start();
        }

        /// <summary>
        /// 将使用频率比较高的Table转换为Model
        /// </summary>
        private static void ToModel()
        {
            aylist = PubMethod.GetDataToCombox(dm_ay);
            xslyList = PubMethod.GetDataToCombox(dm_xsly);

            userTable = CreateUserinfo();
        }

        /// <summary>
        /// 本省份单位只显示当前部门以下用户
        /// </summary>
        /// <returns></returns>
        private static DataTable CreateUserinfo()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("BH");
            dt.Columns.Add("MC");
            dt.Columns.Add("JH");
            dt.Columns.Add("DEPT");
            foreach (var info in dm_userinfo)
            {
                var dr = dt.NewRow();
                // A row is created for every user but only added when its DeptCode equals the
                // current user's DeptCode. With an empty dm_userinfo, as after the local-net
                // branch, the table has columns and no rows.
                if (info.DeptCode == Userinfo.DeptCode)
                {
                    dr["BH"] = info.UserID;
                    dr["MC"] = info.Name;
                    dr["JH"] = info.JH;
                    dr["DEPT"] = info.DeptName;
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }


        private static DataSet GetDmDataSet()
        {
            // Template heads are reloaded here, so HeadContentList is refreshed each time the code
            // tables are.
            BiluHeadContent();
            Dictionary<string, string> Sqls = new Dictionary<string, string>();
            //案由类别
            string sql = "select * from DM_AYLB ORDER BY dm";
            Sqls.Add("DM_AYLB", sql);
            //人员关系
            sql = "select * from DM_RYGX ORDER BY bh";
            Sqls.Add("DM_RYGX", sql);
            //笔录电锯类型
            sql = "select * from DM_BLDLX ORDER BY bh";
            Sqls.Add("DM_BLDLX", sql);
            //笔录类型
            sql = "select * from DM_BLLX ORDER BY xh";
            Sqls.Add("DM_BLLX", sql);
            //涉嫌严重违法性质类型
            sql = "select * from DM_XWDXLX ORDER BY bh";
            Sqls.Add("DM_XWDXLX", sql);

            //线索来源
            sql = "select * from DM_XSLY ORDER BY bh";
            Sqls.Add("DM_XSLY", sql);
            //人员类型
            sql = "select * from DM_RYLX ORDER BY bh";
            Sqls.Add("DM_RYLX", sql);
            //职业类型
            sql = "select * from DM_BZ_ZYLB ORDER BY bh";
            // This key differs from the table name: DM_BZ_ZYLB is keyed as DM_ZYLB, and InitCache
            // reads it by that key.
            Sqls.Add("DM_ZYLB", sql);
            //宗教
            sql = "select * from DM_BZ_ZJ ORDER BY bh";
            Sqls.Add("DM_ZJ", sql);
            //人大代表
            sql = "select * from DM_BZ_RDDB ORDER BY bh";
            Sqls.Add("DM_RDDB", sql);
            //政协委员
            sql = "select * from DM_BZ_ZXWY ORDER BY bh";
            Sqls.Add("DM_ZXWY", sql);
            //处置类型
            sql = "select * from DM_CCLX ORDER BY bh";
            Sqls.Add("DM_CCLX", sql);
            //省
            sql = "SELECT * FROM DM_BZ_XZQH WHERE bh like '%0000' ORDER BY bh";
            Sqls.Add("DM_PROVINACE", sql);
            //市
            sql =
                "SELECT * FROM DM_BZ_XZQH  WHERE bh like '%00' AND bh NOT IN (SELECT bh FROM DM_BZ_XZQH  WHERE bh like '%0000') ORDER BY bh";
            Sqls.Add("DM_CITY", sql);
            //区
            sql =
                "SELECT * FROM DM_BZ_XZQH WHERE bh NOT IN (SELECT bh FROM DM_BZ_XZQH  WHERE bh like '%0000' OR bh like '%00') ORDER BY bh";
            Sqls.Add("DM_COUNTRY", sql);
            return DbSqlite.GetDataSet(Sqls);
        }

        public static void BiluHeadContent()
        {
            LocalAskTemplateBsn localAskTemplateBsn = new LocalAskTemplateBsn();
            var response = localAskTemplateBsn.GetTemplateHead();
            // On error the list is set to an empty list, so HeadContentList is never null after
            // this call.
            if (!response.IsError)
            {
                HeadContentList = response.Result;
            }
            else HeadContentList = new List<TemplateHead>();


        }


    }
}
