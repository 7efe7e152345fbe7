/*
 * Download request for the downloadFile API, sending fileId and expecting a string dictionary.
 * Validate checks nothing.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IMService.Model.Http
{
    public class FileDownloadRequest : IRequest<ResultResponse<Dictionary<string, string>>>
    {
        /// <summary>
        /// 文件ID
        /// </summary>
        [JsonProperty("fileId")]
        public string fileId;

        public string GetApiName()
        {
            return "downloadFile";
        }

        public void Validate()
        {
        }
    }
}
