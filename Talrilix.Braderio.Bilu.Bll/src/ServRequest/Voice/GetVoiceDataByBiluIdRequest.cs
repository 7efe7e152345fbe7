/*
 * Pages through the voice data saved for one record, sending the record id as blid and the paging
 * values as strings, and reads totalSize with a page of T_YY_Data rows back.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;
using Talrilix.Model.Voice;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.Voice
{
    public class GetVoiceDataByBiluIdRequest:IRequest<ResultResponse<VoiceDataListResponse>>
    {
        /// <summary>
        /// 笔录ID，必填
        /// </summary>
        [JsonProperty("blid")]
        public string BlId { get; set; }

        /// <summary>
        ///当前页码数
        /// </summary>
        [JsonProperty("curPage")]
        public string CurPage { get; set; }

        /// <summary>
        /// 每页数量
        /// </summary>
        [JsonProperty("pageSize")]
        public string PageSize { get; set; }

        public string GetApiName()
        {
            return "getVoiceDataByBiluId";
        }

        /// <summary>
        /// BlId is marked required but not checked here, and CurPage and PageSize are strings, so
        /// any text, including null, is sent.
        /// </summary>
        public void Validate()
        {

        }
    }

    public class VoiceDataListResponse
    {
        /// <summary>
        /// 总数
        /// </summary>
        [JsonProperty("totalSize")]
        public int TotalSize { get; set; }

        /// <summary>
        /// 语音数据列表
        /// </summary>
        [JsonProperty("voiceDataList")]
        public List<T_YY_Data> VoiceDataList { get; set; }

    }
}
