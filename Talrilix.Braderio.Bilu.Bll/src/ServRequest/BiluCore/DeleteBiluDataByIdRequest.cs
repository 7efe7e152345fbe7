/*
 * Deletes all stored data of one record by its id; the reply is a bare BaseResponse with no result
 * payload.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCore
{
    /// <summary>
    /// 删除全部笔录信息请求
    /// </summary>
    public class DeleteBiluDataByIdRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 笔录Id，必填
        /// </summary>
        [JsonProperty("biluId")]
        public string BiluId { get; set; }

        public string GetApiName()
        {
            return "deleteBiluDataById";
        }

        /// <summary>
        /// BiluId is not checked.
        /// </summary>
        public void Validate() { }
    }
}
