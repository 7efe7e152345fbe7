/*
 * Hosts an embedded Chromium browser that shows a dialogue page and feeds it voice-text messages.
 * InitBrowserPage starts a timer, and its tick loads Html/aqDialogue.html from the application
 * folder, then stops the timer. ViewVoiceText clears the page and passes each entry of a JSON list
 * to AddContent. AddContent places each message on the left or right by its voice channel and
 * calls a page script on the UI thread.
 */
using TalriLix.Base.Action;
using Talrilix.SpeechPlatform.Model;
using Newtonsoft.Json;
using Sashulin;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Talrilix.SpeechPlatform.App
{
    /// <summary>
    /// 语言悦通用户控件.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(VoiceTranslateChatControl), "Image.VoiceTranslateChatControl.bmp")]
    public class VoiceTextControl : UserControl
    {
        private IContainer components;
        private ChromeWebBrowser chromeWebBrowser;
        private Timer lazyTimer;

        public VoiceTextControl()
        {
            InitializeComponent();
        }

        private void VoiceTextControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on the UI thread; the timer is stopped only after Initialize returns, so each
        /// InitBrowserPage call loads the page once.
        /// </summary>
        private void lazyTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                string dialoguePath = string.Format("Html/aqDialogue.html");
                CSharpBrowserSettings browserSet = new CSharpBrowserSettings();
                browserSet.DefaultUrl = string.Format("file:///{0}/{1}", Application.StartupPath, dialoguePath);
                chromeWebBrowser.Initialize(browserSet);
                lazyTimer.Stop();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //初始化浏览器页面.
        public void InitBrowserPage()
        {
            lazyTimer.Start();
        }

        /// <summary>
        /// 查看语音文本.
        /// </summary>
        /// <param name="voiceContent"></param>
        public void ViewVoiceText(string voiceContent)
        {
            try
            {
                if (chromeWebBrowser == null)
                {
                    return;
                }
                // The page is cleared before the JSON is read, so malformed input leaves an empty
                // view; every exception is dropped, including the one from a "null" payload that
                // deserializes to a null list.
                chromeWebBrowser.ExecuteScript("clear()");
                List<VoiceFileMsg> voiceList = JsonConvert.DeserializeObject<List<VoiceFileMsg>>(voiceContent);
                foreach (VoiceFileMsg vm in voiceList)
                {
                    AddContent(vm);
                }
            }
            catch
            {
            
            }
           
        }

        /// <summary>
        /// 释放.
        /// </summary>
        public void Release()
        {
            chromeWebBrowser?.Dispose();
            this.Dispose();
        }

        /// <summary>
        /// 添加内容.
        /// </summary>
        /// <param name="filMsg"></param>
        public void AddContent(VoiceFileMsg filMsg)
        {
            // Invoke blocks the caller until the script call finishes; channels other than One and
            // Two leave pos empty and the role unchanged.
            this.Invoke(new Action(() =>
            {
                string pos = "";

                if (filMsg.VoiceChannel == VoiceChannel.One)
                {
                    filMsg.VoiceRole = VoiceRole.Question;
                    pos="L";
                }
                else if (filMsg.VoiceChannel == VoiceChannel.Two)
                {
                    filMsg.VoiceRole = VoiceRole.Answer; 
                    pos = "R";
                }

                // ID is the current clock time, so 14:05:09.123 gives "140509123", and two
                // messages in the same millisecond share an ID.
                MessageItem item = new MessageItem()
                {
                    ID = DateTime.Now.ToString("HHmmssfff"),
                    Content = filMsg.VoiceText,
                    Location = pos,
                    Speech = 0,
                    Title = filMsg.createTime,
                    IsMerge = 1,
                    LanType = filMsg.VoiceLanguage,
                    IsWordEnd = filMsg.IsWordEnd
                };
                string newItem = JsonConvert.SerializeObject(item);
                // The JSON text is serialized a second time, so the script receives it as a
                // quoted, escaped string literal.
                chromeWebBrowser.ExecuteScript("addMessageInfo2(" + JsonConvert.SerializeObject(newItem) + ")");
            }));
        }

        protected override void Dispose(bool disposing)
        {
            // components owns lazyTimer; the browser is disposed with the child controls by the
            // base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.chromeWebBrowser = new ChromeWebBrowser();
            this.lazyTimer = new Timer(this.components);
            this.SuspendLayout();
            // 
            // chromeWebBrowser
            // 
            this.chromeWebBrowser.BackColor = Color.White;
            this.chromeWebBrowser.Dock = DockStyle.Fill;
            this.chromeWebBrowser.Location = new Point(0, 0);
            this.chromeWebBrowser.Name = "chromeWebBrowser";
            this.chromeWebBrowser.Size = new Size(350, 400);
            this.chromeWebBrowser.TabIndex = 0;
            this.chromeWebBrowser.Url = "about:blank";
            // 
            // lazyTimer
            // 
            this.lazyTimer.Tick += new EventHandler(this.lazyTimer_Tick);
            // 
            // VoiceTextControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.chromeWebBrowser);
            this.Name = "VoiceTextControl";
            this.Size = new Size(350, 400);
            this.Load += new EventHandler(this.VoiceTextControl_Load);
            this.ResumeLayout(false);
        }
    }
}
