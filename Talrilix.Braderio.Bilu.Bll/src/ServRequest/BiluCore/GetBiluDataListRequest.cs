using Talrilix.braderio.Model.Bilu.DbTable;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCore
{
    /// <summary>
    /// 按条件查询笔录请求
    /// </summary>
    public class GetBiluDataListRequest : IRequest<ResultResponse<BiluDataListQueryResponse>>
    {
        #region 请求参数
        /// <summary>
        /// 笔录id
        /// </summary>
        [JsonProperty("biluId")]
        public string BiluId { get; set; }

        /// <summary>
        /// 系统id
        /// </summary>
        [JsonProperty("xtId")]
        public string XtId { get; set; }

        /// <summary>
        /// 案件id
        /// </summary>
        [JsonProperty("ajid")]
        public string Ajid { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        [JsonProperty("kssjStart")]
        public string KssjStart { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        [JsonProperty("kssjEnd")]
        public string KssjEnd { get; set; }

        /// <summary>
        /// 案件名称
        /// </summary>
        [JsonProperty("ajmc")]
        public string Ajmc { get; set; }

        /// <summary>
        /// 人员姓名
        /// </summary>
        [JsonProperty("whdxxm")]
        public string Whdxxm { get; set; }

        /// <summary>
        /// 询问对象类型 10:犯罪嫌疑人 20:受害人；30:证人/知情人
        /// </summary>
        [JsonProperty("rylx")]
        public string Rylx { get; set; } = "10";

        /// <summary>
        /// 笔录类型
        /// </summary>
        [JsonProperty("bllxBh")]
        public string BllxBh { get; set; }

        /// <summary>
        /// 当前页码数
        /// </summary>
        [JsonProperty("curPage")]
        public string curPage { get; set; }

        /// <summary>
        /// 每页数量
        /// </summary>
        [JsonProperty("pageSize")]
        public string pageSize { get; set; }

        /// <summary>
        /// 删除标识：为空:查询全部；2:查询正常的数据；3：查询已删除的数据
        /// </summary>
        [JsonProperty("scbz")]
        public string scbz { get; set; }

        /// <summary>
        /// 案件编号-模糊查询用
        /// </summary>
        [JsonProperty("ajbh")]
        public string ajbh { get; set; }

        /// <summary>
        /// 证件号码-模糊查询用
        /// </summary>
        [JsonProperty("zjhm")]
        public string zjhm { get; set; }

        /// <summary>
        /// 讯问对象笔录编号
        /// </summary>
        [JsonProperty("zybl")]
        public string zybl { get; set; }


        /// <summary>
        /// Endpoint name. Rylx defaults to "10", so a query that leaves it unset is still filtered
        /// to that type.
        /// </summary>
        public string GetApiName()
        {
            return "getBiluDataList";
        }

        /// <summary>
        /// scbz accepts empty for all records, "2" for normal records, or "3" for deleted ones.
        /// None of these values are checked here.
        /// </summary>
        public void Validate()
        {
        }
        #endregion


    }

    /// <summary>
    /// TotalSize counts all matches, while BiluDataList holds one page of them.
    /// </summary>
    public class BiluDataListQueryResponse
    {
        /// <summary>
        /// 总数
        /// </summary>
        [JsonProperty("totalSize")]
        public int TotalSize { get; set; }

        /// <summary>
        /// 笔录数据列表
        /// </summary>
        [JsonProperty("biluDataList")]
        public List<T_BL_BL> BiluDataList { get; set; }
    }
}
