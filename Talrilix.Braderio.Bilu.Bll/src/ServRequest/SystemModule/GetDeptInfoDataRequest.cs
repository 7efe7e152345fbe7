/*
 * Requests the unit information of the logged-in user with no parameters, reading it from the key
 * deptInfo into a DeptInfo object.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

using Talrilix.braderio.Model.Bilu.DbTable;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.SystemModule
{
    public class GetDeptInfoDataRequest : IRequest<ResultResponse<DeptInfoResponse>>
    {
        public string GetApiName()
        {
            return "getDeptInfo";
        }

        public void Validate() { }
    }

    public class DeptInfoResponse
    {
        /// <summary>
        /// 当前登录用户的单位信息
        /// </summary>
        [JsonProperty("deptInfo")]
        public DeptInfo DeptInfo { get; set; }
    }
}
