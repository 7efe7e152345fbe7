/*
 * Drives one streaming recognition run through a single XunSoundAsrSdkApi object. The constructor
 * registers the text and drop callbacks. StartSpeechRecognition opens a microphone against the
 * configured server and records a .wav file. Each text callback reaches DataHandle, which shows
 * the current text on the chat control and closes an utterance when the channel index or start
 * time changes. Closed utterances collect in voiceTextList. StopSpeechRecognition then appends the
 * still-open one, writes the list as JSON to a .txt file beside the audio, and exposes the result
 * through XunSoundData. VoiceConfig must be set before starting, because the folder, server and
 * file names come from it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Talrilix.SpeechPlatform.App;
using Talrilix.SpeechPlatform.Model;
using Talrilix.SpeechPlatform.Utils;
using Newtonsoft.Json;
using XunSoundAsrSdk;
using static XunSoundAsrSdk.XunSoundAsrSdkApi;

namespace Talrilix.SpeechPlatform.Bll
{
    /// <summary>
    /// 讯声语音识别服务类
    /// </summary>
    public class XunSoundSpeechRecognize
    {
        /// <summary>
        /// One SDK instance serves every run; between runs it is stopped and destroyed, not
        /// reassigned here.
        /// </summary>
        XunSoundAsrSdkApi _xunSoundAsrSdkApi = new XunSoundAsrSdkApi();
        
        /// <summary>
        /// Set on each successful start path and copied into XunSoundData at stop.
        /// </summary>
        String audioFileName;
        
        private VoiceTranslateChatControl _voiceTranslateChatControl;

        private List<VoiceFileMsg> voiceTextList; //语音转换历次文字内容 
        /// <summary>
        /// Starts as a default config and is replaced through the VoiceConfig setter.
        /// </summary>
        private XunSoundVoiceConfig _voiceConfig = new XunSoundVoiceConfig(); //语音配置 
        /// <summary>
        /// Holds the most recently shown open message; it reaches voiceTextList only when
        /// StopSpeechRecognition runs.
        /// </summary>
        private VoiceFileMsg voiceFileMsgLast; //暂存上次语音文字内容 
        /// <summary>
        /// The value -1 marks that no utterance has been seen in this run, so the first callback
        /// has nothing to close.
        /// </summary>
        private int _lastChannelNo=-1;
        private string _lastVoiceText="";
        private int _lastStarttime = 0;
        private XunSoundEntity _xunSoundEntity;

        /// <summary>
        /// 构造函数；初始化参数
        /// </summary>
        /// <param name="voiceTranslateChatControl">语音转文字界面Control</param>
        public XunSoundSpeechRecognize(VoiceTranslateChatControl voiceTranslateChatControl)
        {
            // The control receives every shown and closed message through AddContent.
            _voiceTranslateChatControl = voiceTranslateChatControl;
            // Both callbacks are registered once per instance and stay in place across start and
            // stop cycles.
            _xunSoundAsrSdkApi.XunSoundAsrSdkApiRegTxtCallback(new XunSoundAsrSdkApi.XunSoundAsrSdkApiTxtCallback(ReceiveTextInfo));
            _xunSoundAsrSdkApi.XunSoundAsrSdkApiRegDropsCallback(new XunSoundAsrSdkApi.XunSoundAsrSdkApiAudioDropsCallback(AudioMicDrops));
        }

        /// <summary>
        /// 语音识别配置用：获取录音录制语音设备
        /// </summary>
        public object VoiceConfig { get => _voiceConfig; set => _voiceConfig = (XunSoundVoiceConfig)value; }

        /// <summary>
        /// Stays null until the first stop, then holds a fresh entity after every stop, which is
        /// empty when no text was recognised.
        /// </summary>
        public XunSoundEntity XunSoundData => _xunSoundEntity;

        /// <summary>
        /// 设置回调
        /// </summary>
        /// <param name="data">返回的实体</param>
        private void ReceiveTextInfo(XunSoundAsrSdkApi.XunSoundAsrSdkApiMsg data)
        {
            try
            {
                // Every callback is echoed to the console with its index, start, end and text.
                Console.WriteLine("index:"+data.index+" start: " + data.starttime + " endtime: " + data.endtime+" mes: " +data.msg);
                // Any exception from handling is swallowed here, so nothing propagates back into
                // the SDK's callback.
                DataHandle(data);
            }
            catch (Exception)
            {
                // ignored
            }
        }

        private bool AudioMicDrops(string micName)
        {
            // Answers true for any microphone name.
            return true;
        }
        /// <summary>
        /// 开始识别
        /// </summary>
        /// <returns></returns>
        public bool StartSpeechRecognition()
        {
            // Calling start while the SDK reports it is running acts as a stop: the engine is
            // stopped and destroyed, and the method returns false without starting a new run.
            if (_xunSoundAsrSdkApi.XunSoundAsrSdkApiIsStart())
            {
                bool isStopSuccess = _xunSoundAsrSdkApi.XunSoundAsrSdkApiStop();
                if (!isStopSuccess)
                {
                    // If the stop fails, the engine is left running and the call reports false.
                    return false;
                }
                _xunSoundAsrSdkApi.XunSoundAsrSdkApiDestory();
            }
            else
            {
                // Per-run state is reset so that the first callback of a new run is not compared
                // with text from the previous run.
                _lastChannelNo = -1;
                _lastStarttime = 0;
                _lastVoiceText = "";
                voiceFileMsgLast = null;
                voiceTextList = new List<VoiceFileMsg>();

                // The name is BiluId followed by a 14-digit yyyyMMddHHmmss local stamp and .wav,
                // with no separator.
                audioFileName = $"{_voiceConfig.BiluId}{DateTime.Now.ToString("yyyyMMddHHmmss")}.wav";
                if (!Directory.Exists(_voiceConfig.AudioSaveFolder))
                {
                    Directory.CreateDirectory(_voiceConfig.AudioSaveFolder);
                }

                //如果上一次讯声对象没有释放，释放再次初始化讯声对象
                if (_xunSoundAsrSdkApi.XunSoundAsrSdkApiIsStart())
                {
                    _xunSoundAsrSdkApi.XunSoundAsrSdkApiStop();
                    _xunSoundAsrSdkApi.XunSoundAsrSdkApiDestory();
                }

                //取麦克风名
                var microphoneList=_xunSoundAsrSdkApi.XunSoundAsrSdkApiGetMicList();
                // With an empty list the fixed fallback name is used, so the check below only
                // fails when the first listed name is itself null or empty.
                var micphoneName = microphoneList.Count > 0 ? microphoneList[0] : "主声音捕获驱动程序";

                if(string.IsNullOrEmpty(micphoneName))
                {
                    MessageBox.Show("麦克风未连接！");
                    return false;
                }

                //初始化讯声对象
                _xunSoundAsrSdkApi.XunSoundAsrSdkApiSetServerInfo(_voiceConfig.ServerIPAddress, _voiceConfig.Port);
                // The audio path joins the folder and file name with a backslash; the other four
                // arguments are passed as empty strings.
                _xunSoundAsrSdkApi.XunSoundAsrSdkApiSaveAudio(string.Format("{0}\\{1}", _voiceConfig.AudioSaveFolder, audioFileName), "", "", "", "");

                // Recognition starts in streaming mode on the chosen microphone.
                bool isStart = _xunSoundAsrSdkApi.XunSoundAsrSdkApiStart(micphoneName, XunSoundAsrSdkApiType.XunSoundAsrSdkApiType_Streaming);

                if (isStart)
                {
                    return true;
                }
                else
                {
                    // On a failed start, the SDK's last error text is shown to the user.
                    MessageBox.Show(_xunSoundAsrSdkApi.XunSoundAsrSdkApiGetLastError());
                    return false;
                }
            }

            // Reached only after the running engine has been stopped and destroyed.
            return false;
        }

        /// <summary>
        /// 停止识别
        /// </summary>
        public void StopSpeechRecognition()
        {
            if (_xunSoundAsrSdkApi != null)
            {
                _xunSoundAsrSdkApi.XunSoundAsrSdkApiStop();
                _xunSoundAsrSdkApi.XunSoundAsrSdkApiDestory();
            }
            // XunSoundData is replaced on every stop, so the previous run's data is gone even when
            // this run produced no text.
            _xunSoundEntity = new XunSoundEntity();
            try
            {
                // voiceFileMsgLast is null when no non-blank text arrived since start, and then no
                // text file is written.
                if (voiceFileMsgLast != null)
                {
                    // The open utterance is added exactly as last shown, still with IsWordEnd 0,
                    // not as a closed copy.
                    voiceTextList.Add(voiceFileMsgLast);

                    string content = JsonConvert.SerializeObject(voiceTextList);
                    // 将结果保存到txt中
                    string textFileName = string.Format("{0}_{1}.txt", _voiceConfig.BiluId, DateTime.Now.ToString("yyyyMMddHHmmss"));
                    string textFilePath = string.Format("{0}\\{1}", _voiceConfig.AudioSaveFolder, textFileName);
                    // If a file with this name already exists, nothing is written, but the entity
                    // below still gets this name and the content.
                    if (!File.Exists(textFilePath))//文件不存在
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(textFilePath));
                        using (FileStream stream = new FileStream(textFilePath, FileMode.Create, FileAccess.ReadWrite))
                        {
                            // Encoding.Default is used, so the file's encoding follows the
                            // runtime's default encoding.
                            byte[] data = Encoding.Default.GetBytes(content);
                            stream.Write(data, 0, data.Length);
                            stream.Flush();
                            stream.Close();
                        }
                    }

                    _xunSoundEntity.BiluId = _voiceConfig.BiluId;
                    _xunSoundEntity.AudioFileName = audioFileName;
                    _xunSoundEntity.TextFileName = textFileName;
                    _xunSoundEntity.Text = content;
                }

                // Clearing both here makes a second stop write no file and leave XunSoundData
                // empty.
                voiceFileMsgLast = null;
                voiceTextList = new List<VoiceFileMsg>();
            }
            catch (Exception ex)
            {
                // Exceptions while saving are shown in a message box, and the entity may be left
                // partly filled.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 判断运行环境是否正常
        /// </summary>
        /// <param name="errorMsg">错误消息</param>
        /// <returns>false：不正常；true：正常。</returns>
        public bool CheckRunEnv(out string errorMsg)
        {
            errorMsg = string.Empty;

            try
            {
                // Server reachability is checked first, and a failure here skips the microphone
                // check.
                if (!NetworkCheck.CheckNetworkIsConnected(_voiceConfig.ServerIPAddress,5))
                {
                    errorMsg = string.Format("无法连接到服务器：{0}，请检查网络是否正常。", _voiceConfig.ServerIPAddress);
                    return false;
                }

                if (_xunSoundAsrSdkApi != null)
                {
                    List<string> micList = _xunSoundAsrSdkApi.XunSoundAsrSdkApiGetMicList();
                    // A null list and an empty list both count as having no capture device.
                    if (micList != null && micList.Count > 0)
                    {

                        return true;
                    }
                    else
                    {
                        errorMsg = string.Format("未检测到语音采集设备，请检查语音设备是否正常连接。", _voiceConfig.ServerIPAddress);
                        return false;
                    }
                }
            }
            catch
            {

            }

            // Reached when any check throws, because the catch is empty; the method then returns
            // true with an empty errorMsg.
            return true;

        }

   
        /// <summary>
        /// 转换后的数据添加到界面
        /// </summary>
        /// <param name="data"></param>
        private void DataHandle(XunSoundAsrSdkApiMsg data)
        {
            try
            {
                // Whitespace-only text is ignored and leaves the stored last state unchanged. A
                // null msg throws in Trim and is swallowed below.
                if (string.IsNullOrEmpty(data.msg.Trim())) return;

                // Every incoming text is shown as open with IsWordEnd 0, and the SDK's index is
                // cast straight to VoiceChannel.
                VoiceFileMsg voiceFileMsg = new VoiceFileMsg()
                {
                    VoiceText = data.msg,
                    IsWordEnd =  0  ,
                    VoiceChannel = (VoiceChannel)data.index,
                    VoiceLanguage = 0,
                    createTime=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                };

                //与上一次保存的信息进行比较 
                if (data.index != _lastChannelNo
                    || data.starttime!=_lastStarttime
                    )//判断是否转为下一个人的记录-将上一个人的记录存到voiceTextList 
                {
                    // Trace: callbacks (index 0, start 100, "he"), (0, 100, "hello") and (1, 900,
                    // "ok") show "he" and then "hello" as open. On the third, "hello" is closed
                    // for channel 0 and stored, and then "ok" is shown as open. The very first
                    // callback closes nothing because the last channel is still -1.
                    if (_lastChannelNo != -1)
                    {
                        VoiceFileMsg lastFileMsg = new VoiceFileMsg()
                        {
                            VoiceText = _lastVoiceText,
                            IsWordEnd = 1,
                            VoiceChannel = (VoiceChannel)_lastChannelNo,
                            VoiceLanguage = 0,
                            createTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                        };

                        // The closed copy repeats the last shown text with IsWordEnd 1, so the
                        // control receives that text a second time.
                        _voiceTranslateChatControl.AddContent(lastFileMsg);
                        // Only closed copies are added to voiceTextList during the run.
                        voiceTextList.Add(lastFileMsg);
                    }
                  
                }

                // The current text is shown on every callback, even when the text has not changed.
                _voiceTranslateChatControl.AddContent(voiceFileMsg);

                //记录上一次的索引号
                voiceFileMsgLast = voiceFileMsg;
                // These become the comparison values for the next callback.
                _lastChannelNo = data.index;
                _lastStarttime = data.starttime;
                _lastVoiceText = data.msg;

            }
            catch (Exception)
            {
            }
        }


    }
}
