/*
 * Writes log lines to a file per day under IMInitialization.Instance.LogPath, with a static lock
 * so concurrent writers from all instances append one after another.
 */
using System;
using System.IO;
using Talrilix.IM.Interface;

namespace Talrilix.IM.Realization
{
    /// <summary>
    /// IM日志：按日写入 IMInitialization.LogPath
    /// </summary>
    public class MyLog : ILogger
    {
        public static readonly MyLog Instance = new MyLog();

        private static readonly object SynObject = new object();

        public void Logger(string message, Exception ex = null)
        {
            // Each entry is a millisecond timestamp, a space and the message; when ex is given,
            // its ToString() output follows on a new line.
            string text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message + (ex == null ? "" : Environment.NewLine + ex);
            lock (SynObject)
            {
                // The file name is the current day as yyyyMMdd.log. AppendAllText creates the file
                // but not the folder, so LogPath must already exist.
                File.AppendAllText(Path.Combine(IMInitialization.Instance.LogPath, DateTime.Now.ToString("yyyyMMdd") + ".log"), text + Environment.NewLine);
            }
        }
    }
}
