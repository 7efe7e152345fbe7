using FastReport;

namespace Talrilix.Report.ReportExport.Bilu.Frx
{
    /// <summary>
    /// 报表数据转换，与业务报表生成相关
    /// </summary>
    public interface IFrxDataTranslate
    {
        /// <summary>
        /// 报表数据转换
        /// </summary>
        /// <param name="paramInfo"></param>
        /// <returns></returns>
        FrxTranslateResult Translate(ReportTranslateParam paramInfo);

        /// <summary>
        /// 注册报表报表数据源
        /// </summary>
        /// <param name="report">Frx</param>
        /// <param name="cache">数据源</param>
        void RegiestDataCache(FastReport.Report report, BiluFrxDataCache cache);
    }
}
