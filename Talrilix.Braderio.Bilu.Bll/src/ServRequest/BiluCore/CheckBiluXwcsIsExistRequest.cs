/*
 * Checks whether a record already exists for a person in a case, given the case id, the person's
 * ID number, person id, name and a record count, all sent as strings. The reply, CheckResult,
 * gives isExist and a blNum string.
 */
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCore
{
    public class CheckBiluXwcsIsExistRequest : IRequest<ResultResponse<CheckResult>>
    {
        /// <summary>
        /// 案件Id
        /// </summary>
        [JsonProperty("ajid")]
        public string Ajid { get; set; }

        /// <summary>
        /// 证件号
        /// </summary>
        [JsonProperty("zjhm")]
        public string Zjhm { get; set; }

        /// <summary>
        /// 人员ID
        /// </summary>
        [JsonProperty("ryid")]
        public string Ryid { get; set; }

        /// <summary>
        /// 姓名
        /// </summary>
        [JsonProperty("xm")]
        public string Xm { get; set; }

        /// <summary>
        /// 笔录次数
        /// </summary>
        [JsonProperty("blcs")]
        public string Blcs { get; set; }


        public string GetApiName()
        {
            return "checkAjbl";
        }

        public void Validate()
        {
        }
    }
    public class CheckResult
    {
        [JsonProperty("blNum")]
        public string blNum { get; set; }

        /// <summary>
        /// A reply that omits isExist deserializes to false, the bool default, which reads the same
        /// as a confirmed absence.
        /// </summary>
        [JsonProperty("isExist")]
        public bool isExist { get; set; }
    }

     
}
