/*
 * Fetches an organization unit, and with isNext set to "1" its next level down, reading the reply
 * as a DataSet.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;
using System.Data;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.Common
{
    public class GetNextOrgRequest : IRequest<ResultResponse<DataSet>>
    {
          /// <summary>
          /// 上级组织机构编号
          /// </summary>
        [JsonProperty("unitId")]
        public string unitId { get; set; }

        /// <summary>
        /// 是否获取向下一级的组织机构树0 : 只获取该编号组织机构信息 1:向下一级获取信息
        /// </summary>
        [JsonProperty("isNext")]
        public string isNext { get; set; }

        public string GetApiName()
        {
            return "getNextOrg";
        }

        /// <summary>
        /// isNext is free text; values other than "0" and "1" pass.
        /// </summary>
        public void Validate()
        {
        }
    }
}
