/*
 * Sends signed form posts to one remote API and turns the replies into response objects. Each
 * public Execute overload calls DoExecuteTrace, which times the call and attaches a DebugInfo, and
 * that calls DoExecute. DoExecute validates the request, builds a flat parameter set, can
 * DES-encrypt the JSON body, signs the set with an MD5 keyed by the app secret, posts it, then
 * un-gzips, decrypts and deserializes the reply. Most failures come back as a response carrying an
 * error code instead of an exception. InitRequest must run before any call that asks for request
 * encryption, because it sets up the session id and DES key that those calls use.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using TalriLix.BaseDAL.InnerApi.Request;
using TalriLix.Encrypt;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TalriLix.BaseDAL.InnerApi
{
    /// <summary>
    /// One instance holds the endpoint, credentials and session state, so every call made through
    /// it shares the same session id and DES key once InitRequest has set them.
    /// </summary>
    public class InnerApiClient : IInnerApiClient
    {
        private readonly string _url;
        private readonly string _appKey;
        private readonly string _appSecret;

        /// <summary>
        /// Gives a 14-digit local timestamp from year down to second, sent as the "timestamp"
        /// parameter and therefore included in the signature.
        /// </summary>
        private const string TimeFormat = "yyyyMMddHHmmss";
        /// <summary>
        /// Session id, set only by a fully successful InitRequest; while it is null or empty,
        /// requests omit the "sid" parameter.
        /// </summary>
        private string _sid;
        /// <summary>
        /// DES key, set only by a fully successful InitRequest; request encryption refuses to run
        /// while it is empty.
        /// </summary>
        private string _secret;
        /// <summary>
        /// May be null; only its ClientVersion is read, and only a non-empty value becomes the
        /// "clientVersion" parameter.
        /// </summary>
        private readonly ArgsEntity _argsEntity;
        /// <summary>
        /// Chooses whether the API name goes only in the "function" parameter or is also formatted
        /// into the URL; see Post.
        /// </summary>
        private readonly PostUrlStyle _urlStyle;

        /// <summary>
        /// Main constructor that the shorter overloads chain to. It only stores the values and
        /// makes no network call, so a new instance has no session until InitRequest succeeds.
        /// </summary>
        public InnerApiClient(string url, string appKey, string appSecret, PostUrlStyle urlStyle, ArgsEntity argsEntity)
        {
            _url = url;
            _appKey = appKey;
            _appSecret = appSecret;
            _urlStyle = urlStyle;
            _argsEntity = argsEntity;
        }

        /// <summary>
        /// Leaves the args entity null, so no client version is sent.
        /// </summary>
        public InnerApiClient(string url, string appKey, string appSecret, PostUrlStyle urlStyle):this(url,appKey,appSecret,urlStyle,null)
        {

        }
        /// <summary>
        /// Uses the MethodInParameter style, so the URL is used exactly as given.
        /// </summary>
        public InnerApiClient(string url, string appKey, string appSecret, ArgsEntity argsEntity)
            : this(url, appKey, appSecret, PostUrlStyle.MethodInParameter, argsEntity)
        {
        }

        /// <summary>
        /// Uses the MethodInParameter style and no args entity.
        /// </summary>
        public InnerApiClient(string url, string appKey, string appSecret)
            : this(url, appKey, appSecret, PostUrlStyle.MethodInParameter, null)
        { 
        }

        /// <summary>
        /// 会话Id
        /// </summary>
        public string SessionId { get { return _sid; } }

        /// <summary>
        /// DES秘钥
        /// </summary>
        public string DESSecret { get { return _secret; } }

        /// <summary>
        /// url
        /// </summary>
        public string Url { get { return _url; } }

        /// <summary>
        /// 代理类型
        /// </summary>
        public HttpProxyType ProxyType { get { return HttpPost.ProxyType; } set { HttpPost.ProxyType = value; } }

        /// <summary>
        /// 代理
        /// </summary>
        public WebProxy Proxy { get { return HttpPost.Proxy; } set { HttpPost.Proxy = value; } }

        #region 调用外部服务接口

        /// <summary>
        /// 调用接口
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public T Execute<T>(IRequest<T> request, int timeout = 30) where T : BaseResponse
        {
            // No encryption, no compression and no operation log, with the timeout passed through
            // to the HTTP layer.
            return DoExecuteTrace(request, EncryptOption.None, false, null, timeout);
        }

        /// <summary>
        /// 调用接口
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <param name="encrypt"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public T Execute<T>(IRequest<T> request, EncryptOption encrypt, int timeout = 30) where T : BaseResponse
        {
            // Encrypting the request without a prior successful InitRequest returns error 900
            // instead of sending anything.
            return DoExecuteTrace(request, encrypt, false, null, timeout);
        }

        /// <summary>
        /// 调用接口
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <param name="logs"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public T Execute<T>(IRequest<T> request, IList<ActionLogInfo> logs = null, int timeout = 30) where T : BaseResponse
        {
            // A null or empty log list adds no "opLog" parameter.
            return DoExecuteTrace(request, EncryptOption.None, false, logs, timeout);
        }

        /// <summary>
        /// 调用接口
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <param name="encrypt"></param>
        /// <param name="logs"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public T Execute<T>(IRequest<T> request, EncryptOption encrypt, IList<ActionLogInfo> logs = null, int timeout = 30) where T : BaseResponse
        {
            // Same as the overload above, but with the encryption mode chosen by the caller.
            return DoExecuteTrace(request, encrypt, false, logs, timeout);
        }

        public T Execute<T>(IRequest<T> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs = null, int timeout = 30) where T : BaseResponse
        {
            // Only overload that can ask for a compressed reply, which the server must send as
            // Base64 of gzip data.
            return DoExecuteTrace(request, encrypt, compress, logs, timeout);
        }


        /// <summary>
        /// 调用接口（调试追踪）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <param name="encrypt"></param>
        /// <param name="compress"></param>
        /// <param name="logs"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private T DoExecuteTrace<T>(IRequest<T> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs, int timeout = 30) where T : BaseResponse
        {
            // Request time is read once here, and the response time is derived from it plus the
            // stopwatch time instead of a second clock read. For example, 250 ms elapsed gives
            // ResponseTime = RequestTime + 250 ms.
            var debugInfo = new DebugInfo { RequestTime = DateTime.Now, Url = _url };
            var sw = new Stopwatch();
            sw.Start();
            // DoExecute reports nearly all failures inside the returned object, so the lines below
            // also run for error results.
            var result = DoExecute(request, encrypt, compress, logs, timeout);
            sw.Stop();
            // Overwrites any TimeConsume value the server reply may have set with the locally
            // measured round trip.
            result.TimeConsume = sw.ElapsedMilliseconds;
            debugInfo.ResponseTime = debugInfo.RequestTime.AddMilliseconds(sw.ElapsedMilliseconds);
            debugInfo.ApiName = request.GetApiName();
            debugInfo.RequestString = result.RequestString;
            debugInfo.ResponseString = result.ResponseString;
            debugInfo.RequestParams = result.RequestParams;
            result.LogInfo = debugInfo;
            // Prefixes the API name to every result, success or failure; a null ErrorFulMsg
            // formats as empty, leaving just the name and a newline.
            result.ErrorFulMsg = string.Format("接口：{0}{1}{2}", request.GetApiName(), Environment.NewLine, result.ErrorFulMsg);
            return result;
        }


        /// <summary>
        /// 调用接口（非调试追踪）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="request"></param>
        /// <param name="encrypt"></param>
        /// <param name="compress"></param>
        /// <param name="logs"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private T DoExecute<T>(IRequest<T> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs, int timeout = 30) where T : BaseResponse
        {
            //验证请求参数
            try
            {
                // Any exception thrown by Validate is turned into an error result. A
                // TalrilixException keeps its own code, and everything else, including a null
                // request, becomes code 900.
                request.Validate();
            }
            catch (TalrilixException ex)
            {
                return CreateErrorResponse<T>(ex.ErrorCode, "请求参数验证失败：" + Environment.NewLine + ex.ErrorMsg);
            }
            catch (Exception ex)
            {
                return CreateErrorResponse<T>("900", "请求参数验证失败：" + Environment.NewLine + ex.Message);
            }

            //构建业务参数
            var dicParam = new Dictionary<string, string>();
            // The fixed protocol keys are added once each, so Dictionary.Add cannot hit a
            // duplicate key here; "sign" is added last, after everything it covers.
            dicParam.Add("function", request.GetApiName());
            dicParam.Add("encrypt", ((int)encrypt).ToString());
            // The session id is sent only after InitRequest has stored one, so the two init calls
            // themselves go out without it the first time.
            if (!string.IsNullOrEmpty(SessionId))
            {
                dicParam.Add("sid", SessionId);
            }
            dicParam.Add("app_key", _appKey);
            dicParam.Add("timestamp", DateTime.Now.ToString(TimeFormat));
            dicParam.Add("compress", compress?"1":"0");
            if (_argsEntity != null && !string.IsNullOrEmpty(_argsEntity.ClientVersion))
            {
                dicParam.Add("clientVersion", _argsEntity.ClientVersion);
            }
            // The whole request object is serialized, so its property names decide the JSON keys
            // the server sees.
            var requestJson = JsonConvert.SerializeObject(request);
            //业务参数加密
            if (encrypt == EncryptOption.RequestEncrypt || encrypt == EncryptOption.Both)
            {
                // Request encryption needs the DES key from InitRequest; without it the call stops
                // here, before any network traffic.
                if (string.IsNullOrEmpty(DESSecret))
                {
                    return CreateErrorResponse<T>("900", "请先初始化请求参数");
                }
                // The "params" value is the encrypted text, so the signature covers the
                // ciphertext, not the plain JSON.
                dicParam.Add("params", EncryptRequest(requestJson));
            }
            else
            {
                dicParam.Add("params", requestJson);
            }
            //操作日志
            if (logs != null && logs.Count > 0)
            {
                // Operation logs go as a separate JSON parameter, outside the encryption, and they
                // are covered by the signature.
                dicParam.Add("opLog", JsonConvert.SerializeObject(logs));
            }
            // SignRequest sorts every parameter added so far and hashes them; any parameter added
            // after this line would not be signed.
            dicParam.Add("sign", SignRequest(dicParam, _appSecret));

            #region 发送请求
            var strResponse = string.Empty;
            try
            {
                // Upload requests go as multipart form data. Each file item is added under the
                // same key "file" and placed before the signed fields. The files themselves are
                // not part of the signature.
                if (request is IUploadRequest<T>)
                {
                    var uploadRequest = request as IUploadRequest<T>;
                    var fileItems = uploadRequest.FileItems;
                    var formItems = new List<FormItemModel>();
                    if (fileItems != null && fileItems.Count > 0)
                    {
                        foreach (var fileItem in fileItems)
                        {
                            formItems.Add(new FormItemModel { Key = "file", Value = fileItem });
                        }
                    }
                    foreach (var dic in dicParam)
                    {
                        formItems.Add(new FormItemModel { Key = dic.Key, Value = dic.Value });
                    }
                    strResponse = PostMultipart(_url, formItems, timeout);
                }
                else
                {
                    // All other requests go as a url-encoded form with the same signed fields.
                    strResponse = Post(_url, dicParam, timeout);
                }
                // An empty reply returns code 3. ResponseString is left unset on this result,
                // since there is nothing to record.
                if (string.IsNullOrEmpty(strResponse))
                {
                    var response = CreateErrorResponse<T>("3", "服务返回空数据！");
                    response.RequestString = HttpPost.BuildRequestString(dicParam);
                    response.RequestParams = requestJson;
                    return response;
                }
            }
            catch (WebException ex)
            {
                // Network errors become code 996 with the full exception text in ErrorFulMsg.
                // strResponse is still empty here because the assignment never completed.
                var response = CreateErrorResponse<T>("996", "网络异常");
                response.RequestString = HttpPost.BuildRequestString(dicParam);
                response.ResponseString = strResponse;
                response.RequestParams = requestJson;
                response.ErrorFulMsg = ex.ToString();
                return response;
            }
            catch (Exception ex)
            {
                // Any other failure while sending becomes code 999, including a malformed URL
                // template under MethodInUrl.
                var response = CreateErrorResponse<T>("999", ex.Message);
                response.RequestString = HttpPost.BuildRequestString(dicParam);
                response.ResponseString = strResponse;
                response.RequestParams = requestJson;
                response.ErrorFulMsg = ex.ToString();
                return response;
            }
            #endregion

            //解压返回数据
            if (compress)
            {
                // Decompression runs before decryption, so a reply that is both compressed and
                // encrypted must be Base64 gzip of the encrypted text.
                try
                {
                    strResponse = DecompressString(strResponse);
                }
                catch (Exception ex)
                {
                    var response = CreateErrorResponse<T>("901", "解压返回数据失败。");
                    response.RequestString = HttpPost.BuildRequestString(dicParam);
                    response.ResponseString = strResponse;
                    response.RequestParams = requestJson;
                    response.ErrorFulMsg = "返回数据解压失败：" + Environment.NewLine + ex;
                    return response;
                }
            }

            //解密返回数据
            if (encrypt == EncryptOption.Both || encrypt == EncryptOption.ResponseEncrypt)
            {
                try
                {
                    // Decrypts with the session DES key. It only runs for the ResponseEncrypt and
                    // Both modes.
                    strResponse = DecryptResponse(strResponse);
                }
                catch (Exception ex)
                {
                    // When decryption throws, the raw text is checked for the literal prefix
                    // {"resultCode":"2". If that prefix is absent, the call returns code 2, asking
                    // the user to log in again. If it is present, the undecrypted text falls
                    // through to deserialization, so the server's own plain reply is parsed.
                    if (strResponse.IndexOf("{\"resultCode\":\"2\"") < 0)
                    {
                        var response = CreateErrorResponse<T>("2", "登录超时，请重新登录。");
                        response.RequestString = HttpPost.BuildRequestString(dicParam);
                        response.ResponseString = strResponse;
                        response.RequestParams = requestJson;
                        response.ErrorFulMsg = "返回数据解密失败：" + Environment.NewLine + ex;
                        return response;
                    }
                }
            }

            //反序列化
            try
            {
                // Deserialization success is judged only by Json.NET not throwing, so an error
                // reported by the server comes back as a normal result with the server's ErrorCode
                // and ErrorMsg.
                var response = JsonConvert.DeserializeObject<T>(strResponse);
                response.RequestString = HttpPost.BuildRequestString(dicParam);
                response.ResponseString = strResponse;
                response.RequestParams = requestJson;
                // ErrorFulMsg is seeded from the server's message so the trace wrapper can prefix
                // the API name.
                response.ErrorFulMsg = response.ErrorMsg;
                return response;
            }
            catch (Exception ex)
            {
                // A reply that is not valid JSON for T becomes code 901. The text that failed to
                // parse is kept in ResponseString.
                var response = CreateErrorResponse<T>("901", "反序列化失败：" + Environment.NewLine + ex.Message);
                response.RequestString = HttpPost.BuildRequestString(dicParam);
                response.ResponseString = strResponse;
                response.RequestParams = requestJson;
                return response;
            }
        }

        #endregion

        #region 调用外部服务接口（参数未标准化的）

        /// <summary>
        /// 调用接口（未标准化的参数请求，主要用于第三方调用）
        /// </summary>
        /// <param name="request"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public ResultResponse<JObject> Execute(Dictionary<string, object> request, int timeout = 30)
        {
            // Dictionary form of Execute. The dictionary must hold an "ApiName" entry, and the
            // whole dictionary, that entry included, becomes the JSON body.
            return DoExecuteTrace(request, EncryptOption.None, false, null, timeout);
        }

        /// <summary>
        /// 调用接口（未标准化的参数请求，主要用于第三方调用）
        /// </summary>
        /// <param name="request"></param>
        /// <param name="encrypt"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public ResultResponse<JObject> Execute(Dictionary<string, object> request, EncryptOption encrypt, int timeout = 30)
        {
            // Same as the overload above, but with the encryption mode chosen by the caller.
            // Request encryption still needs InitRequest first.
            return DoExecuteTrace(request, encrypt, false, null, timeout);
        }

        /// <summary>
        /// 调用接口
        /// </summary>
        /// <param name="request"></param>
        /// <param name="logs"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public ResultResponse<JObject> Execute(Dictionary<string, object> request, IList<ActionLogInfo> logs = null, int timeout = 30)
        {
            // Logs are sent only when the list is non-null and non-empty.
            return DoExecuteTrace(request, EncryptOption.None, false, logs, timeout);
        }

        /// <summary>
        /// 调用接口（未标准化的参数请求，主要用于第三方调用）
        /// </summary>
        /// <param name="request"></param>
        /// <param name="encrypt"></param>
        /// <param name="logs"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        public ResultResponse<JObject> Execute(Dictionary<string, object> request, EncryptOption encrypt, IList<ActionLogInfo> logs, int timeout = 30)
        {
            // Here the logs argument has no default, which sets this overload apart from the one
            // with only a logs parameter.
            return DoExecuteTrace(request, encrypt, false, logs, timeout);
        }


        public ResultResponse<JObject> Execute(Dictionary<string, object> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs = null, int timeout = 30)
        {
            // Only dictionary overload that can request a compressed reply.
            return DoExecuteTrace(request, encrypt, compress, logs, timeout);
        }

        /// <summary>
        /// 调用接口（调试追踪）
        /// </summary>
        /// <param name="request"></param>
        /// <param name="encrypt"></param>
        /// <param name="compress"></param>
        /// <param name="logs"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private ResultResponse<JObject> DoExecuteTrace(Dictionary<string, object> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs, int timeout = 30)
        {
            // Mirrors the typed trace wrapper, but reads the API name from the "ApiName" entry
            // instead of from a request method.
            var debugInfo = new DebugInfo { RequestTime = DateTime.Now, Url = _url };
            var sw = new Stopwatch();
            sw.Start();
            var result = DoExecute(request, encrypt, compress, logs, timeout);
            sw.Stop();
            result.TimeConsume = sw.ElapsedMilliseconds;
            debugInfo.ResponseTime = debugInfo.RequestTime.AddMilliseconds(sw.ElapsedMilliseconds);
            object apiName;
            // TryGetValue leaves apiName null when the key is missing, so the debug name is null
            // and the prefix below is empty.
            request.TryGetValue("ApiName", out apiName);
            debugInfo.ApiName = apiName == null ? null : apiName.ToString();
            debugInfo.RequestString = result.RequestString;
            debugInfo.ResponseString = result.ResponseString;
            debugInfo.RequestParams = result.RequestParams;
            result.LogInfo = debugInfo;
            // Formats the raw object, so a null name yields an empty prefix rather than an
            // exception.
            result.ErrorFulMsg = string.Format("接口：{0}{1}{2}", apiName, Environment.NewLine, result.ErrorFulMsg);
            return result;
        }



        /// <summary>
        /// 调用接口（未标准化的参数请求，主要用于第三方调用）
        /// </summary>
        /// <param name="request"></param>
        /// <param name="encrypt"></param>
        /// <param name="compress"></param>
        /// <param name="logs"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private ResultResponse<JObject> DoExecute(Dictionary<string, object> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs, int timeout = 30)
        {
            //验证请求参数
            try
            {
                // The only validation on this path is that "ApiName" exists. A null dictionary
                // throws here and ends up as code 900 in the general catch.
                if (!request.ContainsKey("ApiName"))
                {
                    return CreateErrorResponse<ResultResponse<JObject>>("-1", "未定义接口名称");
                }
            }
            catch (TalrilixException ex)
            {
                return CreateErrorResponse<ResultResponse<JObject>>(ex.ErrorCode, "请求参数验证失败：" + Environment.NewLine + ex.ErrorMsg);
            }
            catch (Exception ex)
            {
                return CreateErrorResponse<ResultResponse<JObject>>("900", "请求参数验证失败：" + Environment.NewLine + ex.Message);
            }

            //构建业务参数
            var dicParam = new Dictionary<string, string>();
            // The "ApiName" value is turned into text with ToString and sent as the function name.
            dicParam.Add("function", request["ApiName"].ToString());
            dicParam.Add("encrypt", ((int)encrypt).ToString());
            if (!string.IsNullOrEmpty(SessionId))
            {
                dicParam.Add("sid", SessionId);
            }
            dicParam.Add("app_key", _appKey);
            dicParam.Add("timestamp", DateTime.Now.ToString(TimeFormat));
            dicParam.Add("compress", compress ? "1" : "0");
            if (_argsEntity != null && !string.IsNullOrEmpty(_argsEntity.ClientVersion))
            {
                dicParam.Add("clientVersion", _argsEntity.ClientVersion);
            }
            // The entire dictionary is serialized as the body, so "ApiName" also appears inside
            // "params".
            var requestJson = JsonConvert.SerializeObject(request);
            //业务参数加密
            if (encrypt == EncryptOption.RequestEncrypt || encrypt == EncryptOption.Both)
            {
                if (string.IsNullOrEmpty(DESSecret))
                {
                    return CreateErrorResponse<ResultResponse<JObject>>("900", "请先初始化请求参数");
                }
                dicParam.Add("params", EncryptRequest(requestJson));
            }
            else
            {
                dicParam.Add("params", requestJson);
            }
            //操作日志
            if (logs != null && logs.Count > 0)
            {
                dicParam.Add("opLog", JsonConvert.SerializeObject(logs));
            }
            dicParam.Add("sign", SignRequest(dicParam, _appSecret));

            #region 发送请求
            var strResponse = string.Empty;
            try
            {
                // Dictionary requests always use the url-encoded form; this path has no multipart
                // upload.
                strResponse = Post(_url, dicParam, timeout);
                // Empty reply handling matches the typed path: code 3, with no ResponseString.
                if (string.IsNullOrEmpty(strResponse))
                {
                    var errorResponse = CreateErrorResponse<ResultResponse<JObject>>("3", "服务返回空数据！");
                    errorResponse.RequestString = HttpPost.BuildRequestString(dicParam);
                    errorResponse.RequestParams = requestJson;
                    return errorResponse;
                }
            }
            catch (WebException ex)
            {
                // Same network error mapping as the typed path: code 996 with the full exception
                // text.
                var errorResponse = CreateErrorResponse<ResultResponse<JObject>>("996", "网络异常");
                errorResponse.RequestString = HttpPost.BuildRequestString(dicParam);
                errorResponse.ResponseString = strResponse;
                errorResponse.RequestParams = requestJson;
                errorResponse.ErrorFulMsg = ex.ToString();
                return errorResponse;
            }
            catch (Exception ex)
            {
                // Any other send failure maps to code 999 with the exception message.
                var errorResponse = CreateErrorResponse<ResultResponse<JObject>>("999", ex.Message);
                errorResponse.RequestString = HttpPost.BuildRequestString(dicParam);
                errorResponse.ResponseString = strResponse;
                errorResponse.RequestParams = requestJson;
                errorResponse.ErrorFulMsg = ex.ToString();
                return errorResponse;
            }
            #endregion

            //解压返回数据
            if (compress)
            {
                try
                {
                    // The reply is expected as Base64 of gzip, decoded as UTF-8 text before any
                    // decryption.
                    strResponse = DecompressString(strResponse);
                }
                catch (Exception ex)
                {
                    var errorResponse = CreateErrorResponse<ResultResponse<JObject>>("901", "解压返回数据失败。");
                    errorResponse.RequestString = HttpPost.BuildRequestString(dicParam);
                    errorResponse.ResponseString = strResponse;
                    errorResponse.RequestParams = requestJson;
                    errorResponse.ErrorFulMsg = "返回数据解压失败：" + Environment.NewLine + ex;
                    return errorResponse;
                }
            }

            //解密返回数据
            if (encrypt == EncryptOption.Both || encrypt == EncryptOption.ResponseEncrypt)
            {
                try
                {
                    // Same decryption fallback as the typed path: a failed decrypt whose raw text
                    // holds the {"resultCode":"2" prefix is still passed on to parsing.
                    strResponse = DecryptResponse(strResponse);
                }
                catch (Exception ex)
                {
                    if (strResponse.IndexOf("{\"resultCode\":\"2\"") < 0)
                    {
                        var errorResponse = CreateErrorResponse<ResultResponse<JObject>>("2", "登录超时，请重新登录。");
                        errorResponse.RequestString = HttpPost.BuildRequestString(dicParam);
                        errorResponse.ResponseString = strResponse;
                        errorResponse.RequestParams = requestJson;
                        errorResponse.ErrorFulMsg = "返回数据解密失败：" + Environment.NewLine + ex;
                        return errorResponse;
                    }
                   
                }
            }

            //反序列化
            try
            {
                // The payload is parsed into a JObject wrapper, so callers read fields by name
                // instead of through a typed class.
                var response = JsonConvert.DeserializeObject<ResultResponse<JObject>>(strResponse);
                response.RequestString = HttpPost.BuildRequestString(dicParam);
                response.ResponseString = strResponse;
                response.RequestParams = requestJson;
                response.ErrorFulMsg = response.ErrorMsg;
                return response;
            }
            catch (Exception ex)
            {
                // Parse failures map to code 901, with the failing text kept in ResponseString.
                var errorResponse = CreateErrorResponse<ResultResponse<JObject>>("901", "反序列化失败：" + Environment.NewLine + ex.Message);
                errorResponse.RequestString = HttpPost.BuildRequestString(dicParam);
                errorResponse.ResponseString = strResponse;
                errorResponse.RequestParams = requestJson;
                return errorResponse;
            }
        }
        #endregion

        /// <summary>
        /// 解压Gzip数据
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string DecompressString(string str)
        {
            // Throws FormatException when the reply is not Base64; the caller turns that into code
            // 901.
            var bytes = Convert.FromBase64String(str);
            var input = Decompress(bytes);
            // Bytes are decoded as UTF-8 whatever the server's HTTP headers say.
            return Encoding.GetEncoding("UTF-8").GetString(input);
        }


        /// <summary>
        /// 解压Gzip
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private byte[] Decompress(byte[] data)
        {
            var ms = new MemoryStream(data);
            // leaveOpen is true, so closing the gzip stream does not close ms, which is closed on
            // its own below.
            var gZipStream = new GZipStream(ms, CompressionMode.Decompress, true);
            var outBuffer = new MemoryStream();
            var block = new byte[4096];

            while (true)
            {
                // Reads in 4096-byte blocks until Read returns 0; data that is not valid gzip
                // throws here.
                var bytesRead = gZipStream.Read(block, 0, block.Length);
                if (bytesRead <= 0)
                    break;
                outBuffer.Write(block, 0, bytesRead);
            }
            gZipStream.Close();
            ms.Close();
            outBuffer.Position = 0;
            // The block variable is reused to hold the full output array that is returned.
            block = outBuffer.ToArray();
            outBuffer.Close();
            return block;
        }



        /// <summary>
        /// 根据错误代码和消息创建一个错误的响应结果对像
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="errorCode"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        private T CreateErrorResponse<T>(string errorCode, string errorMsg) where T : BaseResponse
        {
            // T has no new() constraint, so a response type without a public parameterless
            // constructor fails here at run time with an exception.
            var response = Activator.CreateInstance<T>();
            response.ErrorCode = errorCode;
            response.ErrorMsg = errorMsg;
            // ErrorFulMsg starts equal to ErrorMsg; callers may later overwrite it with fuller
            // exception text.
            response.ErrorFulMsg = errorMsg;
            return response;
        }

        #region private methods

        /// <summary>
        /// 签名算法
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="secret"></param>
        /// <returns></returns>
        private string SignRequest(IDictionary<string, string> parameters, string secret)
        {
            // 第一步：把字典按Key的字母顺序排序
            if (parameters != null && parameters.Count > 0)
            {
                // Removes any existing "sign" entry so that a signature is never hashed into
                // itself. This changes the caller's dictionary, not a copy.
                parameters.Remove("sign");
            }
            // Ordinal comparison sorts keys by character code, so upper-case letters come before
            // lower-case ones, and the server must sort the same way.
            var dicSorted = new SortedDictionary<string, string>(parameters, StringComparer.Ordinal);
            var enumerable = dicSorted.GetEnumerator();
            var sb = new StringBuilder();
            sb.Append(secret);
            while (enumerable.MoveNext())
            {
                var pair = enumerable.Current;
                var key = pair.Key;
                var value = pair.Value;
                // Entries with an empty key or value are left out entirely. For example, with
                // secret "s" and {a:"1", b:"", c:"3"}, the hashed text is "sa1c3s".
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    // Keys and values are joined with no separator, so the server must build
                    // exactly the same string to match.
                    sb.Append(key).Append(value);
                }
            }
            sb.Append(secret);

            // 第二步：把拼接后的字符串以UTF-8编码使用MD5算法对字符串进行摘要    
            byte[] data;
            using (var md5 = MD5.Create())
            {
                // The text is hashed as UTF-8, so non-ASCII values affect the signature byte by
                // byte.
                data = md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()));
            }
            var sign = new StringBuilder();
            for (var i = 0; i < data.Length; i++)
            {
                // Each of the 16 MD5 bytes becomes two upper-case hex digits, giving a
                // 32-character signature.
                sign.Append(data[i].ToString("X2"));
            }
            return sign.ToString();
        }


        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private string EncryptRequest(string source)
        {
            // Uses the session key from InitRequest; DoExecute checks that it is non-empty before
            // calling this.
            return DESCoderHelper.DESEncrypt(source, DESSecret);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        private string DecryptResponse(string source)
        {
            // Any exception thrown here is caught by the caller and handled as a possible session
            // timeout.
            return DESCoderHelper.DESDecrypt(source, DESSecret);
        }


        /// <summary>
        /// Post请求（Content-Type: application/x-www-form-urlencoded）
        /// </summary>
        /// <param name="url"></param>
        /// <param name="dicParam"></param>
        /// <param name="timeout"></param>
        /// <returns></returns>
        private string Post(string url, Dictionary<string, string> dicParam, int timeout = 30)
        {
            // With MethodInUrl, the URL is a format template whose {0} receives the API name. For
            // example, a URL ending in "/{0}" with function "user.get" ends in "/user.get".
            if (_urlStyle == PostUrlStyle.MethodInUrl)
            {
                url = string.Format(url, dicParam["function"]);
            }
            // The function name is also still sent as a form field, whatever the URL style.
            return HttpPost.Post(url, dicParam, timeout);
        }


        /// <summary>
        ///  Post请求（Content-Type: multipart/form-data;）
        /// </summary>
        /// <param name="url"></param>
        /// <param name="formItems"></param>
        /// <param name="timeOut"></param>
        /// <returns></returns>
        private string PostMultipart(string url, List<FormItemModel> formItems, int timeOut = 30)
        {
            if (_urlStyle == PostUrlStyle.MethodInUrl)
            {
                // Finds the "function" form item to fill the URL template; it is always present
                // because DoExecute adds it before building the form items.
                url = string.Format(url,formItems.Find(c=>c.Key=="function").Value);
            }
            // Sends the files and signed fields together as one multipart body.
            return HttpPost.PostMultipart(url, formItems, timeOut);
        }
        #endregion


        /// <summary>
        /// 初始化数据，必须执行
        /// </summary>
        /// <returns></returns>
        public BaseResponse InitRequest()
        {
            //获取RSA公钥
            var resultRsaPub = DoExecute(new RsaPubKeyRequest(), EncryptOption.None, false, null, 10);
            
            // The first init call needs no session or key, so it runs unencrypted with a 10-second
            // timeout and without the trace wrapper.
            if (resultRsaPub.IsError)
            {
                return new BaseResponse { ErrorCode = resultRsaPub.ErrorCode, ErrorMsg = resultRsaPub.ErrorMsg };
            }
            string rsaPublicKey;
            // Expects the server result to expose the key under "rsaPublicKey"; if it is missing,
            // the whole raw reply is included in the error.
            if (!resultRsaPub.Result.TryGetValue("rsaPublicKey", out rsaPublicKey))
            {
                return new BaseResponse { ErrorCode = "901", ErrorMsg = "初始化秘钥异常：" + resultRsaPub.ResponseString };
            }

            // The DES key is the secret's 8 bytes: each a printable ASCII character from a cryptographic generator.
            var secretBytes = new byte[8];
            using (var rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(secretBytes);
            }
            // Each random byte from 0 to 255 is reduced modulo 94 and offset from '!', giving
            // characters '!' through '~'. For example, byte 200 gives 200 % 94 = 12, and '!' + 12
            // is '-'.
            var secret = new string(Array.ConvertAll(secretBytes, b => (char)('!' + b % 94)));
            // Only the RSA-encrypted form of the new key travels over the network.
            var encSecret = RSACoderHelper.RSAEncrypt(secret, rsaPublicKey);

            //提交DES秘钥并获取会话Id
            var resultDesinit = DoExecute(new DesSecretRequest { Secret = encSecret }, EncryptOption.None, false, null, 10);

            if (resultDesinit.IsError)
            {
                return new BaseResponse { ErrorCode = resultDesinit.ErrorCode, ErrorMsg = resultDesinit.ErrorMsg };
            }
            string sid;
            // The session id comes from the second call's result under "sid"; a missing entry is
            // reported with the raw reply.
            if (!resultDesinit.Result.TryGetValue("sid", out sid))
            {
                return new BaseResponse { ErrorCode = "901", ErrorMsg = "初始化会话异常：" + resultDesinit.ResponseString };
            }

            // Key and session id are stored only after both steps succeed, so a failed init leaves
            // any earlier session untouched.
            _secret = secret;
            _sid = sid;
            return new BaseResponse();

        }
    }
}
