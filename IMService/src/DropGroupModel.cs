/*
 * Dissolve-group command. The constructor sets cmd to DissolutionGroup, and Validate accepts any
 * groupId.
 */
using Newtonsoft.Json;

namespace IMService.Model
{
    public class DropGroupModel : IMBaseModel
    {
        [JsonProperty("groupId")]
        public string groupId;
        
        public DropGroupModel(): base()
        {
            cmd = CmdType.DissolutionGroup;
        }
        
        public override void Validate()
        {
            
        }
    }
}
