/*
 * Carries one export request: Wsmc picks the translator and must be non-empty, and FieldItems say
 * which DataSource table and column fill each Word field.
 */
using System.Collections.Generic;
using System.Data;
using Talrilix.Model.Wenshu;

namespace Talrilix.Report.ReportExport.Wenshu.Common
{
    public class ReportTranslateParam4Wenshu
    {
        public string Wsmc { get; set; }

        public DataSet DataSource { get; set; }

        public WenshuPrintConfig PrintConfig { get; set; }

        public List<WenshuAdapterFiledConfig> FieldItems { get; set; }

    }
}
