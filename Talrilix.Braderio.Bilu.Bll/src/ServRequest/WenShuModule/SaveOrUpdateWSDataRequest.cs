/*
 * Builds the payload sent to the saveWSData service, which replies with a string-to-string
 * dictionary. It carries the document id, wslx, the owning ajid and ajlx, plus two lists of the
 * same WSCollectionItemModel type, collectDataList and ryWpDataList.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using Newtonsoft.Json;
using Talrilix.braderio.Model.Common.Parameter;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.wenshuModule
{
    /// <summary>
    /// 保存或更新文书数据请求类
    /// </summary>
    public class SaveOrUpdateWSDataRequest : IRequest<ResultResponse<Dictionary<string, string>>>
    {
        /// <summary>
        /// Id is sent under the key id for both a save and an update, since one service name,
        /// saveWSData, covers both.
        /// </summary>
        [JsonProperty("id")]
        public string Id { get; set; }//文书ID

        [JsonProperty("wslx")]
        public string Wslx { get; set; } 

        [JsonProperty("ajid")]
        public string AjId { get; set; }

        [JsonProperty("ajlx")]
        public string Ajlx { get; set; }

        [JsonProperty("collectDataList")]
        public List<WSCollectionItemModel> CollectDataList { get; set; }

        [JsonProperty("ryWpDataList")]
        public List<WSCollectionItemModel> RyWpDataList { get; set; }

        /// <summary>
        /// 获取访问服务名称
        /// </summary>
        /// <returns></returns>
        public string GetApiName()
        {
            return "saveWSData";
        }

        public void Validate()
        {
           
        }
    }
}
