/*
 * Ends or restarts the running process. Closing either kills the process outright or asks WinForms
 * to exit and then forces Environment.Exit(0). Restarting first launches a helper, AutoRestart.exe
 * or a generated restart.bat, that starts the program again, and only then kills the current
 * process.
 */
using TalriLix.BaseDAL.InnerApi;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TalriLix.BaseUtils;

namespace TalriLix.BaseBLL.Common
{
    public class ApplicationHelper
    {
        public static void CloseAppForce()
        {
            Logger.Info("强制退出程序CloseAppForce");
            // Kill ends the process at once, so no forms are closed and no finally blocks or
            // disposals run.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        public static void CloseAppNormal()
        {
            Logger.Info("正常退出程序CloseAppNormal");
            //全部关闭
            Application.Exit();
            //兼容winform程序关闭不掉的情况
            Environment.Exit(0);
        }


        /// <summary>
        /// 强制重启程序，可以通过独立程序来启动
        /// </summary>
        public static void RestartAppForce()
        {
            Logger.Info("强制重新启动程序RestartAppForce");

            //独立程序地址
            string autoRestartPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoRestart.exe");

            System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo();
            info.FileName = autoRestartPath;
            //不要带.exe后缀
            info.Arguments = Path.GetFileNameWithoutExtension(Application.ExecutablePath);

            // If the helper is missing, the process keeps running and the caller gets a
            // TalrilixException with code 998.
            if (File.Exists(info.FileName))
            {
                System.Diagnostics.Process.Start(info);
                //结束
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            else
            {
                throw new TalrilixException("998", $"系统缺失组件AutoRestart.exe");
            }
        }

        public static void RestartApp()
        {
            try
            {
                Logger.Info("强制重新启动程序Restart");
                string appName = Path.GetFileName(Application.ExecutablePath);
                string destFile = string.Format("{0}\\restart.bat", Application.StartupPath);
                // The batch file is written only once; an existing restart.bat is reused
                // unchanged. Its content is the quoted full exe path plus the argument ReLogin,
                // e.g. "C:\App\Main.exe" ReLogin when the program runs from C:\App.
                if (!File.Exists(destFile))
                {
                    using (FileStream fs = new FileStream(destFile, FileMode.OpenOrCreate, FileAccess.Write))
                    {
                        byte[] bs = Encoding.Default.GetBytes(string.Format("\"{0}\\{1}\" ReLogin", Application.StartupPath, appName));
                        fs.Write(bs, 0, bs.Length);
                        fs.Flush();
                        fs.Close();
                    }
                }
                // The batch runs hidden with no console window, and the current process is killed
                // right after it starts.
                new System.Diagnostics.Process
                {
                    StartInfo =
                    {
                        FileName = destFile,
                        CreateNoWindow = true,
                        WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden
                    }
                }.Start();
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            catch (Exception ex)
            {
                // Any failure is only logged, and the current process then keeps running.
                Logger.Fatal("强制重新启动程序异常："+ex.Message);
            }
        }
    }
}
