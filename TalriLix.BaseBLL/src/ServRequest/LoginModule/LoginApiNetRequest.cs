/*
 * Defines the three login requests and the shared login reply. The identity-number and ID-card
 * requests both call "loginPki" and both send their number under the JSON key "idCard". The
 * account request calls "loginPwd" and is the one listed in Constant.ApiEncryptConfig for
 * encryption and signing. Each Validate checks a single field and throws TalrilixException with
 * code "900" when it is null or empty.
 */
using Dapper;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseDAL.InnerApi;

namespace TalriLix.BaseBLL.ServRequest.LoginModule
{
    public class LoginApiNetRequest : IRequest<ResultResponse<LoginResponse>>
    {
        [Newtonsoft.Json.JsonProperty("idCard")]
        public string IdentifyNumber { get; set; }

        /// <summary>
        /// InspectNumber is sent as "policeNo", the same JSON name that Userinfo.JH reads.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("policeNo")]
        public string InspectNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("realName")]
        public string Name { get; set; }

        public string GetApiName()
        {
            return "loginPki";
        }

        public void Validate()
        {
            // Only IdentifyNumber is required. InspectNumber and Name may be empty and still pass.
            // string.Format with no arguments returns the message unchanged.
            if (string.IsNullOrEmpty(IdentifyNumber))
            {
                throw new TalrilixException("900", string.Format("唯一标识不可为空！"));
            }
        }
    }


    public class LoginIdCardNetRequest : IRequest<ResultResponse<LoginResponse>>
    {
        [Newtonsoft.Json.JsonProperty("idCard")]
        public string IdCard { get; set; }

        public string GetApiName()
        {
            return "loginPki";
        }

        public void Validate()
        {
            if (string.IsNullOrEmpty(IdCard))
            {
                throw new TalrilixException("900", string.Format("身份证号不可为空！"));
            }
        }
    }

    public class LoginPwdNetRequest : IRequest<ResultResponse<LoginResponse>>
    {
        [Newtonsoft.Json.JsonProperty("loginId")]
        public string UserAccount { get; set; }

        [Newtonsoft.Json.JsonProperty("password")]
        public string Password { get; set; }

        [Newtonsoft.Json.JsonProperty("loginFrom")]
        public string LoginFrom { get; set; }

        /// <summary>
        /// Kickout is sent as a string, so the caller chooses its textual value.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("kickOut")]
        public string Kickout { get; set; }

        public string GetApiName()
        {
            return "loginPwd";
        }

        public void Validate()
        {
            // Only the account is checked. An empty password passes Validate.
            if (string.IsNullOrEmpty(UserAccount))
            {
                throw new TalrilixException("900", string.Format("登录账号不可为空！"));
            }
        }
    }

    /// <summary>
    /// Server login reply. The "user" object deserializes into Userinfo, where only JH has an
    /// explicit JSON name. The other fields bind by property name.
    /// </summary>
    public class LoginResponse
    {
        [Newtonsoft.Json.JsonProperty("dbtype")]
        public string Dbtype { get; set; }

        [Newtonsoft.Json.JsonProperty("requestIp")]
        public string RequestIp { get; set; }

        [Newtonsoft.Json.JsonProperty("user")]
        public Userinfo UserInfo { get; set; }

        [Newtonsoft.Json.JsonProperty("org")]
        public LoginOrgInfo OrgInfo { get; set; }
    }
}
