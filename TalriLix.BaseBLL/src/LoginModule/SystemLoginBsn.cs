/*
 * Logs users in, either against the unit server through DbServer.ApiClient or against the local
 * user table. It also logs users out before the app restarts or closes. The three networked logins
 * build a request, attach one action log carrying the software version and MAC address, call
 * Execute, and map the outcome into a ResultBllResponse<Userinfo>. Local login hashes the given
 * password with MD5 or PBE and compares the result with the stored MM column. UserLogout contacts
 * the server only when GlobalParam.IsLocalNet is false.
 */
using System.Collections.Generic;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.LocalRequest;
using TalriLix.BaseBLL.Model;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseBLL.Model.Constant;
using TalriLix.BaseBLL.Model.Enum;
using TalriLix.BaseBLL.ServRequest.LoginModule;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;

namespace TalriLix.BaseBLL.LoginModule
{
    /// <summary>
    /// 系统登录业务，联网、本地
    /// </summary>
    public class SystemLoginBsn : ISystemLoginBsn
    {
        /// <summary>
        /// The MAC address is read once at construction. Only UserLogout uses this copy; the login
        /// methods read the address again on each call.
        /// </summary>
        readonly string _macAddress;
        public SystemLoginBsn()
        {
            _macAddress = EnvironmentInfo.GetMacAddress();
        }

        #region 联网相关
        /// <summary>
        /// 用户密码登录--联网
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="pwd"></param>
        /// <param name="kickout">是否踢出已登录用户 0-不踢出,1-踢出</param>
        /// <returns></returns>
        public ResultBllResponse<Userinfo> UserLogionNet(string userName, string pwd, string kickout = "0")
        {
            var requestData = new LoginPwdNetRequest
            {
                UserAccount = userName,
                Password = pwd,
                Kickout = kickout
            };

            var actionLogs = new List<ActionLogInfo>
            {
                new ActionLogInfo
                {
                    OperType = ActionLogType.login.ToString(),
                    OperDesc = "正常登录",
                    softVersion = GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            };

            var response = DbServer.ApiClient.Execute<ResultResponse<LoginResponse>>(requestData, actionLogs, 31);

            var result = new ResultBllResponse<Userinfo>();

            // On failure all three error fields are copied. On success only ErrorCode and the
            // UserInfo inside LoginResponse are copied, so ErrorMsg stays unset.
            if (response.IsError)
            {
                result.ErrorCode = response.ErrorCode;
                result.ErrorMsg = response.ErrorMsg;
                result.ErrorFulMsg = response.ErrorFulMsg;
            }
            else
            {
                result.ErrorCode = response.ErrorCode;
                result.Result = response.Result.UserInfo;
            }

            return result;
        }

        /// <summary>
        /// 用户密码登录--本地
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="pwd">密码</param>
        /// <param name="encryptType"></param>
        /// <returns></returns>
        public ResultBllResponse<Userinfo> UserLogionLocal(string userName, string pwd, EncryptType encryptType = EncryptType.MD5)
        {
            // The local lookup passes the user name with a second argument of "0". Only the first
            // returned row is used below.
            var result = new ResultBllResponse<Userinfo>();

            //获取本地用户表数据
            var ds = new LocalLogin().GetLocalUserInfo(userName, "0");

            //若本地用户表为空
            if (ds == null || ds.Rows.Count < 1)
            {
                // A null table and an empty table both mean the user name is unknown. The result
                // gets error 998 and no Result.
                result.ErrorCode = "998";
                result.ErrorMsg = "用户名不存在!";
                return result;
            }

            // Stays empty for any EncryptType other than MD5 and PBE.
            var newPwd = string.Empty;
            //做MD5校验
            if (encryptType == EncryptType.MD5)
            {
                newPwd = Encrypt.MD5(pwd, true);
            }
            else if (encryptType == EncryptType.PBE)
            {
                // Unlike the MD5 branch, which hashes the password alone, PBE also takes the user
                // name as input.
                newPwd = Encrypt.PBEEncrypt(userName, pwd);
            }

            //本地用户密码不正确
            if (newPwd != ds.Rows[0]["MM"].ToString() || pwd == "")
            {
                // Reached when the computed value differs from the stored MM column or when pwd is
                // empty, so an empty password is refused whatever is stored.
                result.ErrorCode = "998";
                result.ErrorMsg = "密码错误，请重新输入。";
                return result;
            }

            // Builds the user from the first row. ID and DLM are converted with plain ToString,
            // the other columns with ?.ToString(), and ErrorCode is set to
            // TalrilixErrorCode.Success.
            var userInfo = new Userinfo();
            userInfo.UserID = ds.Rows[0]["ID"].ToString();
            userInfo.UserName = ds.Rows[0]["DLM"].ToString();
            userInfo.JH = ds.Rows[0]["JH"]?.ToString();
            userInfo.DeptCode = ds.Rows[0]["DeptCode"]?.ToString();
            userInfo.Name = ds.Rows[0]["XM"]?.ToString();
            userInfo.Sfzh = ds.Rows[0]["SFZH"]?.ToString();
            userInfo.JZ = ds.Rows[0]["JZ"]?.ToString();
            userInfo.Question = ds.Rows[0]["TSWT"]?.ToString();
            userInfo.Answer = ds.Rows[0]["TSDA"]?.ToString();
            result.ErrorCode = TalrilixErrorCode.Success;
            result.Result = userInfo;
            return result;
        }


        /// <summary>
        /// 根据身份证号登录--联网
        /// </summary>
        /// <param name="idCard"></param>
        /// <returns></returns>
        public ResultBllResponse<Userinfo> UserLoginNet(string idCard)
        {
            // Uses the same log and result mapping as UserLogionNet, but identifies the user by ID
            // card number alone.
            var requestData = new LoginIdCardNetRequest
            {
                IdCard = idCard
            };

            var actionLogs = new List<ActionLogInfo>
            {
                new ActionLogInfo
                {
                    OperType = ActionLogType.login.ToString(),
                    OperDesc = "正常登录",
                    softVersion = GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            };

            var response = DbServer.ApiClient.Execute<ResultResponse<LoginResponse>>(requestData, actionLogs, 31);

            var result = new ResultBllResponse<Userinfo>();

            if (response.IsError)
            {
                result.ErrorCode = response.ErrorCode;
                result.ErrorMsg = response.ErrorMsg;
                result.ErrorFulMsg = response.ErrorFulMsg;
            }
            else
            {
                result.ErrorCode = response.ErrorCode;
                result.Result = response.Result.UserInfo;
            }

            return result;
        }

        /// <summary>
        /// 通过第三方接口登录  根据:身份证号+检验类别+姓名
        /// </summary>
        /// <param name="identifyNumber"></param>
        /// <param name="inspectNumber"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public ResultBllResponse<Userinfo> UserApiLoginNet(string identifyNumber, string inspectNumber, string name)
        {
            // Identifies the user by identity number, inspection number and name. Its action log
            // description differs from the other two logins.
            var requestData = new LoginApiNetRequest
            {
                IdentifyNumber = identifyNumber,
                InspectNumber = inspectNumber,
                Name = name
            };

            var actionLogs = new List<ActionLogInfo>
            {
                new ActionLogInfo
                {
                    OperType = ActionLogType.login.ToString(),
                    OperDesc = "第三方接口登录",
                    softVersion = GlobalParam.SoftVersion,
                    terminalId = EnvironmentInfo.GetMacAddress()
                }
            }; 

            var response = DbServer.ApiClient.Execute<ResultResponse<LoginResponse>>(requestData, actionLogs, 31);

            var result = new ResultBllResponse<Userinfo>();

            if (response.IsError)
            {
                result.ErrorCode = response.ErrorCode;
                result.ErrorMsg = response.ErrorMsg;
                result.ErrorFulMsg = response.ErrorFulMsg;
            }
            else
            {
                result.ErrorCode = response.ErrorCode;
                result.Result = response.Result.UserInfo;
            }

            return result;
        }

        /// <summary>
        /// 用户退出
        /// </summary>
        public BaseResponse UserLogout()
        {
            // When IsLocalNet is false, the server is asked to end the session held by ApiClient.
            // Otherwise nothing is sent and a new BaseResponse is returned.
            if (!GlobalParam.IsLocalNet)
            {
                var requestData = new LogoutNetRequest
                {
                    SessionId = DbServer.ApiClient.SessionId
                };

                var actionLogs = new List<ActionLogInfo>
                {
                    new ActionLogInfo
                    {
                        OperType = ActionLogType.logout.ToString(),
                        OperDesc = "退出系统",
                        softVersion = GlobalParam.SoftVersion,
                        terminalId = _macAddress
                    }
                };
                // The server response is returned as is, and the log carries the MAC address
                // cached by the constructor.
                return DbServer.ApiClient.Execute<BaseResponse>(requestData, actionLogs, 5);
            }
            return new BaseResponse();
        }
        #endregion

        /// <summary>
        /// 重启软件
        /// </summary>
        public void RestartApp(bool needLogout = true)
        {
            if (needLogout)
            {
                // The logout result is ignored, so a failed logout does not prevent the forced
                // restart.
                this.UserLogout();
            }
            ApplicationHelper.RestartAppForce();
        }

        /// <summary>
        /// 关闭软件
        /// </summary>
        public void CloseApp(bool needLogout = true)
        {
            if (needLogout)
            {
                // As in RestartApp, logout runs first and its result does not affect the forced
                // close.
                this.UserLogout();
            }
            ApplicationHelper.CloseAppForce();
        }
    }
}
