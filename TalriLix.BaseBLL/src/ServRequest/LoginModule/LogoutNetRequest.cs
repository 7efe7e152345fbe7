/*
 * Request for the "logout" API that sends a sessionId and expects a BaseResponse. Validate accepts
 * any value, including null.
 */
using Dapper;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseDAL.InnerApi;

namespace TalriLix.BaseBLL.ServRequest.LoginModule
{
    public class LogoutNetRequest : IRequest<BaseResponse>
    {
        [Newtonsoft.Json.JsonProperty("sessionId")]
        public string SessionId { get; set; }

        public string GetApiName()
        {
            return "logout";
        }

        public void Validate()
        {

        }
    }
}
