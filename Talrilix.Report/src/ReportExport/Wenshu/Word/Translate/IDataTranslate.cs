using TalriLix.BaseDAL;
using Talrilix.Report.ReportExport.Bilu.Word.Model;
using Talrilix.Report.ReportExport.Bilu.Word.Replace;
using Talrilix.Report.ReportExport.Wenshu.Common;

namespace Talrilix.Report.ReportExport.Wenshu.Word.Translate
{
    /// <summary>
    /// 将Frx相关的文书
    /// </summary>
    public interface IDataTranslate
    {
        /// <summary>
        /// 转换DataTable 为JSON文件
        /// </summary>
        /// <param name="myParam"></param>
        /// <returns></returns>
        AsposeResponse<WordTemplate> Translate(ReportTranslateParam4Wenshu myParam = null);
  
    }

    public enum WsmbType
    {
        /// <summary>
        /// 法医
        /// </summary>
        fdf
    }
}
