/*
 * Stores a record's history by record id, with the history passed as one Content string. Because
 * Content is a string, the structured list of typed entries described on it is serialized as an
 * escaped JSON string inside the request, not as a nested object, so callers build that text
 * themselves.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCore
{
    /// <summary>
    /// 保存笔录历史数据请求
    /// </summary>
    public class SaveBiluHistoryRequest:IRequest<BaseResponse>
    {
        /// <summary>
        /// 笔录id，必填
        /// </summary>
        [JsonProperty("blId")]
        public string BlId { get; set; }

        /// <summary>
        /// 参数，必填
        /// <-笔录历史内容
        ///   "dataList":[<-历史内容集合
        ///                      {
        ///                        "neirongType":"names", <-名字
        ///                        "neirongData":"...;" <-名字列表
        ///                      },
        ///                     {
        ///                        "neirongType":"textareanormal", <-文本框
        ///                        "neirongData":"如有浓烈之气我闻不出问改？",
        ///                     },
        ///                     {
        ///                        "neirongType":"normal", <-输入框
        ///                        "neirongData":"测试ABC ABC_123B_1344,",
        ///                     },
        ///                      {
        ///                        "neirongType":"DATE",   <-时间日期
        ///                        "neirongData":"2017-11-01 11:16:13",
        ///                     }
        ///    ]
        ///  }
        /// </summary>
        [JsonProperty("content")]
        public string Content { get; set; }

        public string GetApiName()
        {
            return "saveBiluHistory";
        }

        /// <summary>
        /// Neither BlId nor Content is checked, so malformed history text is passed as is.
        /// </summary>
        public void Validate() { }
    }
}
