/*
 * Create-group command. The constructor sets cmd to CreateGroup. The model carries the name, group
 * type and level type strings plus GroupExtras. Validate checks nothing, so any of these fields
 * may be null.
 */
using Newtonsoft.Json;

namespace IMService.Model
{
    public class CreateGroupModel : IMBaseModel
    {
        [JsonProperty("groupName")]
        public string groupName;
        
        [JsonProperty("groupType")]
        public string groupType;	//默认:PUBLIC 公共群，PRIVATE 私有群

        [JsonProperty("levelType")]
        public string levelType;  //默认:GENERAL ,GENERAL 普通群，ADVANCED 高级群

        [JsonProperty("extras")]
        public GroupExtras extras;
        
        public CreateGroupModel(): base()
        {
            cmd = CmdType.CreateGroup;
        }
        
        public override void Validate()
        {
            
        }

    }

    /// <summary>
    /// The same extras type appears in GroupNotifyModel and GroupNotifiesModel.
    /// </summary>
    public class GroupExtras
    {
        [JsonProperty("extendField1")]
        public string extendField1;
    }

}
