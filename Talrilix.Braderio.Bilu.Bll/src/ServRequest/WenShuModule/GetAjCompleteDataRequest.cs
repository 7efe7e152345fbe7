/*
 * Defines a paged request to the getAJAllDataById service, filtered by id, ajbh and ajmc, and the
 * shape of its reply. The reply holds a list of entries plus a totalSize count, and each entry
 * groups lists of T_Core_AJ, T_Core_RY and T_Core_WP records under the JSON keys ajInfo,
 * ryInfoList and wpInfoList.
 */
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using Talrilix.braderio.Model.Common.Core;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.WenShuModule
{
    public class GetAjCompleteDataRequest : IRequest<ResultResponse<AjCompleteDataListModel>>
    {
        [JsonProperty("id")]
        public string AjId { get; set; }

        [JsonProperty("ajbh")]
        public string Ajbh { get; set; }

        [JsonProperty("ajmc")]
        public string Ajmc { get; set; }

        /// <summary>
        /// CurPage and PageSize are strings, so numeric page values have to be converted to text
        /// before they are set.
        /// </summary>
        [JsonProperty("curPage")]
        public string CurPage { get; set; }

        [JsonProperty("pageSize")]
        public string PageSize { get; set; }

        public string GetApiName()
        {
            return "getAJAllDataById";
        }

        public void Validate()
        {

        }
    }

    public class AjCompleteDataListModel
    {
        [JsonProperty("ajDataList")]
        public List<AjCompleteDataModel> AJ { get; set; }

        [JsonProperty("totalSize")]
        public int totalSize { get; set; }
    }

    public class AjCompleteDataModel
    {
        [JsonProperty("ajInfo")]
        public List<T_Core_AJ> AJ { get; set; }

        [JsonProperty("ryInfoList")]
        public List<T_Core_RY> RY { get; set; }

        [JsonProperty("wpInfoList")]
        public List<T_Core_WP> WP { get; set; }  
    }


}
