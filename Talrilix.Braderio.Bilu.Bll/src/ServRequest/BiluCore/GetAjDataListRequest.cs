/*
 * Queries cases either by id or by case number, name and charge, optionally within an incident
 * time window, and returns the matches as T_Core_AJ rows.
 */
using Talrilix.braderio.Model.Common.Core;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCore
{
    /// <summary>
    /// 获取案件数据请求
    /// </summary>
    public class GetAjDataListRequest : IRequest<ResultResponse<ResponseAjDataList>>
    {
        /// <summary>
        /// 案件Id，和ajbh+ajmc+ajzl三组必填其一
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }

        /// <summary>
        /// 案件编号，必填或为空
        /// </summary>
        [JsonProperty("ajbh")]
        public string Ajbh { get; set; }

        /// <summary>
        /// 发案时间(开始时间)
        /// </summary>
        [JsonProperty("afsjBegin")]
        public string AfsjBegin { get; set; }

        /// <summary>
        /// 发案时间(结束时间)
        /// </summary>
        [JsonProperty("afsjEnd")]
        public string AfsjEnd { get; set; }

        /// <summary>
        /// 案件名称，必填或为空
        /// </summary>
        [JsonProperty("ajmc")]
        public string Ajmc { get; set; }

        /// <summary>
        /// 案件罪名，必填或为空
        /// </summary>
        [JsonProperty("ajzl")]
        public string Ajzl { get; set; }


        public string GetApiName()
        {
            return "queryAjData";
        }

        /// <summary>
        /// The rule that id or the number, name and charge group must be given is not enforced
        /// here; every combination, including all fields null, is accepted.
        /// </summary>
        public void Validate()
        {
        }
    }

    /// <summary>
    /// The list is read from the JSON key AjInfoList even though the property is named
    /// BiluDataList, so renaming the property is harmless but changing the key breaks the mapping.
    /// </summary>
    public class ResponseAjDataList
    {
       /// <summary>
       /// 案件列表
       /// </summary>
        [JsonProperty("AjInfoList")]
        public List<T_Core_AJ> BiluDataList { get; set; }
    }
}
