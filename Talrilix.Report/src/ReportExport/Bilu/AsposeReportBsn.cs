/*
 * Exports a record as a Word document. Both methods ask DataTranslateFactory for the translator
 * matching paramInfo.BiluType and run Translate to get a filled WordTemplate. On error they copy
 * its messages into a response with ErrorCode "1"; otherwise one overload saves the template to a
 * file path and the other saves it to a MemoryStream.
 */
using Talrilix.Report.ReportExport.Bilu.Frx;
using Talrilix.Report.ReportExport.Bilu.Word.Model;
using Talrilix.Report.ReportExport.Bilu.Word.Translate;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using System.IO;

namespace Talrilix.Report.ReportExport.Bilu
{
    /// <summary>
    /// 笔录导出WORD报表的业务逻辑
    /// </summary>
    public class AsposeReportBsn : IBiluReportExportBsn<MemoryStream>
    {
        /// <summary>
        /// 用path导出
        /// </summary>
        /// <param name="paramInfo"></param>
        /// <param name="tempOutputPath"></param>
        /// <returns></returns>
        public BaseResponse ExportReport(ReportTranslateParam paramInfo, string tempOutputPath)
        {
            // The factory caches translators per record type, so this call reuses one instance
            // across exports. An unsupported type throws here rather than returning an error
            // response.
            AsposeResponse<Word.Replace.WordTemplate> result = DataTranslateFactory
                .CreateInstance(paramInfo.BiluType)
                .Translate(paramInfo);
            if (result.IsError == true)
            {
                return new BaseResponse()
                {
                    ErrorCode = "1",
                    ErrorMsg = result.ErrorMsg,
                    ErrorFulMsg = result.ErrorFulMsg
                };
            }
            else
            {
                result.Result.Save(tempOutputPath);
                return new BaseResponse();
            }

        }

        /// <summary>
        /// 用流的方式导出
        /// </summary>
        /// <param name="paramInfo"></param>
        /// <returns></returns>
        public ResultResponse<MemoryStream> ExportReport(ReportTranslateParam paramInfo)
        {
            AsposeResponse<Word.Replace.WordTemplate> result = DataTranslateFactory
                .CreateInstance(paramInfo.BiluType)
                .Translate(paramInfo);
            if (result.IsError == true)
            {
                return new ResultResponse<MemoryStream>()
                {
                    ErrorCode = "1",
                    ErrorMsg = result.ErrorMsg,
                    ErrorFulMsg = result.ErrorFulMsg
                };
            }
            else
            {
                MemoryStream ms = new MemoryStream();
                result.Result.Save(ms);
                // Save leaves the position at the end, and a caller reading from there would get
                // no bytes, so the stream is rewound. It is not disposed here, so the caller owns
                // it.
                ms.Position = 0;
                return new ResultResponse<MemoryStream>()
                {
                    Result = ms
                };
            }
        }
    }
}
