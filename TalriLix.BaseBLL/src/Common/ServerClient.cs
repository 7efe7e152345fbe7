/*
 * Sends API requests through an inner API client and shapes each outcome into a response object
 * the caller can inspect. Every public Execute overload passes through DoExecuteWithLog, which
 * calls DoExecuteDef and writes any error to the error log. DoExecuteDef returns early when
 * GlobalParam.ConnectStatus is false, and opens a session with InitRequest when none exists. It
 * then sends the request and writes debug, slow-call and per-API trace logs. On server codes "2"
 * and "5" outside local network mode, it may renew the session, show a relogin dialog on the main
 * thread and resend once, or show a notice and restart the application. Two parallel paths exist:
 * typed IRequest<T> objects, and raw dictionaries returning ResultResponse<JObject>.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using TalriLix.BaseBLL.LoginModule;
using TalriLix.BaseBLL.Model.Constant;
using TalriLix.BaseControl;
using TalriLix.BaseBLL.ServRequest.LoginModule;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseDAL.InnerApi.Request;
using TalriLix.BaseUtils;
using Newtonsoft.Json.Linq;
using log4net;

namespace TalriLix.BaseBLL.Common
{ 
    public class ServerClient : IServerClient
    {
        #region 字段
        /// <summary>
        /// Does the actual sending and holds the session; SessionId and DESSecret read straight
        /// through to it, and InitRequest on it replaces the session.
        /// </summary>
        private readonly IInnerApiClient _apiClient;
        /// <summary>
        /// Static, so shared by every ServerClient instance. It is true while a TimeoutReloginForm
        /// is showing. A request that fails with code "2" while that modal dialog is open does not
        /// open a second one and returns its own error instead.
        /// </summary>
        private static bool _loginForm = false;
        /// <summary>
        /// Used only to append the address to ErrorFulMsg of the offline error.
        /// </summary>
        private readonly string _url;
        private readonly ILog _myLogger;
        /// <summary>
        /// API names read from apidebug.txt, one per line. A request whose name equals a line
        /// exactly (case and spaces included) gets the detailed Warn trace.
        /// </summary>
        private readonly List<string> _apiDebug = new List<string>();
        #endregion

        #region 构造函数
        public ServerClient(string url, string appKey, string appSecret, PostUrlStyle urlStyle = PostUrlStyle.IP端口方式)
        {
            _apiClient = new InnerApiClient(url, appKey, appSecret, urlStyle, new ArgsEntity
            {
                ClientVersion = GlobalParam.SoftVersion
            });
            _url = url;
            _myLogger = Logger.GetCustomLogger(GetType().Name);
            // The file is optional: when it is absent from the startup folder, the list stays
            // empty and no request gets the trace.
            string fileName = Path.Combine(Application.StartupPath, "apidebug.txt");
            if (File.Exists(fileName))
            {
                // A read error is swallowed before AddRange runs, so the list stays empty and
                // construction still completes.
                try
                {
                    string[] debugList = File.ReadAllLines(fileName);
                    _apiDebug.AddRange(debugList);
                }
                catch (Exception)
                {

                }
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// Read from the API client on every access, so it reflects a session opened or renewed
        /// inside DoExecuteDef.
        /// </summary>
        public string SessionId { get { return _apiClient.SessionId; } }

        public string DESSecret { get { return _apiClient.DESSecret; } }
        #endregion

        #region 公开方法
        /// <summary>
        /// 执行请求返回结果
        /// </summary>
        /// <param name="timeout">请求超时时间</param>
        /// <returns>接口响应结果</returns>
        public T Execute<T>(IRequest<T> request, int timeout = 30) where T : BaseResponse
        {
            // The runtime type of the request is looked up in Constant.ApiEncryptConfig; a type
            // with no entry falls back to 加密明文.
            EncryptOption encryptOption;
            if (!Constant.ApiEncryptConfig.TryGetValue(request.GetType(), out encryptOption))
            {
                encryptOption = EncryptOption.加密明文;
            }
            return DoExecuteWithLog(request, encryptOption, false, null, timeout);
        }

        /// <summary>
        /// 执行请求返回结果
        /// </summary>
        /// <param name="encrypt">加密明文设置</param>
        /// <param name="timeout">请求超时设置</param>
        /// <returns>接口响应结果</returns>
        public T Execute<T>(IRequest<T> request, EncryptOption encrypt, int timeout = 30) where T : BaseResponse
        {
            // The caller's encrypt value is used as given, with no lookup in
            // Constant.ApiEncryptConfig.
            return DoExecuteWithLog(request, encrypt, false, null, timeout);
        }

        /// <summary>
        /// 执行接口请求并返回结果
        /// </summary>
        /// <param name="request">接口请求</param>
        /// <param name="logs">日志容器</param>
        /// <param name="timeout">请求超时设置</param>
        /// <returns>接口响应结果</returns>
        public T Execute<T>(IRequest<T> request, IList<ActionLogInfo> logs, int timeout = 30) where T : BaseResponse
        {
            // Same lookup as the first overload; logs is handed on to the API client untouched.
            EncryptOption encryptOption;
            if (!Constant.ApiEncryptConfig.TryGetValue(request.GetType(), out encryptOption))
            {
                encryptOption = EncryptOption.加密明文;
            }
            return DoExecuteWithLog(request, encryptOption, false, logs, timeout);
        }

        /// <summary>
        /// 执行请求返回结果
        /// </summary>
        /// <param name="encrypt">加密明文设置</param>
        /// <param name="logs">日志容器</param>
        /// <param name="timeout">请求超时设置</param>
        /// <returns>接口响应结果</returns>
        public T Execute<T>(IRequest<T> request, EncryptOption encrypt, IList<ActionLogInfo> logs, int timeout = 30) where T : BaseResponse
        {
            return DoExecuteWithLog(request, encrypt, false, logs, timeout);
        }

        /// <summary>
        /// 执行接口请求并返回结果
        /// </summary>
        /// <param name="compress">是否开启压缩</param>
        /// <param name="logs">日志容器</param>
        /// <param name="timeout">请求超时设置</param>
        public T Execute<T>(IRequest<T> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs = null, int timeout = 30) where T : BaseResponse
        {
            // The only typed overload that can enable compression; the other typed overloads pass
            // false.
            return DoExecuteWithLog(request, encrypt, compress, logs, timeout);
        }
        #endregion

        #region 内部方法           
        private T DoExecuteWithLog<T>(IRequest<T> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs = null, int timeout = 30) where T : BaseResponse
        {
            // Errors from the typed path reach the error log only here, using ErrorFulMsg, which
            // DoExecuteDef fills from ErrorMsg when it is blank.
            var result = DoExecuteDef(request, encrypt, compress, logs, timeout);
            if (result.IsError)
            {
                _myLogger.Error(result.ErrorFulMsg);
            }
            return result;
        }

        /// <param name="request">接口请求</param>
        /// <param name="encrypt">加密明文设置</param>
        /// <param name="compress">是否开启压缩</param>
        /// <param name="logs">日志容器</param>
        /// <param name="timeout">请求超时设置</param>
        /// <returns>接口响应结果</returns>
        private T DoExecuteDef<T>(IRequest<T> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs = null, int timeout = 30) where T : BaseResponse
        {
            T result;
            // ConnectCheckRequest skips the offline check and the session setup, so it is sent
            // even while ConnectStatus is false and no session exists.
            if (request.GetType() != typeof(ConnectCheckRequest))
            {
                // Offline case: nothing is sent, and a new T carries WebError with the address in
                // ErrorFulMsg. Activator.CreateInstance<T> requires T to have a public
                // parameterless constructor.
                if (!GlobalParam.ConnectStatus)
                {
                    //无网络
                    var response = Activator.CreateInstance<T>();
                    response.ErrorCode = TalrilixErrorCode.WebError;
                    response.ErrorMsg = "服务没有正常响应，请检查网络或联系系统管理员！";
                    response.ErrorFulMsg = $"{"服务没有正常响应，请检查网络或联系系统管理员！"}{Environment.NewLine}{_url}";
                    return response;
                }

                // Lazy session: the first call with an empty SessionId opens one. If that fails,
                // its code and messages are copied into a new T and the request itself is never
                // sent.
                if (string.IsNullOrEmpty(_apiClient.SessionId))
                {
                    var sessionRes = _apiClient.InitRequest();
                    if (sessionRes.IsError)
                    {
                        //请求失败
                        T response = Activator.CreateInstance<T>();
                        response.ErrorCode = sessionRes.ErrorCode;
                        response.ErrorMsg = sessionRes.ErrorMsg;
                        response.ErrorFulMsg = sessionRes.ErrorFulMsg;
                        return response;
                    }
                }
            }
            //调用服务端接口
            result = _apiClient.Execute(request, encrypt, compress, logs, timeout);
            // Every sent request's LogInfo goes to the debug log, whether it succeeded or not.
            Logger.Debug(result.LogInfo);
            // Trace for names listed in apidebug.txt. The elapsed time is ResponseTime minus
            // RequestTime in seconds, so a gap of one and a half seconds logs 1.5秒.
            if (_apiDebug.Contains(request.GetApiName()))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("请求地址 {0}", result.LogInfo.Url);
                sb.AppendLine();
                sb.AppendFormat("请求接口 {0}", result.LogInfo.ApiName);
                sb.AppendLine();
                sb.AppendFormat("请求参数 {0}", result.LogInfo.RequestString);
                sb.AppendLine();
                sb.AppendFormat("业务参数 {0}", result.LogInfo.RequestParams);
                sb.AppendLine();
                sb.AppendFormat("返回结果 {0}", result.LogInfo.ResponseString);
                sb.AppendLine();
                sb.AppendFormat("请求耗时 {0}秒", (result.LogInfo.ResponseTime - result.LogInfo.RequestTime).TotalSeconds);
                _myLogger.Warn(sb.ToString());
            }
            // Slow-call warning: a TimeConsume of 2500 logs [ApiName:2500], while exactly 2000
            // logs nothing.
            if (result.TimeConsume > 2000)
            {
                _myLogger.Warn($"接口耗时：[{request.GetApiName()}:{result.TimeConsume}]");
            }
            if (result.IsError)
            {
                // WebError gets the fixed network-failure text, whatever ErrorMsg held;
                // ErrorFulMsg keeps its original detail.
                if (result.ErrorCode == TalrilixErrorCode.WebError)
                {
                    result.ErrorMsg = "服务没有正常响应，请检查网络或联系系统管理员！";
                }

                //非本地
                if (!GlobalParam.IsLocalNet && request.GetType() != typeof(LogoutNetRequest))
                {
                    switch (result.ErrorCode)
                    {
                        case "2"://账户在别处登录
                            {
                                // Recovery runs only on the thread whose id equals
                                // GlobalParam.MainThreadId, because it may show a modal form. On
                                // any other thread, code "2" is returned unchanged.
                                if (Thread.CurrentThread.ManagedThreadId == GlobalParam.MainThreadId)
                                {
                                    //请求一个新SessionId
                                    var sessionRes = _apiClient.InitRequest();
                                    if (sessionRes.IsError)
                                    {
                                        //请求失败
                                        T response = Activator.CreateInstance<T>();
                                        response.ErrorCode = sessionRes.ErrorCode;
                                        response.ErrorMsg = sessionRes.ErrorMsg;
                                        response.ErrorFulMsg = sessionRes.ErrorFulMsg;
                                        return response;
                                    }
                                    else
                                    {
                                        // With a logged-in account, the user must confirm in
                                        // TimeoutReloginForm before the request is resent. With no
                                        // account, the request is resent at once on the new
                                        // session.
                                        if (!string.IsNullOrEmpty(GlobalParam.LoginAccount))
                                        {
                                            #region 静默登录
                                            // The request is resent at most once, and only on
                                            // DialogResult.OK; the resend's result replaces the
                                            // error even if it fails again. Any other dialog
                                            // result keeps the original error.
                                            if (!_loginForm)
                                            {
                                                var relogin = new TimeoutReloginForm();
                                                relogin.TopMost = true;
                                                _loginForm = true;
                                                if (relogin.ShowDialog() == DialogResult.OK)
                                                {
                                                    //重新获取登录状态后，重发之前接口
                                                    result = _apiClient.Execute(request, encrypt, compress, logs, timeout);
                                                }
                                                // Cleared once the dialog closes, so a later failure
                                                // can open it again.
                                                _loginForm = false;
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            result = _apiClient.Execute(request, encrypt, compress, logs, timeout);
                                        }
                                    }
                                }
                            }
                            break;
                        // Forced out: a topmost notice is shown, then ApplicationHelper.RestartApp
                        // is called. For typed requests no session renewal or resend is tried.
                        case "5":
                            {
                                #region 被强制踢出或超时
                                var mbf = new MessageBoxForm("该账户已在其它地方登录，需要重新登录！");
                                mbf.TopMost = true;
                                mbf.BackColor = Color.White;
                                if (GlobalParam.PopFormIcon != null)
                                {
                                    mbf.Icon = GlobalParam.PopFormIcon;
                                }
                                mbf.ShowDialog();
                                ApplicationHelper.RestartApp();
                                #endregion
                            }
                            break;
                    }
                }
            }
            // On error, a blank ErrorFulMsg takes ErrorMsg, so the error log line has text
            // whenever ErrorMsg does.
            if (result.IsError && string.IsNullOrEmpty(result.ErrorFulMsg)) result.ErrorFulMsg = result.ErrorMsg;
            return result;
        }

        /// <summary>
        /// 执行请求返回结果
        /// </summary>
        /// <param name="timeout">请求超时时间</param>
        /// <returns>接口响应结果</returns>
        public ResultResponse<JObject> Execute(Dictionary<string, object> request, int timeout = 30)
        {
            // Dictionary requests get no Constant.ApiEncryptConfig lookup; the overloads without
            // an encrypt argument use 加密明文.
            return DoExecuteWithLog(request, EncryptOption.加密明文, false, null, timeout);
        }

        /// <summary>
        /// 执行请求返回结果
        /// </summary>
        /// <param name="encrypt">加密明文设置</param>
        /// <param name="timeout">请求超时设置</param>
        /// <returns>接口响应结果</returns>
        public ResultResponse<JObject> Execute(Dictionary<string, object> request, EncryptOption encrypt, int timeout = 30)
        {
            return DoExecuteWithLog(request, encrypt, false, null, timeout);
        }

        /// <summary>
        /// 执行接口请求并返回结果
        /// </summary>
        /// <param name="request">接口请求</param>
        /// <param name="logs">日志容器</param>
        /// <param name="timeout">请求超时设置</param>
        /// <returns>接口响应结果</returns>
        public ResultResponse<JObject> Execute(Dictionary<string, object> request, IList<ActionLogInfo> logs, int timeout = 30)
        {
            return DoExecuteWithLog(request, EncryptOption.加密明文, false, logs, timeout);
        }

        /// <summary>
        /// 执行请求返回结果
        /// </summary>
        /// <param name="encrypt">加密明文设置</param>
        /// <param name="logs">日志容器</param>
        /// <param name="timeout">请求超时设置</param>
        /// <returns>接口响应结果</returns>
        public ResultResponse<JObject> Execute(Dictionary<string, object> request, EncryptOption encrypt, IList<ActionLogInfo> logs = null, int timeout = 30)
        {
            return DoExecuteWithLog(request, encrypt, false, logs, timeout);
        }

        /// <summary>
        /// 执行接口请求并返回结果
        /// </summary>
        /// <param name="compress">是否开启压缩</param>
        /// <param name="logs">日志容器</param>
        /// <param name="timeout">请求超时设置</param>
        public ResultResponse<JObject> Execute(Dictionary<string, object> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs = null, int timeout = 30)
        {
            return DoExecuteWithLog(request, encrypt, compress, logs, timeout);
        }

        private ResultResponse<JObject> DoExecuteWithLog(Dictionary<string, object> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs = null, int timeout = 30)
        {
            // Same error logging as the typed path, for ResultResponse<JObject>.
            var res = DoExecuteDef(request, encrypt, compress, logs, timeout);
            if (res.IsError)
            {
                _myLogger.Error(res.ErrorFulMsg);
            }
            return res;
        }

        /// <summary>
        /// Follows the typed DoExecuteDef step for step, with two differences. The API name comes
        /// from the "ApiName" key, and codes "2" and "5" both take the session renewal and relogin
        /// route rather than a restart.
        /// </summary>
        private ResultResponse<JObject> DoExecuteDef(Dictionary<string, object> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs = null, int timeout = 30)
        {
            ResultResponse<JObject> result;
            if (request.GetType() != typeof(ConnectCheckRequest))
            {
                if (!GlobalParam.ConnectStatus)
                {
                    //无网络
                    var response = new ResultResponse<JObject>()
                    {
                        ErrorCode = TalrilixErrorCode.WebError,
                        ErrorMsg = "服务没有正常响应，请检查网络或联系系统管理员！",
                        ErrorFulMsg = $"{"服务没有正常响应，请检查网络或联系系统管理员！"}{Environment.NewLine}{_url}"
                    };
                    return response;
                }
                if (string.IsNullOrEmpty(_apiClient.SessionId))
                {
                    var sessionRes = _apiClient.InitRequest();
                    if (sessionRes.IsError)
                    {
                        //请求失败
                        ResultResponse<JObject> response = new ResultResponse<JObject>()
                        {
                            ErrorCode = sessionRes.ErrorCode,
                            ErrorMsg = sessionRes.ErrorMsg,
                            ErrorFulMsg = sessionRes.ErrorFulMsg
                        };
                        return response;
                    }
                }
            }
            //调用服务端接口
            result = _apiClient.Execute(request, encrypt, compress, logs, timeout);
            Logger.Debug(result.LogInfo);
            // Without an "ApiName" key, neither the trace nor the slow-call warning is written,
            // though the debug log still is.
            if (request.ContainsKey("ApiName") && _apiDebug.Contains(request["ApiName"].ToString()))
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("请求地址 {0}", result.LogInfo.Url);
                sb.AppendLine();
                sb.AppendFormat("请求接口 {0}", result.LogInfo.ApiName);
                sb.AppendLine();
                sb.AppendFormat("请求参数 {0}", result.LogInfo.RequestString);
                sb.AppendLine();
                sb.AppendFormat("业务参数 {0}", result.LogInfo.RequestParams);
                sb.AppendLine();
                sb.AppendFormat("返回结果 {0}", result.LogInfo.ResponseString);
                sb.AppendLine();
                sb.AppendFormat("请求耗时 {0}秒", (result.LogInfo.ResponseTime - result.LogInfo.RequestTime).TotalSeconds);
                _myLogger.Warn(sb.ToString());
            }
            if (result.TimeConsume > 2000 && request.ContainsKey("ApiName"))
            {
                _myLogger.Warn($"接口耗时：[{request["ApiName"]}:{result.TimeConsume}]");
            }
            if (result.IsError)
            {
                if (result.ErrorCode == TalrilixErrorCode.WebError)
                {
                    result.ErrorMsg = "服务没有正常响应，请检查网络或联系系统管理员！";
                }

                //非本地
                if (!GlobalParam.IsLocalNet && request.GetType() != typeof(LogoutNetRequest))
                {
                    switch (result.ErrorCode)
                    {
                        case "2"://账户在别处登录
                        // Falls through to the same recovery as "2": main thread only, new
                        // session, then relogin dialog or direct resend.
                        case "5"://被强制踢出或超时
                            {
                                if (Thread.CurrentThread.ManagedThreadId == GlobalParam.MainThreadId)
                                {
                                    //请求一个新SessionId
                                    var sessionRes = _apiClient.InitRequest();
                                    if (sessionRes.IsError)
                                    {
                                        //请求失败
                                        ResultResponse<JObject> response = new ResultResponse<JObject>()
                                        {
                                            ErrorCode = sessionRes.ErrorCode,
                                            ErrorMsg = sessionRes.ErrorMsg,
                                            ErrorFulMsg = sessionRes.ErrorFulMsg
                                        };
                                        return response;
                                    }
                                    else
                                    {
                                        if (!string.IsNullOrEmpty(GlobalParam.LoginAccount))
                                        {
                                            #region 静默登录
                                            if (!_loginForm)
                                            {
                                                var relogin = new TimeoutReloginForm();
                                                relogin.TopMost = true;
                                                _loginForm = true;
                                                if (relogin.ShowDialog() == DialogResult.OK)
                                                {
                                                    //重新获取登录状态后，重发之前接口
                                                    result = _apiClient.Execute(request, encrypt, compress, logs, timeout);
                                                }
                                                _loginForm = false;
                                            }
                                            #endregion
                                        }
                                        else
                                        {
                                            result = _apiClient.Execute(request, encrypt, compress, logs, timeout);
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            // Same ErrorFulMsg fallback as the typed path.
            if (result.IsError && string.IsNullOrEmpty(result.ErrorFulMsg)) result.ErrorFulMsg = result.ErrorMsg;
            return result;
        }
        #endregion
    }


}
