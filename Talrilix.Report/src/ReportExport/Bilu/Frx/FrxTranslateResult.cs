/*
 * Holds the translation output: the template file name and path, the left margin in millimetres,
 * and the data cache the report is filled from.
 */
namespace Talrilix.Report.ReportExport.Bilu.Frx
{
    using Common;

    /// <summary>
    /// TranslateCommon fills FrxPath, LeftMarginReport and the cache; each TranslateDef fills
    /// FrxModelName.
    /// </summary>
    public class FrxTranslateResult
    {
        /// <summary>
        /// frx模板名称
        /// </summary>
        public string FrxModelName { get; set; }
        /// <summary>
        /// 模板完整路径
        /// </summary>
        public string FrxPath { get; set; }
        /// <summary>
        /// 报表左边距统一mm
        /// </summary>
        public float LeftMarginReport { get; set; } = 25;

        /// <summary>
        /// 基于接收的笔录原始数据，用于数据转换为frx报表所用数据，因为数据转换过程中，表格按frx模板的表格一行一行的填入的，不可更改为笔录数据的原始格式
        /// </summary>
        public BiluFrxDataCache FrxDataCacheCopyFromBiluData{ get; set; }
    }
}
