// Stand-in for Sashulin.LoadErrorEventArgs (load error of the Sashulin Chromium browser control).
using System;

namespace Sashulin
{
    public class LoadErrorEventArgs : EventArgs
    {
        public LoadErrorEventArgs(string failedUrl)
        {
            FailedUrl = failedUrl;
        }

        public string FailedUrl { get; private set; }
    }
}
