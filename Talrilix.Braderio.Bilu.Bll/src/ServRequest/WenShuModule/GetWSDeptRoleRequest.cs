/*
 * Sends a document id under the key id and reads a string dictionary back; the API name
 * getWSAjlxByWsId differs from the class name.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.WenShuModule
{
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
             return "getWSAjlxByWsId";
         }

         /// <summary>
         /// WsId is not checked.
         /// </summary>
         public void Validate()
         {
         }
     }
}
