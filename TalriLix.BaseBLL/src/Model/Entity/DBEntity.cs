/*
 * Plain data classes for dictionary entries, the logged-in organisation, system settings, table
 * version records and system messages. LoginOrgInfo and SysSetting map server JSON names onto
 * differently named properties through Newtonsoft attributes. SystemMessage keeps snake_case
 * names, and SystemVersionManage fills them from the server's camelCase keys.
 */
using System;
using TalriLix.BaseBLL.Model.Constant;

namespace TalriLix.BaseBLL.Model.Entity
{
    /// <summary>
    /// Marks the entry as serializable by the runtime, so it can be copied or persisted as a whole
    /// object.
    /// </summary>
    [Serializable]
    public class CombListinfo
    {

        public EnumCacheType Type { get; set; } //字典关键字

        public string KeyWord { get; set; }

        public string DisplayName { get; set; }

        public string LessWord { get; set; } //小于比较关键词

        public string BigLessWord { get; set; } //大于比较关键词
    }

    public class LoginOrgInfo
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// The JSON key "departCode" lands in Code, not in a property named after the department.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("departCode")]
        public string Code { get; set; }

        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("officeName")]
        public string OfficeName { get; set; }
    }

    public class SysSetting
    {
        /// <summary>
        /// Every string starts as "" rather than null, so a setting built in code and not fully
        /// filled can still be compared without null checks.
        /// </summary>
        public SysSetting()
        {
            Id = "";
            SoftType = "";
            ProKey = "";
            ProValue = "";
            Remark = "";
            IS_MODULE_SWITCH = "";
        }

        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }
        [Newtonsoft.Json.JsonProperty("cfgType")]
        public string SoftType { get; set; }
        [Newtonsoft.Json.JsonProperty("cfgKey")]
        public string ProKey { get; set; }
        [Newtonsoft.Json.JsonProperty("cfgValue")]
        public string ProValue { get; set; }
        /// <summary>
        /// Remark and IS_MODULE_SWITCH have no JsonProperty, so Newtonsoft binds them by property
        /// name.
        /// </summary>
        public string Remark { get; set; }

        public string IS_MODULE_SWITCH { get; set; }

    /// <summary>
    /// 判断功能开关是否开启（true为开启，false为关闭）
    /// </summary>
	public bool IsModuleSwitch
        {
            get
            {
                // Only the exact string "1" turns the switch on. "true", " 1", "" and null all
                // give false.
                if (IS_MODULE_SWITCH == "1")
                    return true;
                return false;
            }
        }
    }

    public class DmVersion
    {
        public string TableName { get; set; }
        public string Ver { get; set; }

        public string UpdateTime { get; set; }
    }

    /// <summary>
    /// 消息表
    /// </summary>
    public class SystemMessage
    {
        /// <summary>
        /// Every field is a string, including counts and times. The time fields hold whatever text
        /// the server or SystemVersionManage's defaults put there.
        /// </summary>
        public string msgId { get; set; }
        public string title { get; set; }
        public string content { get; set; }
        public string valid_start_time { get; set; }
        public string valid_end_time { get; set; }
        public string release_time { get; set; }
        public string display_count { get; set; }
        public string display_type { get; set; }
        public string display_durtion { get; set; }
        public string repeat_count { get; set; }
    }
}
