/*
 * Paths for one export; when IsSecret is true, the default, Translate opens the path
 * CopyEncryptFile returns rather than TemplatePath.
 */
namespace Talrilix.Report.ReportExport.Wenshu.Common
{
    public class WenshuPrintConfig
    {
        public string TemplatePath { get; set; }

        public string TempOutputPath { get; set; }

        public string WordFileName { get; set; }

        public bool IsSecret { get; set; } = true;

    }
}
