/*
 * Runs one document export: it picks a translator by template name, lets it fill the Word
 * template, then saves the result to the configured output path. Each failure becomes a
 * BaseResponse with ErrorCode "1".
 */
using System;
using TalriLix.BaseDAL.InnerApi;
using Talrilix.Report.ReportExport.Bilu.Word.Replace;
using Talrilix.Report.ReportExport.Wenshu.Common;
using Talrilix.Report.ReportExport.Wenshu.Word.Translate;

namespace Talrilix.Report.ReportExport.Wenshu
{
    public class AsposeExportWenshuBsn : IAsposeExporttWenshuBsn
    {
        /// <summary>
        /// 导出文书word
        /// </summary>
        /// <returns></returns>
        public BaseResponse ExportWord(ReportTranslateParam4Wenshu paramInfo)
        {
            // CreateInstance runs outside any try block, so an exception from it reaches the
            // caller instead of a BaseResponse. A null Wsmc in the dictionary lookup is one
            // example.
            var translateResponse = DataTranslateFactory.CreateInstance(paramInfo.Wsmc).Translate(paramInfo);
            if (translateResponse.IsError)
            {
                return new BaseResponse()
                {
                    ErrorCode = "1",
                    ErrorMsg = translateResponse.ErrorMsg,
                    ErrorFulMsg = translateResponse.ErrorFulMsg
                };
            }

            try
            {
                // Any exception from saving is reported with the fixed file-occupied message, not
                // only a locked file; the exception text goes to ErrorFulMsg.
                translateResponse.Result.Save(paramInfo.PrintConfig.TempOutputPath);
            }
            catch (Exception exx)
            {

                return new BaseResponse()
                {
                    ErrorCode = "1",
                    ErrorMsg = "保存生成的模板报错，文件被占用",
                    ErrorFulMsg = exx.ToString()
                };

            }

            return new BaseResponse();
        }
    }
}
