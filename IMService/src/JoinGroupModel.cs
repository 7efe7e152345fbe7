/*
 * Join-group command. It inherits the groupId check and sets cmd to JoinGroup, so validation
 * passes the cmd check.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IMService.Model
{
    public class JoinGroupModel : IMGroupOperateModel
    {
        [JsonProperty("userIds")]
        public List<string> userIds;

        public JoinGroupModel() : base()
        {
            cmd = CmdType.JoinGroup;
        }
    }
}
