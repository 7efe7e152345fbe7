/*
 * Paging response whose payload sits under the JSON field "results", an object that PagerInfo<T>
 * models with "resultList" and "totalSize".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TalriLix.BaseDAL.InnerApi
{
    public class PagerResponse<T> : BaseResponse
    {
        [JsonProperty("results")]
        public PagerInfo<T> Result
        {
            get;
            set;
        }
    }

    public class PagerInfo<T>
    {
        [JsonProperty("resultList")]
        public List<T> DataList
        {
            get;
            set;
        }

        /// <summary>
        /// Read as sent, not computed from the DataList length.
        /// </summary>
        [JsonProperty("totalSize")]
        public int TotalSize
        {
            get;
            set;
        }
    }
}
