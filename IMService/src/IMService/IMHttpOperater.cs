/*
 * Sends IM requests as JSON POSTs and turns each reply or failure into a typed response object.
 * InitHttp stores the base address and logs in through Execute to get a token, which later Execute
 * calls attach as a header, so it must run before other requests. Failures inside Execute are
 * caught and become a response of type T with an error code chosen by exception type. Every result
 * carries the URL, the request body, the raw reply and the elapsed time.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using IMService.Model.Http;
using Newtonsoft.Json;

namespace IMService
{
    /// <summary>
    /// IM的HTTP接口：POST {url}/{GetApiName()}，请求体为请求对象的JSON，请求头token为getToken取得的令牌；
    /// 返回 {"resultCode","resultMsg","results"}。
    /// </summary>
    public static class IMHttpOperater
    {
        /// <summary>
        /// State shared by every call: InitHttp sets both fields and Execute reads them.
        /// </summary>
        private static string baseUrl;
        private static string token;

        /// <summary>
        /// 设置接口地址并以用户名密码取得令牌
        /// </summary>
        public static void InitHttp(string url, string userName, string password)
        {
            baseUrl = url.TrimEnd('/');
            // Cleared before logging in so the login request goes out without an earlier token; if
            // login fails it stays null and later calls send no token header.
            token = null;
            ResultResponse<Dictionary<string, string>> ret = Execute(new LoginRequest { name = userName, password = password }, 30);
            // The token is taken only from a non-error result whose dictionary has a "token" key;
            // login itself uses a 30-second timeout.
            if (!ret.IsError && ret.Result != null && ret.Result.ContainsKey("token"))
            {
                token = ret.Result["token"];
            }
        }

        /// <summary>
        /// 执行请求
        /// </summary>
        /// <param name="request">请求</param>
        /// <param name="timeOut">超时（秒）</param>
        public static T Execute<T>(IRequest<T> request, int timeOut) where T : BaseResponse, new()
        {
            // Times the whole call, including serialization and any failure, for TimeConsume in
            // milliseconds.
            Stopwatch watch = Stopwatch.StartNew();
            string url = baseUrl + "/" + request.GetApiName();
            string body = null;
            string text = null;
            T response;
            try
            {
                // Validation runs first inside the try, so a request that fails it is never sent;
                // the exception's type decides which catch below sets the error code.
                request.Validate();
                body = JsonConvert.SerializeObject(request);
                HttpWebRequest web = (HttpWebRequest)WebRequest.Create(url);
                web.Method = "POST";
                web.ContentType = "application/json;charset=utf-8";
                // HttpWebRequest.Timeout is in milliseconds, so timeOut 30 gives 30000.
                web.Timeout = timeOut * 1000;
                if (token != null)
                {
                    web.Headers["token"] = token;
                }
                byte[] data = Encoding.UTF8.GetBytes(body);
                using (Stream stream = web.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                using (WebResponse web2 = web.GetResponse())
                using (StreamReader reader = new StreamReader(web2.GetResponseStream(), Encoding.UTF8))
                {
                    text = reader.ReadToEnd();
                }
                // DeserializeObject returns null for an empty body or a literal null, so that case
                // is raised as a JsonException and reported like malformed JSON.
                response = JsonConvert.DeserializeObject<T>(text) ?? throw new JsonException("返回为空");
            }
            catch (WebException e)
            {
                // No Response means no HTTP reply arrived, for example a refused connection or a
                // timeout, giving RequestError; with a Response, such as an error status, it is
                // WebError.
                response = new T { ErrorCode = e.Response == null ? ResponseCode.RequestError : ResponseCode.WebError, ErrorMsg = e.Message };
            }
            catch (JsonException e)
            {
                // JSON errors while serializing the request body also land here as
                // ResponseDataError.
                response = new T { ErrorCode = ResponseCode.ResponseDataError, ErrorMsg = e.Message };
            }
            catch (Exception e)
            {
                response = new T { ErrorCode = ResponseCode.RequestParamError, ErrorMsg = e.Message };
            }
            // Filled on every path: body stays null when validation failed first, and text stays
            // null when no reply was read.
            response.RequestString = url;
            response.RequestParams = body;
            response.ResponseString = text;
            response.TimeConsume = watch.ElapsedMilliseconds;
            return response;
        }
    }
}
