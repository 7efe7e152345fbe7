using Talrilix.braderio.Model.Bilu.Enum;
using Talrilix.Report.ReportExport.Bilu.Common;


namespace Talrilix.Report.ReportExport.Bilu.Frx
{
    /// <summary>
    /// 数据转换参数
    /// </summary>
    public class ReportTranslateParam
    {
        /// <summary>
        /// 笔录原始数据，用于数据转换为报表所用数据
        /// </summary>
        public BiluFrxDataCache FrxDataSource{ get; set; }

        /// <summary>
        /// 笔录类型
        /// </summary>
        public BiluTypeEnum BiluType { get; set; }
      
        /// <summary>
        /// 打印配置
        /// </summary>
        public BiluPrintConfig PrintConfig { get; set; }

        /// <summary>
        /// 笔录正文
        /// </summary>
        public string BlContent { get; set; }

      

        /// <summary>
        /// A public field, not a property. It controls whether wrapped question and answer lines
        /// are indented.
        /// </summary>
        public bool IsSuojin;

    }
}
