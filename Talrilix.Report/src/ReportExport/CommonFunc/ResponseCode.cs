/*
 * String response codes shared by the export services. ExportWord has the same value "1" that
 * AsposeReportBsn writes into ErrorCode when a Word export fails.
 */
namespace Talrilix.Report.ReportExport.CommonFunc
{
    /// <summary>
    /// 响应代码
    /// </summary>
    public class ResponseCode
    {
        public const string Success = "0";
        public const string ExportWord = "1";
        public const string Unauthorize = "9";
        public const string Unauthorize2 = "10";
        public const string Unauthorize3 = "11";
        public const string RequestParamError = "900";
        public const string ResponseDataError = "901";
        public const string WebError = "996";
        public const string RequestError = "999";
    }
}
