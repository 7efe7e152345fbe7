/*
 * Exit-group command carrying groupId and userIds. The constructor sets cmd to ExitGroup, and
 * Validate accepts any values, including a null list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IMService.Model
{
    public class ExitGroupModel : IMBaseModel
    {
        [JsonProperty("groupId")]
        public string groupId;

        [JsonProperty("userIds")]
        public List<string> userIds;
        
        public ExitGroupModel(): base()
        {
            cmd = CmdType.ExitGroup;
        }

        public override void Validate()
        {

        }
    }
}
