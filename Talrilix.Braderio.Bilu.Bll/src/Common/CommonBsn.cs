/*
 * Fetches organisation and user data from the remote data service, with a shared cache and a local
 * file as fallbacks. GetDepart answers from DataCache.orgList and only calls GetOfficeByid when
 * nothing is cached. GetUser queries users by unit or user id. When saveFlag is 1 it also saves
 * the users, with each idCard trimmed by UserInfoTran, to UserInfo.txt through IniUserData and
 * stores the returned md5 in local settings. ReadUserData reverses that encoding, and
 * ContainChildNode combines GetDepart and GetUser.
 */
using Talrilix.Braderio.Bilu.Bll.BiluCooperate;
using Talrilix.Braderio.Bilu.Bll.ServRequest.Common;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.LocalRequest;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace Talrilix.Braderio.Bilu.Bll.Common
{
    public static class CommonBsn
    {
        /// <summary>
        /// With root "1" this returns the department whose own OrgId matches; otherwise it returns
        /// the entries whose ParentId matches. The same root value is forwarded as the level on a
        /// cache miss. The result is an empty list, never null, when neither the cache nor the
        /// service has rows.
        /// </summary>
        public static List<OrgInfo> GetDepart(string parentDepartId, string root="0")
        {
            List<OrgInfo> rtnList = new List<OrgInfo>();
            if (root == "1")
            {
                rtnList = DataCache.orgList.FindAll(x => x.OrgId==parentDepartId);
            }
            else
            {
                rtnList = DataCache.orgList.FindAll(x => x.ParentId == parentDepartId);
            }
            // The service is only called when the cache gives no match, so once any entry for this
            // id is cached, later calls never reach the service.
            if (rtnList.Count < 1)
            {
                DataTable orgTable = CommonBsn.GetOfficeByid(parentDepartId, root);
                if (orgTable != null && orgTable.Rows.Count > 0)
                {
                    foreach (DataRow dr in orgTable.Rows)
                    {
                        OrgInfo _orgInfo = new OrgInfo();
                        _orgInfo.OrgId = dr["unitId"].ToString();
                        _orgInfo.OrgName = dr["unitName"].ToString();
                        _orgInfo.DepCode = dr["code"].ToString();
                        _orgInfo.ParentId = dr["parentUnitId"].ToString();
                        _orgInfo.LevelCode = dr["orgType"].ToString();
                        _orgInfo.LevelName = dr["orgTypeName"].ToString();
                        rtnList.Add(_orgInfo);
                        // Each row also goes into the shared cache, so the next call with the same
                        // id is answered locally.
                        DataCache.orgList.Add(_orgInfo);
                    }
                }
            }
            return rtnList;
        }

        /// <summary>
        /// Returns null on a service error or any exception, and an empty DataSet with no tables
        /// when the result dictionary is empty. Otherwise it returns a DataSet holding one table
        /// parsed from the resultSet JSON.
        /// </summary>
        public static DataSet GetUser(string unitId, string userId,string Md5="",int saveFlag=0)
        {
            try
            {
                GetUserByUserIdOrUnitIdRequest request = new GetUserByUserIdOrUnitIdRequest
                {
                    unitId = unitId,
                    userId = userId,
                    md5 = Md5
                };
                ResultResponse<Dictionary<string, string>> baseResponse = DbServer.ApiClient.Execute(request);
                if (baseResponse.IsError)
                {
                    Logger.Error("获取用户信息:" + baseResponse.ErrorFulMsg + baseResponse.ErrorCode);
                    return null;
                }
                if (baseResponse.Result.Count > 0)
                {
                    // The local file and the T_USER_SYN setting are written only when saveFlag is
                    // 1. If the setting update fails, it is logged and the users are still
                    // returned.
                    if (saveFlag == 1)
                    {
                        IniUserData(UserInfoTran(baseResponse.Result["resultSet"]));
                        var Flag = InstanceContext<SysSettingDao>.Get().UpdateLocalSettings("InitConfigData", "T_USER_SYN",baseResponse.Result["md5"]);
                        if (Flag <= 0) Logger.Error("更新本地用户信息标志位失败！");
                    }
                    // This table is parsed from the untouched resultSet, so callers get full
                    // idCard values even though the saved file holds trimmed ones.
                    DataTable dt = JsonConvert.DeserializeObject<DataTable>(baseResponse.Result["resultSet"]);
                    DataSet dataSet = new DataSet { Tables = { dt } };
                    return dataSet;
                }
                else
                {
                    DataSet dataSet = new DataSet();
                    return dataSet;
                }
            }
            catch (Exception ex)
            {
                Logger.Fatal("读取用户信息接口出错：" + ex);
                return null;
            }
            
        }

        /// <summary>
        /// 人员身份证处理
        /// </summary>
        /// <param name="oldData"></param>
        /// <returns></returns>
        private static string UserInfoTran(string oldData)
        {
            DataTable dt = JsonConvert.DeserializeObject<DataTable>(oldData);
            foreach (DataRow dr in dt.Rows )
            {
                string strVal = dr["idCard"].ToString();
                // A 15-character value keeps indexes 12 to 14, and an 18-character value keeps
                // indexes 14 to 16. Values of any other length stay unchanged.
                if (strVal.Length == 15)
                {
                    dr["idCard"]=strVal.Substring(12, 3);
                }
                else if (strVal.Length == 18)
                {
                    dr["idCard"] = strVal.Substring(14, 3);
                }
            }
            return JsonConvert.SerializeObject(dt);
        }

        /// <summary>
        /// 将接口查过来的用户信息，编码后存到本地，已备编辑办案时获取
        /// </summary>
        /// <param name="UserData"></param>
        public static void IniUserData(string UserData)
        {
            try
            {
                // FileMode.Create overwrites any earlier file. Exceptions are logged and
                // swallowed, so callers get no signal of failure.
                FileStream fs = new FileStream(GlobalParam.PathCfg + "\\UserInfo.txt", FileMode.Create, FileAccess.Write);
                StreamWriter streamWriter = new StreamWriter(fs);
                UserData = Convert.ToBase64String(System.Text.Encoding.GetEncoding("gb2312").GetBytes(UserData));
                // The two-character prefix is stripped by ReadUserData before Base64 decoding.
                streamWriter.Write("aa"+UserData);
                streamWriter.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                Logger.Fatal("插入人员信息出错：" + ex);
            }
        }

        /// <summary>
        /// 将本地存储的人员信息读出
        /// </summary>
        /// <returns></returns>
        public static string ReadUserData()
        {
            string _userInfo="";
            try
            {
                string strPath = GlobalParam.PathCfg + "\\UserInfo.txt";
                // "1" means the file is missing, and DataCache.InitCache checks for it to fetch
                // users again. The outer catch returns an empty string for read or decode
                // failures.
                if (!File.Exists(strPath))
                {
                    Logger.Info("本地不存在人员信息");
                    return "1";
                }
                var encodeStr = File.ReadAllText(strPath);
                byte[] data = Convert.FromBase64String(encodeStr.Substring(2, encodeStr.Length - 2));
                try
                {
                    _userInfo = System.Text.Encoding.GetEncoding("gb2312").GetString(data);
                }
                catch (Exception encodingEx)
                {
                    Logger.Fatal("读取人员信息出错gb2312：" + encodingEx);
                    // If the GB2312 encoding cannot be obtained, the bytes are decoded with the
                    // system default encoding.
                    _userInfo = System.Text.Encoding.Default.GetString(data);
                }
                return _userInfo;
            }
            catch (Exception ex)
            {
                Logger.Fatal("读取人员信息出错：" + ex);
                return "";
            }
            
        }
        

        /// <summary>
        /// 判断对应部门下是否有下级部门与用户
        /// </summary>
        /// <param name="strDeptId"></param>
        /// <returns></returns>
        public static bool ContainChildNode(string strDeptId)
        {
            // Users are only queried when there are no sub-departments. saveFlag is left at 0, so
            // the local file is not rewritten.
            List<OrgInfo> orgTB = GetDepart(strDeptId);
            if (orgTB.Count > 0) return true;
            // A null result, a DataSet with no tables and an empty first table all count as no
            // users.
            DataSet userDS = CommonBsn.GetUser(strDeptId, "");
            if (userDS != null)
            {
                if (userDS.Tables.Count > 0)
                {
                    if (userDS.Tables[0].Rows.Count > 0) return true;
                }
            }
            return false;

        }

        /// <summary>
        /// 获取下级部门和单位(users.unitId)的记录
        /// </summary>
        /// <param name="uid">当前部门ID</param>
        /// <param name="level">为1则显示下一级，为0则显示该部门(单位)下所有下级部门和单位</param>
        /// <returns></returns>
        public static DataTable GetOfficeByid(string uid, string level)
        {
            GetNextOrgRequest request = new GetNextOrgRequest
            {
                unitId = uid,
                isNext = level
            };
            // Returns null on a service error; otherwise it returns the first result table without
            // checking that one exists.
            ResultResponse<DataSet> baseResponse = DbServer.ApiClient.Execute(request, 30);

            if (baseResponse.IsError)
            {
                Logger.Fatal("获取组织机构:" + baseResponse.ErrorFulMsg + baseResponse.ErrorCode);
                return null;
            }
            return baseResponse.Result.Tables[0];
        }
    }

}
