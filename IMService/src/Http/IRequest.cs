/*
 * Each HTTP request names its API, validates itself, and fixes its response type T.
 */
using IMService.Model.Http;
using Newtonsoft.Json;

namespace IMService.Model.Http
{
    public interface IRequest<T> where T : BaseResponse
    {
        string GetApiName();

        void Validate();
    }

}
