/*
 * Wraps a YJASR speech recognizer and re-raises its recognition results and device errors through
 * this class's own events. Initialize must be called first: it subscribes the handlers and calls
 * Init. StartAliVoice then checks the channel count and starts recognition. StopAliVoice
 * unsubscribes and stops. Results without an error are serialized to JSON before being raised.
 */
using YJYJSLibrary;
using Newtonsoft.Json;

namespace Talrilix.AliVoice
{
    /// <summary>
    /// 阿里云语音服务类，提供语音识别功能
    /// </summary>
    public class AliVoiceService
    {
        #region 定义委托事件
        public delegate void AliVoiceDataCallBack(string result, string error);
        public delegate void AliVoiceDeviceErrorInfoCallBack(string error);
        #endregion
        
        private YJASR asr;

        #region 定义的事件
        public event AliVoiceDataCallBack AliVoiceDataReceived;
        public event AliVoiceDeviceErrorInfoCallBack AliVoiceDeviceErrorInfo;
        #endregion

        public AliVoiceService()
        {
            asr = new YJASR();
        }

        #region 公共方法

        /// <summary>
        /// 初始化服务
        /// </summary>
        /// <param name="apiUrl"></param>
        /// <param name="pandoraPath"></param>
        public void Initialize(string apiUrl, string pandoraPath)
        {
            // Each call adds another subscription, so calling this twice raises every event twice,
            // and StopAliVoice removes only one of each.
            asr.DataReceived += Asr_DataReceived;
            asr.DeviceErrorInfo += Asr_DeviceErrorInfo;
            asr.Init(apiUrl, pandoraPath);
        }

        /// <summary>
        /// 设备错误信息返回
        /// </summary>
        /// <param name="error"></param>
        private void Asr_DeviceErrorInfo(string error)
        {
            AliVoiceDeviceErrorInfo?.Invoke(error);
        }

        /// <summary>
        /// 语音识别结果返回
        /// </summary>
        /// <param name="result"></param>
        /// <param name="error"></param>
        private void Asr_DataReceived(RecognitionResult result, string error)
        {
            // Results that carry a non-empty error are dropped, so subscribers only ever receive a
            // null or empty error string.
            if (string.IsNullOrEmpty(error))
            {
                AliVoiceDataReceived?.Invoke(JsonConvert.SerializeObject(result), error);
            }
        }

        /// <summary>
        /// 启动语音识别，传入通道数，1~4
        /// </summary>
        /// <param name="channelCount"></param>
        public string StartAliVoice(int channelCount)
        {
            // For example, 0 or 5 returns this message without calling Start, while 1 to 4
            // proceed.
            if (channelCount < 1 || channelCount > 4)
            {
                return "通道数不正确，只能在1~4之间！";
            }
            string error = string.Empty;
            asr.Start(channelCount, ref error);
            // Returns whatever Start wrote into error, or empty if Start left it unchanged.
            return error;
        }

        /// <summary>
        /// 停止语音识别
        /// </summary>
        public void StopAliVoice()
        {
            if (asr != null)
            {
                // Unsubscribing before Stop keeps anything raised during Stop from reaching
                // subscribers, and Initialize must run again before a restart delivers events.
                asr.DataReceived -= Asr_DataReceived;
                asr.DeviceErrorInfo -= Asr_DeviceErrorInfo;
                asr.Stop();
            }
        }

        #endregion
    }
}
