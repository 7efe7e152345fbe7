/*
 * Turns record data into the data set a FastReport template prints, using a fixed order of steps.
 * Translate checks the parameter, runs the shared TranslateCommon step, and then passes the partly
 * filled result to the subclass's TranslateDef. TranslateCommon takes the data cache, the left
 * margin and the template path from the parameter. It also splits the body text into measured
 * lines, which ContentToTable produces with MeasureStringWith. Subclasses register the finished
 * cache with a report through RegiestDataCache.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TalriLix.BaseUtils;
using Talrilix.Report.ReportExport.Bilu.Common;

namespace Talrilix.Report.ReportExport.Bilu.Frx
{
    public abstract class FrxDataTranslate : IFrxDataTranslate
    {
        /// <summary>
        /// Subclasses register the cache's contents with the report under the names the template
        /// binds to. The shown subclasses use either separately named objects or a single DataSet.
        /// </summary>
        public abstract void RegiestDataCache(FastReport.Report report, BiluFrxDataCache cache);

        /// <summary>
        /// Validation runs first so that a null parameter or data source fails before
        /// TranslateCommon dereferences it. TranslateDef runs last, so it can add to or overwrite
        /// the common values.
        /// </summary>
        public FrxTranslateResult Translate(ReportTranslateParam paramInfo)
        {
            try
            {
                Logger.Debug(GetType(), "开始 Translate 数据处理流程", paramInfo);

                Logger.Info("校验数据");//校验数据
                ValiateParam(paramInfo);

                Logger.Info("通用数据先处理一遍");
                FrxTranslateResult result = TranslateCommon(paramInfo);

                Logger.Info("私有数据在各自处理");
                result=TranslateDef(paramInfo, result);

                return result;
            }
            catch (Exception ex)
            {
                // The original exception's text goes into the message, but it is not attached as
                // InnerException.
                throw new Exception("FrxDataTranslate->Translate: 异常" + ex);
            }

        }
        /// <summary>
        /// Receives the result already filled by TranslateCommon, and whatever it returns is what
        /// Translate returns.
        /// </summary>
        public abstract FrxTranslateResult TranslateDef(ReportTranslateParam paramInfo, FrxTranslateResult result);
        /// <summary>
        /// Only paramInfo and FrxDataSource are checked for null here; PrintConfig is dereferenced
        /// later without a check.
        /// </summary>
        public virtual void ValiateParam(ReportTranslateParam paramInfo)
        {
            if (paramInfo == null)
            {
                throw new Exception("Frx数据处理模块输入参数为空：paramInfo");
            }

            if (paramInfo.FrxDataSource == null)
            {
                throw new Exception("Frx数据处理模块输入参数为空：paramInfo");
            }

        }

        /// <summary>
        /// Frx数据准备工作，用于转换笔录数据自己用于呈现报表
        /// </summary>
        /// <returns></returns>
        private FrxTranslateResult TranslateCommon(ReportTranslateParam paramInfo)
        {
            Logger.Info(GetType(), "开始处理通用转译功能：TranslateCommon");
            var result = new FrxTranslateResult();

            Logger.Info(GetType(), "获取数据源 FrxDataCacheCopyFromBiluData");
            result.FrxDataCacheCopyFromBiluData = paramInfo.FrxDataSource;


            //设置统一左边距，mm
            Logger.Info(GetType(), $"设置报表左边距统一 为：{paramInfo.PrintConfig.LeftMarginReport}" );
            // Overwrites the default of 25 that FrxTranslateResult starts with.
            result.LeftMarginReport = paramInfo.PrintConfig.LeftMarginReport;


            //设置frx模板名称,后续各个笔录自己设置自己的模板名称
            Logger.Info(GetType(), $"设置模板路径{paramInfo.PrintConfig.FrxTemplatePath}" );
            // This is only the template path; the template file name is set per subclass in
            // FrxModelName.
            result.FrxPath = paramInfo.PrintConfig.FrxTemplatePath;

             //笔录内容处理（切割成每行，放在表格中）,加入缓存供打印用


            Logger.Info(GetType(), $"设置笔录正常字体，用于切割");
            // This font is used only to measure line widths while splitting, not to draw anything.
            var font = new Font(paramInfo.PrintConfig.FontName,paramInfo.PrintConfig.FontSize);
            // IsSuojin decides whether continuation lines of question/answer paragraphs receive
            // the leading blank.
            var blNrTable = ContentToTable(paramInfo.BlContent, paramInfo.IsSuojin,font);
            Logger.Info(GetType(), $"笔录内容处理结束，行数：{blNrTable.Count}");

            result.FrxDataCacheCopyFromBiluData.Wdnr = blNrTable;


            Logger.Info(GetType(), $"打印配置项设置" );

            BiluPrintConfig printConfig = paramInfo.PrintConfig;
            // The single config is wrapped in a one-element list so the template can bind it as a
            // one-row table.
            result.FrxDataCacheCopyFromBiluData.Config = new List<BiluPrintConfig>() { printConfig };

            return result;
        }

        /// <summary>
        /// 文本切割成数据行存入表格
        /// </summary>
        /// <param name="blContent"></param>
        /// <param name="isSuojin"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        private static List<Wdnr> ContentToTable(string blContent,bool isSuojin,Font font)
        {
            // Splits the body on '\n' and breaks each piece into width-limited lines, one Wdnr row
            // per line.
            try
            {
                Logger.Info("开始 文本切割成数据行存入表格：ContentToTable");
                var table = new List<Wdnr>();
                string src = blContent ?? string.Empty;
                // Null or empty content gives exactly one row of three spaces. Splitting "" yields
                // one empty piece, and StingToLine returns no lines for it, so the template still
                // gets one row.
                if (string.IsNullOrEmpty(blContent))
                {
                      var wdnr = new Wdnr()
                    {
                        Paragraph = "   "
                    };
                    table.Add(wdnr);
                }
                string[] arr = src.Split(new char[] { '\n' });
                // A fixed width of 600 is used, and one instance serves every paragraph.
                var ms = new MeasureStringWith(600);//横向距离，mm不可见

                foreach (var ss in arr)
                {
                     
                    // An empty paragraph yields no rows, so blank lines in the body do not appear
                    // in the table.
                    var rets = ms.StingToLine(ss, font, isSuojin);
                    foreach (var re in rets)
                    {
                        var wdnr = new Wdnr()
                        {
                            Paragraph =re 
                        };
                        table.Add(wdnr);
                    }
                }
                return table;
            }
            catch (Exception ex)
            {
                throw new Exception("文本切割成数据行存入表格" + ex);
            }

        }
    }

}
