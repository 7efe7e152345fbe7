/*
 * Removes shared files from an inquiry collaboration by id, sending the ids array under the key
 * ids and reading a string dictionary back.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

using Talrilix.Model.BiluCooperate;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    /// <summary>
    /// 删除询问协同文件的请求
    /// </summary>
    public class DeleteCooperateFilesRequest : IRequest<ResultResponse<Dictionary<string,string>>>
    {
        /// <summary>
        /// 要删除的文件id
        /// </summary>
        [JsonProperty("ids")]
        public string[] ids { get; set; }

        public string GetApiName()
        {
            return "removeXtShareFile";
        }

        /// <summary>
        /// A null or empty ids array passes unchecked.
        /// </summary>
        public void Validate()
        {
        }
    }
}
