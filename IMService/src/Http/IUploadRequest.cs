/*
 * Extends IRequest for uploads with a file list marked JsonIgnore.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IMService.Model.Http
{
    public interface IUploadRequest<T> : IRequest<T> where T : BaseResponse
    {
        [JsonIgnore]
        List<FileItem> FileItems { get; set; }
    }
}
