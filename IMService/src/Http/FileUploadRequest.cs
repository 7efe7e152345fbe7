/*
 * Upload request for the uploadFile API. fileName serializes as file, the file streams travel in
 * FileItems, and the result is a string dictionary.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IMService.Model.Http
{
    public class FileUploadRequest : IUploadRequest<ResultResponse<Dictionary<string, string>>>
    {
        /// <summary>
        /// 文件名
        /// </summary>
        [JsonProperty("file")]
        public string fileName;

        public string GetApiName()
        {
            return "uploadFile";
        }

        public List<FileItem> FileItems { get; set; }

        public void Validate()
        {
        }
    }
}
