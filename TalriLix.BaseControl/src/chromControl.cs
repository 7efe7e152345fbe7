/*
 * A WinForms user control hosts a Chrome browser and swaps it for a centred error picture and
 * message when a frame fails to load. On Load, the label text and picture come from ErrorMessage
 * and ErrorImage, or from built-in defaults, so set those properties before the control loads.
 * Each Open call initializes the browser with a blank default page, hides the error widgets and
 * navigates. The error handler reverses that visibility. URL links the overloads: Open(url) stores
 * it and Open() reuses it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sashulin;

namespace TalriLix.BaseControl
{
    public partial class ChromControl : UserControl
    {
        public ChromControl()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent because chrmWebBrowser is only created there.
            this.chrmWebBrowser.BrowserFrameLoadError += BrowserFrameLoadError;
        }

        private void BrowserFrameLoadError(object sender, LoadErrorEventArgs e)
        {
            // Open makes the browser visible again and hides the error picture and label.
            this.chrmWebBrowser.Visible = false;
            // Centres the picture and label as one block. With the 789x464 size, a 76x66 picture
            // and a 17-pixel label, X=(789-76)/2=356 and Y=(464-66-17)/2=190, using integer
            // division.
            this.imagePnl.Location = new Point((this.Width - this.imagePnl.Width) / 2, (this.Height - this.imagePnl.Height - this.msgLabel.Height) / 2);
            // The label goes 20 pixels below the picture, at 190+66+20=276 in the example. Its X
            // uses the auto-sized width of its current text.
            this.msgLabel.Location = new Point((this.Width - this.msgLabel.Width) / 2, this.imagePnl.Location.Y + this.imagePnl.Height + 20);
            this.msgLabel.Visible = true;
            this.imagePnl.Visible = true;
        }

        /// <summary>
        /// Exposes the inner browser so callers can use it directly.
        /// </summary>
        public ChromeWebBrowser chromeWebBrowser
        {
            get
            {
                return this.chrmWebBrowser;
            }
        }
        public Image ErrorImage { get; set; }

        public string ErrorMessage { get; set; }

        /// <summary>
        /// 网址。
        /// </summary>
        public string URL { get; set; }

        /// <summary>
        /// 打开网页。
        /// </summary>
        public void Open()
        {
            try
            {
                CSharpBrowserSettings settings = new CSharpBrowserSettings();
                settings.DefaultUrl = "about:blank";
                this.chrmWebBrowser.Initialize(settings);

                this.msgLabel.Visible = false;
                this.imagePnl.Visible = false;
                this.chrmWebBrowser.Visible = true;

                if (!string.IsNullOrEmpty(this.URL))
                {
                    this.chrmWebBrowser.OpenUrl(this.URL);
                }
                else
                {
                    // Without a URL, it reloads the browser's own Url, which the designer sets to
                    // about:blank.
                    this.chrmWebBrowser.OpenUrl(this.chrmWebBrowser.Url);
                }
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public void Open(string url)
        {
            // A null or empty url does nothing, so any error display stays as it is.
            if (!string.IsNullOrEmpty(url))
            {
                try
                {
                    // Stored so a later Open() reloads this page.
                    this.URL = url;

                    CSharpBrowserSettings settings = new CSharpBrowserSettings();
                    settings.DefaultUrl = "about:blank";
                    this.chrmWebBrowser.Initialize(settings);

                    this.msgLabel.Visible = false;
                    this.imagePnl.Visible = false;
                    this.chrmWebBrowser.Visible = true;
                    this.chrmWebBrowser.OpenUrl(url);
                }
                catch (Exception err)
                {
                    throw err;
                }
            }
        }

        /// <summary>
        /// Runs once, on Load, so ErrorMessage or ErrorImage changes made afterwards are not shown.
        /// </summary>
        private void WebKitControl_Load(object sender, EventArgs e)
        {
            BuildErrorLabel();
            BuildErrorPic();
        }

        private void BuildErrorLabel()
        {
            this.msgLabel.AutoSize = true;
            // Replaces the designer's 9-point font with 10.5-point.
            this.msgLabel.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.msgLabel.Name = "lblError";
            this.msgLabel.TabIndex = 0;
            if (!string.IsNullOrEmpty(this.ErrorMessage))
                this.msgLabel.Text = this.ErrorMessage;
            else
                this.msgLabel.Text = "系统检测连接不上服务，请检查网络或者联系小林！";
        }

        private void BuildErrorPic()
        {
            if (this.ErrorImage != null)
            {
                this.imagePnl.BackgroundImage = ErrorImage;
                // The panel takes the image's pixel size, so the centring in the error handler
                // fits it.
                this.imagePnl.Size = new Size(ErrorImage.Width, ErrorImage.Height);
            }
            else
            {
                this.imagePnl.BackgroundImage = global::TalriLix.BaseControl.Properties.Resources.webError;
                this.imagePnl.Size = new Size(76, 66);
            }
            this.imagePnl.Name = "pnlError";
            this.imagePnl.TabIndex = 1;
        }
    }
}
