/*
 * Loads a record's full data set by id, sent as biluId, into ServerNetBiluDataCache, the same type
 * SavaBiluDataCacheRequest carries when saving.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCore
{
    /// <summary>
    /// 按笔录Id查询笔录数据集请求
    /// </summary>
    public class GetBiluDataByIdRequest:IRequest<ResultResponse<ServerNetBiluDataCache>>
    {
        /// <summary>
        /// 笔录Id（和案件Id、人员Id必填其一、笔录编号必填其二）
        /// </summary>
        [JsonProperty("biluId")]
        public string Id { get; set; }

        public string GetApiName()
        {
            return "getBiluDataById";
        }

        /// <summary>
        /// Id is not checked.
        /// </summary>
        public void Validate() { }
    }
}
