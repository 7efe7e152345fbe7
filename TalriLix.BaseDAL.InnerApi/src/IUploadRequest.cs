/*
 * Request carrying files; JsonIgnore keeps FileItems out of the serialized JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TalriLix.BaseDAL.InnerApi
{
    public interface IUploadRequest<T> : IRequest<T> where T : BaseResponse
    {
        [JsonIgnore]
        List<FileItem> FileItems { get; set; }
    }
}
