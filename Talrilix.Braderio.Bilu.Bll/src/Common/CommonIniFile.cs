/*
 * Keeps the narrator language index, rate and volume in static fields and mirrors them to the
 * "common" section of the user config through one shared UserLocalConfigBsn. That section also
 * holds several speech-service addresses. Save methods write the values straight through. The Init
 * methods read values back, and InitializedNarrator also writes the field defaults for any
 * narrator key that is missing.
 */
using System.Windows.Forms;
using TalriLix.BaseBLL.UserConfig;

namespace Talrilix.Braderio.Bilu.Bll.Common {
    /// <summary>
    /// 公共方法-功能配置文件
    /// </summary>
    public class CommonIniFile {
        private static readonly UserLocalConfigBsn Bsn = new UserLocalConfigBsn();
        /// <summary>
        /// 语音选项
        /// </summary>
        public static int LangIndex = 0;
        /// <summary>
        /// 语速
        /// </summary>
        public static int SpeekRate = 5;
        /// <summary>
        /// 音量
        /// </summary>
        public static int SpeekVolume = 9;
        /// <summary>
        /// 保存语音配置参数
        /// </summary>
        /// <param name="langIndex"></param>
        /// <param name="rate"></param>
        /// <param name="volume"></param>
        public static void SaveNarratorConfig(int langIndex,int rate,int volume) {
            // The static fields change before anything is persisted, so the in-memory values are
            // updated even if a later SetUserConfig call throws.
            LangIndex = langIndex;
            SpeekRate = rate;
            SpeekVolume = volume;
            Bsn.SetUserConfig("common", "NarratorLangIndex", langIndex.ToString());
            Bsn.SetUserConfig("common", "NarratorRate", rate.ToString());
            Bsn.SetUserConfig("common", "NarratorVolume", volume.ToString());
        }
        /// <summary>
        /// 保存阿里语音的配置数据
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="aliYuYinServerUrl"></param>
        /// <param name="dataServerUrl"></param>
        public static void SaveAliYuyinConfig(string clientId, string aliYuYinServerUrl, string dataServerUrl) {
            Bsn.SetUserConfig("common", "ClientId", clientId);
            Bsn.SetUserConfig("common", "AliYuYinServerUrl", aliYuYinServerUrl);
            Bsn.SetUserConfig("common", "DataServerUrl", dataServerUrl);
        }
        /// <summary>
        /// 读取配置文件中的阿里语音配置数据
        /// </summary>
        /// <param name="clientId"></param>
        /// <param name="aliYuYinServerUrl"></param>
        /// <param name="dataServerUrl"></param>
        public static void InitAliYuyinConfig(out string clientId, out string aliYuYinServerUrl, out string dataServerUrl) {
            // Each out value starts as an empty string and is only replaced by a stored value that
            // is neither null nor empty, so callers never get null. Each key is read twice, once
            // to test it and once to assign it.
            clientId = string.Empty;
            aliYuYinServerUrl = string.Empty;
            dataServerUrl = string.Empty;
            if (!string.IsNullOrEmpty(Bsn.GetUserConfig("common", "ClientId"))) {
                clientId = Bsn.GetUserConfig("common", "ClientId");
            }
            if (!string.IsNullOrEmpty(Bsn.GetUserConfig("common", "AliYuYinServerUrl"))) {
                aliYuYinServerUrl = Bsn.GetUserConfig("common", "AliYuYinServerUrl");
            }
            if (!string.IsNullOrEmpty(Bsn.GetUserConfig("common", "DataServerUrl"))) {
                dataServerUrl = Bsn.GetUserConfig("common", "DataServerUrl");
            }
        }

        /// <summary>
        /// Uses the same pattern for one key: a missing or empty BianFuIpAddress gives an empty
        /// string.
        /// </summary>
        public static void InitBianFuVoiceConfig(out string ipAddress)
        {
            ipAddress = string.Empty;
            if (!string.IsNullOrEmpty(Bsn.GetUserConfig("common", "BianFuIpAddress")))
            {
                ipAddress = Bsn.GetUserConfig("common", "BianFuIpAddress");
            }
        }

        public static void InitJTVoiceConfig(out string ipAddress)
        {
            // A missing or empty JTYuYinServerUrl likewise gives an empty string.
            ipAddress = string.Empty;
            if(!string.IsNullOrEmpty(Bsn.GetUserConfig("common", "JTYuYinServerUrl")))
            {
                ipAddress = Bsn.GetUserConfig("common", "JTYuYinServerUrl");
            }
        }

        /// <summary>
        /// 初始化语音插件的相关参数
        /// </summary>
        public static void InitializedNarrator() {
            // Stored values go through int.Parse, so non-numeric text throws. A missing value is
            // filled with the current field, which holds 0, 5 or 9 unless SaveNarratorConfig
            // already ran.
            if (!string.IsNullOrEmpty(Bsn.GetUserConfig("common", "NarratorLangIndex"))) {
                LangIndex = int.Parse(Bsn.GetUserConfig("common", "NarratorLangIndex"));
            }
            else {
                Bsn.SetUserConfig("common", "NarratorLangIndex", LangIndex.ToString());
            }
            if (!string.IsNullOrEmpty(Bsn.GetUserConfig("common", "NarratorRate"))) {
                SpeekRate = int.Parse(Bsn.GetUserConfig("common", "NarratorRate"));
            }
            else {
                Bsn.SetUserConfig("common", "NarratorRate", SpeekRate.ToString());
            }
            if (!string.IsNullOrEmpty(Bsn.GetUserConfig("common", "NarratorVolume"))) {
                SpeekVolume = int.Parse(Bsn.GetUserConfig("common", "NarratorVolume"));
            }else {
                Bsn.SetUserConfig("common", "NarratorVolume", SpeekVolume.ToString());
            }

        }
    }
}
