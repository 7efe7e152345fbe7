/*
 * Looks up users by user id or by unit id, sending both keys plus an md5 field, and returns the
 * result as a string dictionary.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.Common
{
    public class GetUserByUserIdOrUnitIdRequest : IRequest<ResultResponse<Dictionary<string, string>>>
    {
        /// <summary>
        /// 单位组织机构编号
        /// </summary>
        [JsonProperty("unitId")]
        public string unitId { get; set; }

        /// <summary>
        /// 用户编号
        /// </summary>
        [JsonProperty("userId")]
        public string userId { get; set; }

        /// <summary>
        /// 安全码
        /// </summary>
        [JsonProperty("md5")]
        public string md5 { get; set; }

        public string GetApiName()
        {
            return "getUserByUserIdOrUnitId";
        }

        /// <summary>
        /// There is no check that at least one of unitId and userId is set, and md5 is sent exactly
        /// as supplied.
        /// </summary>
        public void Validate()
        {
        }
    }
}
