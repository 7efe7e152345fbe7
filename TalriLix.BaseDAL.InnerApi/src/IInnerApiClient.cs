/*
 * Contract for a client that sends inner-API calls in two forms: typed IRequest<T> objects
 * answered by a BaseResponse subclass, or plain dictionaries answered by a
 * ResultResponse<JObject>. Each form has overloads adding an EncryptOption, a compress flag, an
 * optional list that gathers ActionLogInfo entries, and a timeout defaulting to 30. The client
 * exposes its session id, DES secret and URL read-only, while the proxy mode and WebProxy can be
 * set.
 */
using Newtonsoft.Json.Linq;
using TalriLix.BaseUtils;
using System.Collections.Generic;
using System.Net;

namespace TalriLix.BaseDAL.InnerApi
{
    public interface IInnerApiClient
    {
        string SessionId { get; }

        string DESSecret { get; }

        string Url { get; }

        HttpProxyType ProxyType { get; set; }

        WebProxy Proxy { get; set; }

        T Execute<T>(IRequest<T> request, int timeout = 30) where T : BaseResponse;

        T Execute<T>(IRequest<T> request, IList<ActionLogInfo> logs = null, int timeout = 30) where T : BaseResponse;

        T Execute<T>(IRequest<T> request, EncryptOption encrypt, int timeout = 30) where T : BaseResponse;

        T Execute<T>(IRequest<T> request, EncryptOption encrypt, IList<ActionLogInfo> logs = null, int timeout = 30) where T : BaseResponse;

        /// <summary>
        /// The fullest typed overload, taking every option that the shorter typed overloads take
        /// only in part.
        /// </summary>
        T Execute<T>(IRequest<T> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs = null, int timeout = 30) where T : BaseResponse;

        BaseResponse InitRequest();

        ResultResponse<JObject> Execute(Dictionary<string, object> request, int timeout = 30);

        ResultResponse<JObject> Execute(Dictionary<string, object> request, EncryptOption encrypt, int timeout = 30);

        ResultResponse<JObject> Execute(Dictionary<string, object> request, IList<ActionLogInfo> logs, int timeout = 30);

        ResultResponse<JObject> Execute(Dictionary<string, object> request, EncryptOption encrypt, IList<ActionLogInfo> logs = null, int timeout = 30);

        ResultResponse<JObject> Execute(Dictionary<string, object> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs = null, int timeout = 30);
    }
}
