/*
 * Builds a FastReport report for a record. The FRX translator for paramInfo.BiluType turns the
 * parameters into a FrxTranslateResult, and CommonFunc.ReportSet loads the template and registers
 * that translator's data into the report handed back to the caller.
 */
using Talrilix.Report.ReportExport.Bilu.Frx;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using System;

namespace Talrilix.Report.ReportExport.Bilu
{
    /// <summary>
    /// 笔录导出FRX报表的业务逻辑
    /// </summary>
    public class BiluExportFrxReportBsn : IBiluReportExportBsn<FastReport.Report>
    {
        /// <summary>
        /// 不支持用path导出
        /// </summary>
        /// <param name="paramInfo"></param>
        /// <param name="tempOutputPath"></param>
        /// <returns></returns>
        public BaseResponse ExportReport(ReportTranslateParam paramInfo, string tempOutputPath)
        {
            // Only the in-memory overload can produce FRX output; calling this one always throws.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 用流的方式导出
        /// </summary>
        /// <param name="paramInfo"></param>
        /// <returns></returns>
        public ResultResponse<FastReport.Report> ExportReport(ReportTranslateParam paramInfo)
        {
            ResultResponse<FastReport.Report> result = new ResultResponse<FastReport.Report>();
            // A null parameter throws rather than producing an error response, unlike the error
            // flag used by the Word export.
            if (paramInfo == null)
            {
                throw new Exception("传入的报表参数为空!");
            }
            else
            {
                Logger.Debug(this.GetType(), "生成Frx Report 入口", paramInfo);
                Logger.Info("进入生成Frx Report 入口");

                //获取frx数据
                var factory = FrxDataTranslateFactory.CreateInstance(paramInfo.BiluType);

                FrxTranslateResult FrxResult = factory.Translate(paramInfo);

                //注入数据，
                result.Result = Talrilix.Report.ReportExport.CommonFunc.CommonFunc.ReportSet(FrxResult, factory);
                return result;
            }

        }
    }
}
