using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

using Talrilix.braderio.Model.Common.Parameter;
using Talrilix.Braderio.Bilu.Bll;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.WenShuModule
{
    /// <summary>
    /// 重文书字段数据模型
    /// </summary>
    public class WSDataModel
    {
        /// <summary>
        /// 文书id
        /// </summary>
        [JsonProperty("id")]
        public string ID { get; set; }

        /// <summary>
        /// 文书数据项
        /// </summary>
        [JsonProperty("collectDataList")]
        public List<WSCollectionItemModel> CollectDataList { get; set; }

        /// <summary>
        /// 特殊文书数据项
        /// </summary>
        [JsonProperty("ryWpDataList")]
        public List<WSCollectionItemModel> RyWpDataList { get; set; }

    }
    /// <summary>
    /// Request for a case-type mapping of a document. The JSON key is "id" even though the property
    /// is WsId, so renaming the property does not change the wire format, but changing the
    /// attribute does.
    /// </summary>
    public class GetWSDeptRoleRequest:IRequest<ResultResponse<Dictionary<string, string>>>
     {
         /// <summary>
         /// 重文书id
         /// </summary>
         [JsonProperty("id")]
         public string WsId { get; set; }

         /// <summary>
         /// 接口名称
         /// </summary>
         /// <returns></returns>
         public string GetApiName()
         {
             // Server endpoint name; it must match the server exactly, so keep the spelling as
             // written.
             return "getWSAjlxByWsId";
         }

         /// <summary>
         /// Performs no checks, so an empty WsId is sent to the server as is.
         /// </summary>
         public void Validate()
         {
         }
     }
}
