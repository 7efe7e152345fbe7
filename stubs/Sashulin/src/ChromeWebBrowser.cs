// Stand-in for Sashulin.ChromeWebBrowser (the Sashulin Chromium browser control). It cannot render
// pages or run scripts: it shows the URL it was asked to open and, one per line under it, the scripts
// it was handed (the latest that fit), and raises BrowserFrameLoadError for a file URL whose file does
// not exist.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Sashulin
{
    public class ChromeWebBrowser : Control
    {
        private string _pendingError;
        private readonly List<string> _scripts = new List<string>();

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
        /// The stand-in has no script engine: scripts are not run, only shown.
        /// </summary>
        public void ExecuteScript(string script)
        {
            lock (_scripts)
                _scripts.Add(script);
            Invalidate();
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
            int lineHeight = Font.Height + 2;
            lock (_scripts)
            {
                int first = Math.Max(0, _scripts.Count - Math.Max(0, Height - 8) / lineHeight + 1);
                for (int i = first; i < _scripts.Count; i++)
                    TextRenderer.DrawText(e.Graphics, _scripts[i], Font, new Point(4, 4 + (i - first + 1) * lineHeight), ForeColor);
            }
        }
    }
}
