/*
 * Changes a password, sending the old and new values; the new one is held in a property spelled
 * NewPassowrd but serialized as newPassword.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.PwdUpdate
{
    public class PwdUpdateNetRequest:IRequest<BaseResponse>
    {
        /// <summary>
        /// 旧密码，必填
        /// </summary>
        [JsonProperty("oldPassword")]
        public string OldPassword { get; set; }

        /// <summary>
        /// 新密码，必填
        /// </summary>
        [JsonProperty("newPassword")]
        public string NewPassowrd { get; set; }

        public string GetApiName()
        {
            return "changePassword";
        }

        public void Validate()
        {
            // Rejects the request with code 900 when either password is null or empty; equal old
            // and new values are not checked.
            if (string.IsNullOrEmpty(OldPassword)||string.IsNullOrEmpty(NewPassowrd))
            {
                throw new TalrilixException("900", string.Format("密码不可为空！"));
            }
        }
    }
}
