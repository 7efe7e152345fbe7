/*
 * Shows a startup splash that checks for a newer release and, if one is offered and accepted,
 * downloads the installer and launches it. The constructor loads an optional logo image from the
 * startup folder; on Shown, WaitThread runs on the thread pool, starts queryThread on a background
 * thread and blocks on the static autoEvent. queryThread asks SystemVersionManage for an update
 * file, using the manage-server variant only when a center URL is configured, and shows UpdateForm
 * if a file is returned. Its finally block signals autoEvent so WaitThread closes this form,
 * unless Environment.Exit has already ended the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseBLL.Update;
using TalriLix.BaseUI.CommonForm;
using TalriLix.BaseUI.Properties;
using System.Windows.Forms;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseUtils;

namespace TalriLix.BaseUI.UpdateForm
{
    public partial class SoftUpdateQueryForm : WindowForm
    {
        /// <summary>
        /// Shared by every instance: queryThread sets it once per run and WaitThread consumes that
        /// signal to close the form.
        /// </summary>
        public static AutoResetEvent autoEvent = new AutoResetEvent(false);
        /// <summary>
        /// When set, replaces UpdateForm's background, hides its logo and sets its caption from
        /// UpdateFormTitle.
        /// </summary>
        public Image UpdateFormBG { get; set; }
        public string UpdateFormTitle { get; set; }
          
        #region event
        public SoftUpdateQueryForm()
        {
            InitializeComponent();
            Bitmap image = null;
            //2019-06-05 单独设置登录logo
            var loginTextLogoPath = Path.Combine(Application.StartupPath, @"sysSettingPic\logo_text.png");
            if (File.Exists(loginTextLogoPath))
            {
                // Reading all bytes first leaves the file closed once the image has been built.
                image =(Bitmap) Image.FromStream(new MemoryStream(File.ReadAllBytes(loginTextLogoPath)));
            }

            if (image != null)
            {
                picLogoText.Width = image.Width;
                picLogoText.Height = image.Height;
                picLogoText.Image = image;
                // Centers the logo horizontally, e.g. a form 520 wide and a 320-wide image give x
                // = 100.
                var x = (Width - picLogoText.Width) / 2;
                picLogoText.Location = new Point(x, picLogoText.Location.Y);
            }
            else
            {
                picLogoText.Visible = false;
            }
            TitleVisible = false;
        }



        private void SoftUpdateQueryForm_Load(object sender, EventArgs e)
        {
            // Lets the worker threads below write labMsg and progressBar1 directly without the
            // cross-thread check raising an exception.
            CheckForIllegalCrossThreadCalls = false;
        }

        private void SoftUpdateQueryForm_Shown(object sender, EventArgs e)
        {
            ThreadPool.QueueUserWorkItem(WaitThread, this);
        }


        #endregion event

        #region Method
        private void WaitThread(object form)
        {
            var thread = new Thread(queryThread) { IsBackground = true };
            thread.Start(form);
            var winformx = (SoftUpdateQueryForm)form;
            // Blocks this pool thread until queryThread finishes, then closes the form from here.
            autoEvent.WaitOne();
            winformx.Close();
        }



        private void queryThread(object form)
        {
            var winform = (SoftUpdateQueryForm)form;
            SystemVersionManage svM =  new SystemVersionManage();
            // Passed by ref to the query; if the user declines the update while it is still true,
            // the application exits instead of continuing.
            bool isueExists = true;
            try
            {
                winform.labMsg.Text = "正在进行升级查询，请稍候......";
                var upgradeCompare = string.Empty;
                var upgradeContent = string.Empty;
                string strUpdateFile;
                if (string.IsNullOrEmpty(GlobalParam.TalrilixCenterUrl))
                {
                    strUpdateFile = svM.queryNewVersion(GlobalParam.SoftType, ref isueExists,
                        ref upgradeCompare, ref upgradeContent);
                }
                else
                {
                    List<SystemMessage> msgList = new List<SystemMessage>();
                    strUpdateFile = svM.queryNewVersionFromManageServer(GlobalParam.SoftType, ref isueExists,
                    ref upgradeCompare, ref upgradeContent, ref msgList);
                }
                
                // An empty result means no update, so the form simply closes via the finally
                // block.
                if (!string.IsNullOrEmpty(strUpdateFile))
                {
                    UpdateForm uf = new UpdateForm(upgradeCompare, upgradeContent);
                    if (UpdateFormBG != null)
                    {
                        uf.BackgroundImage = UpdateFormBG;
                        uf.picLogoText.Visible = false;
                        uf.Text = UpdateFormTitle;
                    }
                    uf.TopMost = true;
                    if (uf.ShowDialog() == DialogResult.OK)
                    {
                        // The local name is the URL's last path segment, e.g. ".../pkg/setup.exe"
                        // gives "setup.exe".
                        var fileName = strUpdateFile.Substring(strUpdateFile.LastIndexOf("/") + 1);
                        winform.labMsg.Text = "正在下载升级文件，请稍候......";
                        winform.progressBar1.Visible = true;
                        // On a completed download the installer is started with -update and this
                        // process exits at once.
                        if (downloadFile(strUpdateFile, GlobalParam.PathTempSave + @"\", fileName, winform.progressBar1, winform.labMsg))
                        {
                            Process pro = new Process();
                            pro.StartInfo.FileName = GlobalParam.PathTempSave + @"\" +
                                                     strUpdateFile.Substring(strUpdateFile.LastIndexOf("/") + 1);
                            pro.StartInfo.Arguments = @"-update";
                            pro.Start();
                            Environment.Exit(0);
                        }
                    }
                    else
                    {
                        if (isueExists)
                        {
                            Environment.Exit(0);
                        }
                    }
                }


            }
            catch (Exception err)
            {
                // Errors are only logged; the finally block still releases WaitThread.
                BaseUtils.Logger.Fatal("软件升级过程出错：" + err);
            }
            finally
            {
                autoEvent.Set();
            }
        }

        /// <summary>
        /// Downloads url into localDir plus fileName in 1 KB chunks, resuming after any bytes
        /// already on disk, and returns true only when the read loop reaches the end without an
        /// exception. The path is joined by plain concatenation, so localDir must end with a
        /// separator.
        /// </summary>
        private bool downloadFile(string url, string localDir, string fileName, ProgressBar pro, Label lstatus)
        {
            Logger.Info("downloadFile start:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            bool flag = false;
            long fileSize = 0;
            FileStream fs = null;
            string name = localDir + fileName; //下载对象名称
            if (!Directory.Exists(localDir))
            {
                Directory.CreateDirectory(localDir);
            }
            try
            {
                if (File.Exists(name)) //如果对象已存在
                {
                    fs = File.OpenWrite(name); //存在就打开本地文件
                    fileSize = fs.Length; //获取本地文件大小
                    // With the stream at position 0, seeking fileSize from Current lands at the
                    // end, so new data is appended.
                    fs.Seek(fileSize, SeekOrigin.Current); //偏移到文件结尾处，准备从服务器获取文件的结尾数据
                }
                else
                {
                    fs = new FileStream(name, FileMode.Create); //不存在就创建
                    fileSize = 0;
                }
            }
            catch (Exception ew)
            {
                Logger.Error("download FileStream error:" + ew.Message);
            }
            Stream stream = null; //用来读取远程文件
            HttpWebResponse response = null;
            HttpWebRequest request = null;
            try
            {
                System.GC.Collect();
                request = WebRequest.Create(url) as HttpWebRequest;
                ProccessProxy(request);
                request.KeepAlive = false;//重要
                if (fileSize > 0)
                {
                    // Requests only the bytes from fileSize onward; when the server honors the
                    // range, ContentLength below counts just that remaining part.
                    request.AddRange((int)fileSize); //可以设置其实位置。
                }
                response = request.GetResponse() as HttpWebResponse;//赋值请求

                long totalLength = response.ContentLength; //总长度

                stream = response.GetResponseStream();

                pro.Maximum = (int) totalLength;

                int readLength = 0; //每次读取多长

                byte[] nbytes = new byte[1024]; //每次读写1KB

                readLength = stream.Read(nbytes, 0, 1024);

                while (readLength > 0)
                {
                    fs.Write(nbytes, 0, readLength);

                    readLength = stream.Read(nbytes, 0,1024); //读取下一个1KB的数据块，一直到取出文件尾为止

                    // The bar advances 1024 per pass and is capped at totalLength, e.g. with
                    // totalLength 2500 it shows 1024, 2048, then 2500, reported as 41%, 82%, 100%.
                    if (pro.Value + 1024 >= totalLength)
                    {
                        pro.Value = (int) totalLength; //进度条
                    }
                    else
                    {
                        pro.Value = pro.Value + 1024;
                    }
                    lstatus.Text = string.Format("当前已下载{0}%", Math.Round(pro.Value * 100d / totalLength, 0));
                    lstatus.Left = pro.Left;
                }
                pro.Value = (int) totalLength;
                flag = true;
            }
            catch (Exception ex)
            {
                Logger.Error("download HttpWebResponse error:" + ex.Message);
                flag = false;
            }
            finally
            {
                // Everything opened above is released here whatever the outcome; if opening the
                // local file failed, fs is null, the first Write throws and the method returns
                // false.
                if (request != null)
                    request.Abort();
                if (response != null)
                    response.Close();
                if (stream != null)
                    stream.Close();
                if (fs != null)
                    fs.Close();
            }
            Logger.Info("downloadFile end:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            return flag;
        }

        /// <summary>
        /// Setting Proxy to null makes the request connect directly rather than through any
        /// configured proxy.
        /// </summary>
        public static void ProccessProxy(HttpWebRequest request)
        {
            request.Proxy = null;
        }

        #endregion Method
    }
}
