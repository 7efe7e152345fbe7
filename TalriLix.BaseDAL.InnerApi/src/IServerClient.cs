/*
 * Contract for a server-side client with the same two call forms as IInnerApiClient: typed
 * IRequest<T> calls returning a BaseResponse subclass, and dictionary calls returning
 * ResultResponse<JObject>. Overloads add encryption, compression, a log list and a timeout
 * defaulting to 30. It exposes only the session id and DES secret, with no URL, proxy or
 * InitRequest.
 */
using Newtonsoft.Json.Linq;
using TalriLix.BaseUtils;
using System.Collections.Generic;

namespace TalriLix.BaseDAL.InnerApi
{
    public interface IServerClient
    {
        string SessionId { get; }

        string DESSecret { get; }

        T Execute<T>(IRequest<T> request, int timeout = 30) where T : BaseResponse;

        T Execute<T>(IRequest<T> request, EncryptOption encrypt, int timeout = 30) where T : BaseResponse;

        /// <summary>
        /// Here logs has no default, so a call with only a request and timeout binds to the first
        /// overload.
        /// </summary>
        T Execute<T>(IRequest<T> request, IList<ActionLogInfo> logs, int timeout = 30) where T : BaseResponse;

        T Execute<T>(IRequest<T> request, EncryptOption encrypt, IList<ActionLogInfo> logs, int timeout = 30) where T : BaseResponse;

        T Execute<T>(IRequest<T> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs = null, int timeout = 30) where T : BaseResponse;

        ResultResponse<JObject> Execute(Dictionary<string, object> request, int timeout = 30);

        ResultResponse<JObject> Execute(Dictionary<string, object> request, EncryptOption encrypt, int timeout = 30);

        ResultResponse<JObject> Execute(Dictionary<string, object> request, IList<ActionLogInfo> logs, int timeout = 30);

        ResultResponse<JObject> Execute(Dictionary<string, object> request, EncryptOption encrypt, IList<ActionLogInfo> logs = null, int timeout = 30);

        ResultResponse<JObject> Execute(Dictionary<string, object> request, EncryptOption encrypt, bool compress, IList<ActionLogInfo> logs = null, int timeout = 30);
    }
}
