/*
 * Chat reply model with only the inherited code, msg and command fields.
 */
namespace IMService.Model
{
    public class ChatReplyModel : IMReplyBaseModel
    {
    }
}
