/*
 * Base model for group commands that name one group by groupId. Subclasses set cmd, and
 * JoinGroupModel is one of them.
 */
using IMService.Model;
using Newtonsoft.Json;
using System;

namespace IMService.Model
{
    /// <summary>
    /// Im群组操作
    /// </summary>
    public class IMGroupOperateModel : IMBaseModel
    {
        /// <summary>
        /// 群ID
        /// </summary>
        [JsonProperty("groupId")]
        public string groupId;

        public override void Validate()
        {
            // This class never sets cmd itself, so an instance created directly still holds
            // Unknown and throws here.
            if (cmd == CmdType.Unknown)
            {
                throw new Exception("未设置操作类型");
            }

            if (string.IsNullOrEmpty(groupId))
            {
                throw new Exception("群ID不可为空");
            }
        }
    }
    
}
