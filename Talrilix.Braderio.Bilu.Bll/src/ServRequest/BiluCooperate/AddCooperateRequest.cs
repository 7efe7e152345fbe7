/*
 * Carries the data for creating or updating an inquiry collaboration: its name, the case it
 * belongs to, the director and the participant list, each serialized under its JsonProperty name.
 * One request serves both insert and update, with the id property choosing between them, and the
 * reply is read as a string dictionary.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

using Talrilix.Model.BiluCooperate;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
    /// <summary>
    /// 添加询问协同的请求
    /// </summary>
    public class AddCooperateRequest : IRequest<ResultResponse<Dictionary<string,string>>>
    {
        /// <summary>
        /// 要修改的数据id，新增数据传空
        /// </summary>
        [JsonProperty("id")]
        public string id { get; set; }
        /// <summary>
        /// 询问协同名称
        /// </summary>
        [JsonProperty("cooperateName")]
        public string cooperateName { get; set; }

        /// <summary>
        /// 案件id
        /// </summary>
        [JsonProperty("caseId")]
        public string caseId { get; set; }

        /// <summary>
        /// 案件名称
        /// </summary>
        [JsonProperty("caseName")]
        public string caseName { get; set; }

        /// <summary>
        /// 案件编号
        /// </summary>
        [JsonProperty("caseNumber")]
        public string caseNumber { get; set; }

        /// <summary>
        /// 发起人
        /// </summary>
        [JsonProperty("director")]
        public CooperatePersonInfo director { get; set; }

        /// <summary>
        /// 参与人
        /// </summary>
        [JsonProperty("participants")]
        public List<CooperatePersonInfo> participants { get; set; }

        public string GetApiName()
        {
            return "saveOrUpdateBlxt";
        }

        /// <summary>
        /// Accepts every combination of values, including a null id, null names or null
        /// participants, so no field is required by this class.
        /// </summary>
        public void Validate()
        {
        }
    }
}
