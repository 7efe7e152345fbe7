/*
 * Looks up a person by ID number, optionally within a case given as ajId, and reads the single
 * T_Core_RY row from the reply key RyInfo. GetRyCore4ReuseRequest has no members and does not
 * implement IRequest.
 */
using TalriLix.BaseDAL.InnerApi;
using Talrilix.braderio.Model.Common.Core;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCore
{
    /// <summary>
    /// 按身份证号查询人员信息
    /// </summary>
    class GetRyCore4ReuseRequest
    {
    }

    /// <summary>
    /// 按身份证号查询人员信息接口
    /// </summary>
    public class GetRyCoreByZjhmRequest:IRequest<ResultResponse<ResponseRyInfoData>>
    {
        /// <summary>
        /// 案件id：按ajid查询
        /// </summary>
        [JsonProperty("ajId")]
        public string AjId { get; set; }

        /// <summary>
        /// 证件号
        /// </summary>
        [JsonProperty("zjhm")]
        public string Zjhm { get; set; }

        public string GetApiName()
        {
            return "getRyCoreByZjhm";
        }

        /// <summary>
        /// Neither AjId nor Zjhm is required by this check.
        /// </summary>
        public void Validate() { }
    }

    public class ResponseRyInfoData
    {
        /// <summary>
        /// 人员信息
        /// </summary>
        [JsonProperty("RyInfo")]
        public T_Core_RY RyInfo { get; set; }
    }
}
