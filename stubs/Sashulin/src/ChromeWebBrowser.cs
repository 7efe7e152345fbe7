// Stand-in for Sashulin.ChromeWebBrowser (the Sashulin Chromium browser control). It cannot render
// pages or run scripts: it shows the URL it was asked to open, and raises BrowserFrameLoadError for
// a file URL whose file does not exist.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Sashulin
{
    public class ChromeWebBrowser : Control
    {
        private string _pendingError;

        public event EventHandler<LoadErrorEventArgs> BrowserFrameLoadError;

        public string Url { get; set; }

        public void Initialize(CSharpBrowserSettings settings)
        {
            if (settings != null && !string.IsNullOrEmpty(settings.DefaultUrl))
                OpenUrl(settings.DefaultUrl);
        }

        public void OpenUrl(string url)
        {
            Url = url;
            Invalidate();
            if (IsMissingFile(url))
            {
                // Raised after the caller returns, as the real control reports from its own thread.
                _pendingError = url;
                if (IsHandleCreated)
                    BeginInvoke(new Action(RaisePendingError));
            }
        }

        /// <summary>
        /// The stand-in has no script engine: scripts are not run.
        /// </summary>
        public void ExecuteScript(string script)
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (_pendingError != null)
                BeginInvoke(new Action(RaisePendingError));
        }

        private void RaisePendingError()
        {
            string url = _pendingError;
            if (url == null)
                return;
            _pendingError = null;
            if (BrowserFrameLoadError != null)
                BrowserFrameLoadError(this, new LoadErrorEventArgs(url));
        }

        private static bool IsMissingFile(string url)
        {
            if (string.IsNullOrEmpty(url) || !url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                return false;
            string path;
            try
            {
                path = new Uri(url).LocalPath;
            }
            catch (UriFormatException)
            {
                path = url.Substring("file:".Length).TrimStart('/');
            }
            return !File.Exists(path) && !File.Exists("/" + path.TrimStart('/'));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Url ?? string.Empty, Font, new Point(4, 4), ForeColor);
        }
    }
}
