/*
 * Asks the server whether a newer client version exists, reports the answer through ref
 * parameters, and reads the local version. queryNewVersion sends an UpgradeQueryRequest through
 * DbServer.ApiClient. queryNewVersionFromManageServer sends a plain dictionary through
 * ServerConnect.UpgradeQuery and also parses a list of system messages. Both return the upgrade
 * URL or "", and set updateNow only when forceFlag is "1". getCurrentVersion supplies the softVer
 * sent by both, and getVersion strips leading zeros for display.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseBLL.ServRequest.UpgeadeQuery;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseUtils;

namespace TalriLix.BaseBLL.Update
{
    public class SystemVersionManage
    {
        /// <summary>
        /// 客户端向服务器发起请求 查看新版本内容
        /// </summary>
        /// <returns>返回最新版本标记文件下载地址</returns>
        public string queryNewVersion(string type, ref bool updateNow, ref string newVersion, ref string remark)
        {
            Dictionary<string, string> requestParam = new Dictionary<string, string>();
            string mac = EnvironmentInfo.GetMacAddress();
            string sysVer = EnvironmentInfo.GetOperatorVersion();
            string sysBit = EnvironmentInfo.GetPlatformInfo();

            string currentSoftName = string.Empty;
            // Reset before any early return, so a caller never sees a stale true from an earlier
            // call.
            updateNow = false;

            currentSoftName = GlobalParam.SoftName;



            var result = DbServer.ApiClient.Execute(new UpgradeQueryRequest
            {
                area = "",
                mac = mac,
                softType = type,
                softName = currentSoftName,
                softVer = getCurrentVersion(),
                sysBit = sysBit,
                sysVer = sysVer,
            }, 30);

            // Errors are logged and reported as "", the same value as "no upgrade". The caller
            // cannot tell the two apart.
            if (result.IsError)
            {
                Logger.Error("升级查询异常：" + result.ErrorFulMsg);

                return "";
            }

            var responsedata = result.Result;
            if (responsedata == null)
            {
                return "";
            }

            if (responsedata.Count == 0)
            {
                // 未请求到要更新的软件
                return "";
            }
            else
            {
                if (responsedata.ContainsKey("upgradeVer"))
                {
                    // A key present with a null value yields "" rather than leaving newVersion
                    // unchanged.
                    newVersion = responsedata["upgradeVer"] == null ? "" : responsedata["upgradeVer"].ToString();
                }

                if (responsedata.ContainsKey("softVerChange"))
                {
                    remark = responsedata["softVerChange"] == null ? "" : responsedata["softVerChange"].ToString();
                }

                try
                {
                    // Only the exact text "1" forces the update. This is checked before
                    // upgradeUrl, so updateNow can be true while the method still returns ""
                    // because no URL was given.
                    if (responsedata.ContainsKey("forceFlag") && responsedata["forceFlag"] != null && responsedata["forceFlag"].ToString().Equals("1"))
                    {
                        updateNow = true;
                    }
                    if (responsedata.ContainsKey("upgradeUrl") && responsedata["upgradeUrl"] != null)
                    {
                        return responsedata["upgradeUrl"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error("版本解析出错：" + ex.Message);
                    return "";
                }
            }

            // Reached when upgradeUrl is absent or null.
            return "";
        }
        /// <summary>
        /// 客户端向服务器发起请求 查看新版本内容
        /// </summary>
        /// <returns>返回最新版本标记文件下载地址</returns>
        public string queryNewVersionFromManageServer(string type, ref bool updateNow, ref string newVersion, ref string remark, ref List<SystemMessage> messageList)
        {
            Dictionary<string, string> requestParam = new Dictionary<string, string>();
            string mac = EnvironmentInfo.GetMacAddress();
            string cpu = EnvironmentInfo.getCPUInfo();
            string memory = EnvironmentInfo.GetMemoryInfo();
            string hard = EnvironmentInfo.GetHardInfo();
            string sysVer = EnvironmentInfo.GetOperatorVersion();
            string sysBit = EnvironmentInfo.GetPlatformInfo();
            // 生成系统信息
            string screen = EnvironmentInfo.GetScreen();
            string officeVer = EnvironmentInfo.GetOfficVersion();

            string currentSoftName = string.Empty;
            updateNow = false;
            currentSoftName = GlobalParam.SoftName;
            requestParam.Add("softName", currentSoftName);
            //查看文件类型
            requestParam.Add("softType", type);   //APP:软件升级    HTML：界面升级  SQLITE 数据库升级
            requestParam.Add("softVer", getCurrentVersion());
            requestParam.Add("mac", mac);
            requestParam.Add("sysVer", sysVer);
            requestParam.Add("sysBit", sysBit);
            requestParam.Add("area", "");
            requestParam.Add("unitServerUrl", GlobalParam.UnitServerUrl);

            Dictionary<string, object> responsedata = ServerConnect.UpgradeQuery(requestParam);

            if (responsedata == null)
            {
                return "";
            }

            if (responsedata.ContainsKey("upgradeVer"))
            {
                newVersion = responsedata["upgradeVer"] == null ? "" : responsedata["upgradeVer"].ToString();
            }

            if (responsedata.ContainsKey("softVerChange"))
            {
                remark = responsedata["softVerChange"] == null ? "" : responsedata["softVerChange"].ToString();
            }

            // msgList must be a List of object whose items are Dictionary<string, object>. Any
            // failed cast, missing required key or null value throws, and the catch sets
            // messageList to null, discarding items already parsed.
            if (responsedata.ContainsKey("msgList"))
            {
                try
                {
                    List<SystemMessage> list = new List<SystemMessage>();
                    List<object> olist = (List<object>)responsedata["msgList"];
                    for (int index = 0; index < olist.Count; index++)
                    {
                        SystemMessage msgmodel = new SystemMessage();
                        Dictionary<string, object> model = (Dictionary<string, object>)olist[index];

                        // msgId, title and content are required. A missing key throws
                        // KeyNotFoundException, and a null value throws NullReferenceException.
                        msgmodel.msgId = model["msgId"].ToString();
                        msgmodel.title = model["title"].ToString();
                        msgmodel.content = model["content"].ToString();

                        if (model.ContainsKey("displayCount"))
                        {
                            // Defaults: display_count is "1" and repeat_count is "0" when missing
                            // or null. release_time becomes the current time when missing or null.
                            // valid_end_time becomes the current time only when its key is
                            // missing; a present null gives "". valid_start_time and
                            // display_durtion stay null when their keys are missing.
                            msgmodel.display_count = model["displayCount"] == null ? "1" : model["displayCount"].ToString();
                        }
                        else
                        {
                            msgmodel.display_count = "1";
                        }
                        if (model.ContainsKey("validEndTime"))
                        {
                            msgmodel.valid_end_time = model["validEndTime"] == null ? "" : model["validEndTime"].ToString();
                        }
                        else
                        {
                            // "yyyyMMddHHmmss" gives 14 digits with no separators, year first on a
                            // 24-hour clock.
                            msgmodel.valid_end_time = DateTime.Now.ToString("yyyyMMddHHmmss");
                        }

                        if (model.ContainsKey("releaseTime"))
                        {
                            msgmodel.release_time = model["releaseTime"] == null ? DateTime.Now.ToString("yyyyMMddHHmmss") : model["releaseTime"].ToString();
                        }
                        else
                        {
                            msgmodel.release_time = DateTime.Now.ToString("yyyyMMddHHmmss");
                        }

                        if (model.ContainsKey("validStartTime"))
                        {
                            msgmodel.valid_start_time = model["validStartTime"] == null ? "" : model["validStartTime"].ToString();
                        }

                        if (model.ContainsKey("displayDuration"))
                        {
                            msgmodel.display_durtion = model["displayDuration"] == null ? "" : model["displayDuration"].ToString();
                        }

                        if (model.ContainsKey("repeatCount"))
                        {
                            msgmodel.repeat_count = model["repeatCount"] == null ? "0" : model["repeatCount"].ToString();
                        }
                        else
                        {
                            msgmodel.repeat_count = "0";
                        }

                        list.Add(msgmodel);
                    }

                    messageList = list;
                }
                catch (Exception ex)
                {
                    Logger.Error("消息列表解析出错：" + ex.Message);
                    messageList = null;
                }
            }

            // Same forceFlag and upgradeUrl rules as in queryNewVersion.
            try
            {
                if (responsedata.ContainsKey("forceFlag") && responsedata["forceFlag"] != null && responsedata["forceFlag"].ToString().Equals("1"))
                {
                    updateNow = true;
                }
                if (responsedata.ContainsKey("upgradeUrl") && responsedata["upgradeUrl"] != null)
                {
                    return responsedata["upgradeUrl"].ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Error("版本解析出错：" + ex.Message);
                return "";
            }

            return "";
        }

        /// <summary>
        /// 获取当前客户端版本
        /// </summary>
        /// <returns></returns>
        public string getCurrentVersion()
        {
            string versionFile = GlobalParam.PathMain;
            versionFile += "\\TalriLix.dat";
            if (!File.Exists(versionFile))
            {
                return "01.00.00";
            }

            string curVersion = Encrypt.Base64Decode(File.ReadAllText(versionFile)).Split(';')[0];

            return curVersion;
        }

        /// <summary>
        /// A null or empty input falls back to the local version. Each dot-separated part loses its
        /// leading zeros, and a part that becomes empty turns into "0". Examples: "01.00.00" gives
        /// "1.0.0", "02.10.05" gives "2.10.5", and "1..2" gives "1.0.2".
        /// </summary>
        public static string getVersion(string version)
        {
            if (string.IsNullOrEmpty(version))
            {
                var systemVersionManage = new SystemVersionManage();
                version = systemVersionManage.getCurrentVersion();
            }

            var ret = String.Empty;
            foreach (var item in version.Split('.'))
            {
                // The separator goes before every part except the first, so the result never
                // starts or ends with a dot.
                if (ret != "") ret += ".";
                if (item.TrimStart('0').Length == 0)
                {
                    ret += "0";
                }
                else
                {
                    ret += item.TrimStart('0');
                }
            }

            return ret;
        }
    }
}
