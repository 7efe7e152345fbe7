using TalriLix.BaseDAL.InnerApi;
using Talrilix.Report.ReportExport.Wenshu.Common;

namespace Talrilix.Report.ReportExport.Wenshu
{
    public interface IAsposeExporttWenshuBsn
    {
        BaseResponse ExportWord(ReportTranslateParam4Wenshu paramInfo);
    }
}
