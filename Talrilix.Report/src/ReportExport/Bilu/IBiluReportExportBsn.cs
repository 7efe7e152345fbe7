/*
 * Declares report export from translation parameters, either to a given temporary output path or
 * as a typed response value.
 */
using TalriLix.BaseDAL.InnerApi;
using Talrilix.Report.ReportExport.Bilu.Frx;

namespace Talrilix.Report.ReportExport.Bilu
{
    public interface IBiluReportExportBsn<T>
    {
        BaseResponse ExportReport(ReportTranslateParam paramInfo, string tempOutputPath);

        ResultResponse<T> ExportReport(ReportTranslateParam paramInfo);
    }
}
