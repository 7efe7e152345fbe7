/*
 * Supplies the template file name and the merge-field values for one kind of interview record; the
 * base class Translate calls TranslateDef after TranslateCommonBefore has already turned the first
 * person's ethnicity, gender and political-status codes into names, formatted the birth date and
 * filled Zzsf and Bl[0].A1. Each entry reads the first Bl or first Ry record and passes it through
 * AnalyzeField with a field length. An empty value becomes that many spaces, and a non-empty value
 * gets a font-size tag.
 */
using Talrilix.Report.ReportExport.Bilu.Frx;
using Talrilix.Report.ReportExport.Bilu.Word.Model;
using Talrilix.Report.ReportExport.Bilu.Word.Replace;
using Talrilix.Report.ReportExport.CommonFunc;
using System.Collections.Generic;

namespace Talrilix.Report.ReportExport.Bilu.Word.Translate.TranslateItems
{
    /// <summary>
    /// 审查谈话数据转换模块
    /// </summary>
    public class scthDataTranslate : WordDataTranslate
    {
        /// <summary>
        /// Combined with PrintConfig.WordTemplatePath in Translate to find the template that gets
        /// copied and filled.
        /// </summary>
        public override string WordTemplateFileName { get { return "审查谈话.doc"; } }

        /// <summary>
        /// Keys must not repeat the time keys or "问答内容", because TranslateCommonAfter adds those
        /// with Dictionary.Add, which would throw; Translate then returns the exception as an error
        /// response. Example: an empty Whdd with length 28 gives 28 ASCII spaces.
        /// </summary>
        protected override Dictionary<string, AsposeReplaceValue> TranslateDef(ReportTranslateParam param)
        {
            //填充文档
            Dictionary<string, AsposeReplaceValue> desDic = new Dictionary<string, AsposeReplaceValue>()
            {
                {"问话地点", AnalyzeField(param.FrxDataSource?.Bl[0]?.Whdd,28)},
                {"工作人员一", AnalyzeField(param.FrxDataSource?.Bl[0]?.Gzry1Xm,4,true,'　')},
                {"工作人员二", AnalyzeField(param.FrxDataSource?.Bl[0]?.Gzry2Xm,5)},
                {"记录人", AnalyzeField(param.FrxDataSource?.Bl[0]?.Cjr,14)},

                {"姓名", AnalyzeField(param.FrxDataSource?.Ry[0]?.Xm,4,true,'　')},
                {"性别", AnalyzeField(param.FrxDataSource?.Ry[0]?.Xb,4,true,'　')},
                {"民族", AnalyzeField(param.FrxDataSource?.Ry[0]?.Mz,4)},
                 {"政治面貌", AnalyzeField(param.FrxDataSource?.Ry[0]?.Zzmm,5)},
                {"出生日期", AnalyzeField(param.FrxDataSource?.Ry[0]?.Csrq,10)},
                 {"证件号码", AnalyzeField(param.FrxDataSource?.Ry[0]?.Zjhm,18)},
                {"工作单位", AnalyzeField(param.FrxDataSource?.Ry[0]?.Gzdw,10)},
                 {"职务", AnalyzeField(param.FrxDataSource?.Ry[0]?.Zw,6)},
                {"政治身份", AnalyzeField(param.FrxDataSource?.Ry[0]?.Zzsf,14)},
                 {"现住地详址", AnalyzeField(param.FrxDataSource?.Ry[0]?.Xzdxz,20)},
                { "联系电话", AnalyzeField(param.FrxDataSource?.Ry[0]?.Lxdh,14)},
               { "单位", AnalyzeField(param.FrxDataSource?.Bl[0]?.A1,30)},

               {"次数", AnalyzeField(param.FrxDataSource?.Bl[0]?.Xwcs,2)},
            };
            return desDic;
        }

    }
}
