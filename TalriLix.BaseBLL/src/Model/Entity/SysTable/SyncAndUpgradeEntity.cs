/*
 * Shapes the reply of the "synConf" configuration sync. The reply is a list of items, each
 * carrying one configuration's id, version, MD5 and updated content, all as strings.
 */
using TalriLix.BaseBLL.Model.Entity;
using System.Collections.Generic;

namespace TalriLix.BaseBLL.Model.Entity.SysTable
{
    public class ConfigSyncResponse
    {
        /// <summary>
        /// 应答集合
        /// </summary>
        [Newtonsoft.Json.JsonProperty("configs")]
        public List<ConfigSyncResponseItem> Configs { get; set; }
    }

    public class ConfigSyncResponseItem
    {
        /// <summary>
        /// 更新的内容
        /// </summary>
        [Newtonsoft.Json.JsonProperty("content")]
        public string Content { get;set;}
        /// <summary>
        /// 更新版本号
        /// </summary>
        [Newtonsoft.Json.JsonProperty("configVersion")]
        public string ConfigVersion { get;set;}
        /// <summary>
        /// 当前MD5
        /// </summary>
        [Newtonsoft.Json.JsonProperty("configMd5")]
        public string ConfigMd5 { get; set; }
        /// <summary>
        /// 表名
        /// </summary>
        [Newtonsoft.Json.JsonProperty("configId")]
        public string ConfigId { get; set; }


        /// <summary>
        /// TableName has no JsonProperty, so it binds only to a JSON key matching its own name.
        /// Otherwise it stays null.
        /// </summary>
        public string TableName { get; set; }

    }
}
