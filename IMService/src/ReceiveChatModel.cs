/*
 * Incoming chat envelope. data holds the ChatModel, and the field named token reads the JSON
 * command.
 */
using Newtonsoft.Json;

namespace IMService.Model
{
    public class ReceiveChatModel
    {
        [JsonProperty("command")]
        public string token;

        [JsonProperty("data")]
        public ChatModel data;

    }
}
