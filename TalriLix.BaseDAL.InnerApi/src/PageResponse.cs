/*
 * Obsolete paging response whose Result list and Total use their default JSON names.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace TalriLix.BaseDAL.InnerApi
{
    [System.Obsolete]
    public class PageResponse<T> : BaseResponse
    {
        public List<T> Result
        {
            get;
            set;
        }

        public int Total
        {
            get;
            set;
        }
    }
}
