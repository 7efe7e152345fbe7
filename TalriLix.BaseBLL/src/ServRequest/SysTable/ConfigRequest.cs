/*
 * Request for the "synConf" API. The client sends each configuration id with the MD5 it currently
 * holds, and the server answers with a ConfigSyncResponse. Validate rejects a null or empty list
 * with code "900" but does not inspect individual items.
 */
using Dapper;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseBLL.Model.Entity.SysTable;
using TalriLix.BaseDAL.InnerApi;
using System.Collections.Generic;
using System.Data.SQLite;

namespace TalriLix.BaseBLL.ServRequest.SysTable
{
    public class ConfigRequest : IRequest<ResultResponse<ConfigSyncResponse>>
    {
        /// <summary>
        /// 配置集合
        /// </summary>
        [Newtonsoft.Json.JsonProperty("configs")]
        public List<ConfigRequestItem> Configs { get; set; }

        public string GetApiName()
        {
            return "synConf";
        }

        public void Validate()
        {
            // Null is tested first, so Count is never read on a null list.
            if (Configs == null || Configs.Count == 0)
            {
                throw new TalrilixException("900", "请求的配置集合不可为空");
            }
        }
    }

    public class ConfigRequestItem
    {
        [Newtonsoft.Json.JsonProperty("configId")]
        public string ConfigId { get; set; }

        [Newtonsoft.Json.JsonProperty("configMd5")]
        public string ConfigMd5 { get; set; }
    }
}
