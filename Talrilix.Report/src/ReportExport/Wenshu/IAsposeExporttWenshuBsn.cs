/*
 * Contract for running one document export from a ReportTranslateParam4Wenshu and reporting the
 * outcome as a BaseResponse.
 */
using TalriLix.BaseDAL.InnerApi;
using Talrilix.Report.ReportExport.Wenshu.Common;

namespace Talrilix.Report.ReportExport.Wenshu
{
    public interface IAsposeExporttWenshuBsn
    {
        /// <summary>
        /// 导出文书word
        /// </summary>
        BaseResponse ExportWord(ReportTranslateParam4Wenshu paramInfo);
    }
}
