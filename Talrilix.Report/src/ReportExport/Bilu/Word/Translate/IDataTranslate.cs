/*
 * Declares a translator that builds a WordTemplate inside an AsposeResponse from optional
 * parameters. It also builds an output file name from a key/value dictionary and exposes the name
 * of the Word template file it uses.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL;
using Talrilix.Report.ReportExport.Bilu.Frx;
using Talrilix.Report.ReportExport.Bilu.Word.Model;
using Talrilix.Report.ReportExport.Bilu.Word.Replace;

namespace Talrilix.Report.ReportExport.Bilu.Word.Translate
{
    /// <summary>
    /// 将Frx相关的
    /// </summary>
    public interface IDataTranslate
    {
        AsposeResponse<WordTemplate> Translate(ReportTranslateParam param = null);

        /// <summary>
        /// 构建文书的文件名
        /// </summary>
        /// <param name="dicData"></param>
        /// <returns></returns>
        string BuildFileName(Dictionary<string, string> dicData);


        string WordTemplateFileName { get; }

    }




}
