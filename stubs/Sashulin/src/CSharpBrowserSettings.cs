// Stand-in for Sashulin.CSharpBrowserSettings (settings of the Sashulin Chromium browser control).
namespace Sashulin
{
    public class CSharpBrowserSettings
    {
        /// <summary>
        /// Page opened by ChromeWebBrowser.Initialize.
        /// </summary>
        public string DefaultUrl { get; set; }
    }
}
