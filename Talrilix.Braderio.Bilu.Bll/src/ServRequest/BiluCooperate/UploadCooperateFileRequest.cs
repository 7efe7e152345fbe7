/*
 * Upload request for saveXtShareFile that carries an xtId, a list of FileItem entries and a
 * settable UploadProgressEvent, and reads back a string-to-string dictionary.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    public class UploadCooperateFileRequest : IUploadRequest<ResultResponse<Dictionary<string, string>>>
    {
        [JsonProperty("xtId")]
        public string xtId { get; set; }

        public List<FileItem> FileItems { get; set; }

        public UploadProgressEvent ProgressEvent
        {
            get;
            set;
        }


        public string GetApiName()
        {
            return "saveXtShareFile";
        }

        public void Validate()
        {
        }
    }
}
