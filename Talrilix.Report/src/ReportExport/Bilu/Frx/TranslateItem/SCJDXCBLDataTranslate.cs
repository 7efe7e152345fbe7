/*
 * Prepares data for the market supervision on-site record template, which reads one DataSet named
 * Data. TranslateDef only names the template file.
 */
using System.Data;
using Talrilix.Report.ReportExport.Bilu.Common;
using Talrilix.Report.ReportExport.CommonFunc;

namespace Talrilix.Report.ReportExport.Bilu.Frx.TranslateItem
{
    /// <summary>
    /// 市场监督现场笔录
    /// </summary>
    public class ScjdXcblDataTranslate : FrxDataTranslate
    {
        /// <summary>
        /// 把select的数据放在缓存中
        /// </summary>
        /// <param name="report"></param>
        public override void RegiestDataCache(FastReport.Report report, BiluFrxDataCache cache)
        {
            DataSet dataSet = new DataSet("Data");
            // A DataTable can belong to only one DataSet, so registering the same cache a second
            // time throws here.
            dataSet.Tables.Add(cache.CollectItems);
            //笔录正文按行存入BlNr表
            DataTable dt = new DataTable("BlNr");
            dt.Columns.Add("Paragraph");
            // Wdnr must be set, as Translate's common step does; each line becomes one Paragraph
            // row.
            foreach (var item in cache.Wdnr)
            {
                DataRow dr = dt.NewRow();
                dr[0] = item.Paragraph;
                dt.Rows.Add(dr);
            }

            dataSet.Tables.Add(dt);

            report.RegisterData(dataSet);
        }

        public override FrxTranslateResult TranslateDef(ReportTranslateParam paramInfo, FrxTranslateResult result)
        {
           
            result.FrxModelName = "市场监督现场笔录.frx";
            return result;
        }
    }
}
