/*
 * Loads the client ID, voice engine URL and voice data URL through CommonIniFile into the text
 * boxes, then hides rows based on GlobalParam.IsLocalNet and the constructor flag. The designer
 * wires FormClosing, which writes the trimmed values back.
 */
using Talrilix.Braderio.Bilu.Bll.Common;
using TalriLix.BaseBLL.Common;
using System;
using System.Windows.Forms;

namespace Talrilix.SpeechPlatform.App
{
    public partial class ConfigForm : TalriLix.BaseUI.CommonForm.WindowForm
    {

        /// <summary>
        /// isDllLoadType must be a boxed bool. The unboxing below runs only when not on the local
        /// net, and it throws on null or any other type.
        /// </summary>
        public ConfigForm(object isDllLoadType)
        {
            InitializeComponent();
            this.TopMost = true;
            string clientId ="",aliYunPlRegistryUrl="",dataServerUrl="";
            //读取配置
            CommonIniFile.InitAliYuyinConfig(out clientId, out aliYunPlRegistryUrl, out dataServerUrl);
            txtClientId.Text = clientId;
            txtYuYinServerUrl.Text = aliYunPlRegistryUrl;
            txtDataServerUrl.Text = dataServerUrl;
            if (!GlobalParam.IsLocalNet)
            {
                if ((bool)isDllLoadType)
                {
                    this.lblClientId.Visible = false;
                    this.txtClientId.Visible = false;
                    this.lblVoiceDataUrl.Visible = false;
                    this.txtDataServerUrl.Visible = false;
                    // Moves the engine URL row into the top slot. Designer rows sit about 40
                    // pixels apart (Y 12, 52, 90), so dropping two rows shrinks the form by 80.
                    this.lblVoiceUrl.Location = this.lblClientId.Location;
                    this.txtYuYinServerUrl.Location = this.txtClientId.Location;
                    this.Height = this.Height - 80;
                }
                else
                {
                    this.lblVoiceDataUrl.Visible = false;
                    this.txtDataServerUrl.Visible = false;
                    this.Height = this.Height - 40;
                }
            }
        }

        private void ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close. Hidden boxes still hold their loaded values, so those settings
            // are saved back unchanged.
            CommonIniFile.SaveAliYuyinConfig(txtClientId.Text.Trim(), txtYuYinServerUrl.Text.Trim(),txtDataServerUrl.Text.Trim());
        }
    }
}
