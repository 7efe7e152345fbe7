// Stand-in for FastReport.EnvironmentSettings (the FastReport engine is not served): settings
// holder; the stand-in shows no progress window either way.
namespace FastReport
{
    public class EnvironmentSettings
    {
        public ReportSettings ReportSettings { get; } = new ReportSettings();
    }

    public class ReportSettings
    {
        public bool ShowProgress { get; set; } = true;
    }
}
