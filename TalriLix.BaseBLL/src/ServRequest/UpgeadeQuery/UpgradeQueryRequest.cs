/*
 * Request body for the "upgradeQuery" API, built by SystemVersionManage.queryNewVersion. The
 * lowercase property names are paired with explicit JSON names. The string dictionary returned is
 * read by the caller for upgradeVer, softVerChange, forceFlag and upgradeUrl.
 */
using Dapper;
using TalriLix.BaseDAL.InnerApi;
using System.Collections.Generic;

namespace TalriLix.BaseBLL.ServRequest.UpgeadeQuery
{
    public class UpgradeQueryRequest : IRequest<ResultResponse<Dictionary<string,string>>>
    {
        public string GetApiName()
        {
            string apiname = "upgradeQuery";
            return apiname;
        }
        /// <summary>
        /// 软件类型
        /// </summary>
        [Newtonsoft.Json.JsonProperty("softType")]
        public string softType { get; set; }
        /// <summary>
        /// 客户端软件包（exe、dll、js、db、dat）
        /// </summary>
        [Newtonsoft.Json.JsonProperty("softName")]
        public string softName { get; set; }
        /// <summary>
        /// 客户端现有版本
        /// </summary>
        [Newtonsoft.Json.JsonProperty("softVer")]
        public string softVer { get; set; }
        /// <summary>
        /// 客户端地区
        /// </summary>
        [Newtonsoft.Json.JsonProperty("area")]
        public string area { get; set; }
        /// <summary>
        /// 客户端MAC地址
        /// </summary>
        [Newtonsoft.Json.JsonProperty("mac")]
        public string mac { get; set; }
        /// <summary>
        /// 系统版本
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sysVer")]
        public string sysVer { get; set; }
        /// <summary>
        /// 系统类型
        /// </summary>
        [Newtonsoft.Json.JsonProperty("sysBit")]
        public string sysBit { get; set; }

        /// <summary>
        /// No fields are checked, so nulls such as an empty MAC go to the server as they are.
        /// </summary>
        public void Validate()
        {

        }
    }
}
