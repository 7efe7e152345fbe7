/*
 * Runs live two-channel speech recognition. A timer pulls recorded audio from the device every
 * second and sorts the chunks by channel into two queues. One worker thread per channel opens an
 * engine session, sends each chunk, and passes the text both to the chat view and to a message
 * list. Start must run first, because it builds the queues, sessions and channel settings that
 * everything else reads. Stop ends the timer and the workers, drains both queues together with the
 * final end-flagged chunk, closes the sessions and the engine, and writes the collected messages
 * as JSON beside the audio file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Timers;
using Talrilix.SpeechPlatform.App;
using Talrilix.SpeechPlatform.Model;
using Talrilix.SpeechPlatform.Utils;
using Newtonsoft.Json;
using TalriLix.BaseUtils;
using System.Threading;

namespace Talrilix.SpeechPlatform.Service
{
    /// <summary>
    /// Handles one recording run at a time; each Start rebuilds the queues, the session slots and
    /// the message list.
    /// </summary>
    public class JTVoiceSpeechRecognize
    {
        /// <summary>
        /// 引擎接口实例
        /// </summary>
        private VoiceTranslateChatControl _voiceTranslateChatControl;

        /// <summary>
        /// The setter casts to JTVoiceConfig, so assigning any other type throws
        /// InvalidCastException. It must be set before CheckRunEnv or Start, which read the server
        /// address, port, folder and BiluId from it.
        /// </summary>
        public object VoiceConfig
        {
            get { return _voiceConfig; }
            set { _voiceConfig = (JTVoiceConfig)value; }
        }

        /// <summary>
        /// 语音配置
        /// </summary>
        private JTVoiceConfig _voiceConfig;
        /// <summary>
        /// 是否为最后一段语音
        /// </summary>
        private bool _isLast = false;

        /// <summary>
        /// 语音设备
        /// </summary>
        private JTVoiceDevice _voiceDevice;

        /// <summary>
        /// Raises requestSpeechRecognition on a thread-pool thread; Start sets its interval to one
        /// second.
        /// </summary>
        private System.Timers.Timer requestTimer = new System.Timers.Timer();

        private JTVoiceEntity _jtVoiceEntity = null;
        /// <summary>
        /// Stays null until Stop reaches its save step, which puts a new entity here for the run
        /// just ended.
        /// </summary>
        public JTVoiceEntity JTVoiceData
        {
            get { return _jtVoiceEntity; }
        }

        /// <summary>
        /// Holds only the name of the current run's wav file, without its folder; Stop copies it
        /// into the entity.
        /// </summary>
        private string audioFileName = "";
       
        /// <summary>
        /// ShowContent appends every message it displays during a run; Stop serializes the list and
        /// then replaces it with an empty one.
        /// </summary>
        private List<VoiceFileMsg> voiceTextList;

        /// <summary>
        /// Holds the session handle and open flag for each channel, keyed 0 and 1. initVariable
        /// creates it, so Start must run before anything reads it.
        /// </summary>
        private Dictionary<int, SessionInfo> dicRequestData = null;

        /// <summary>
        /// Gives each channel's URL and language, both copied from _channelInfo in initVariable.
        /// </summary>
        Dictionary<int, ChannelInfo> _dicChannelInfo = new Dictionary<int, ChannelInfo>();//通道状态
        /// <summary>
        /// Keeps, per channel, the start time and text of the latest sentence shown. DoServicePost
        /// uses it to drop repeats and to close a sentence when a new one begins.
        /// </summary>
        Dictionary<int, LastResultInfo> _dicLastResult = new Dictionary<int, LastResultInfo>();//最近通道识别信息

        /// <summary>
        /// Loop conditions of the two workers. Stop clears them, and a worker also clears its own
        /// flag when it cannot open a session.
        /// </summary>
        bool _isLeftStart = false;
        bool _isRightStart = false;
        /// <summary>
        /// A worker tries to open its session only on its first idle pass, while its counter is 0.
        /// The counter then stays at 1, so later idle passes just sleep 10 ms.
        /// </summary>
        int _leftCount = 0;
        int _rightCount = 0;
        /// <summary>
        /// Kept so that Stop can join both threads.
        /// </summary>
        Thread leftChanelQueue;
        Thread rightChanelQueue;


        /// <summary>
        /// v1:输入语言列表（LanguageType）：
        /// LanguageTypeChinese = 0,
        ///LanguageTypeCantonese = 1,
        ///LanguageTypeMinnanese = 2,
        ///LanguageTypeMandarinEnglish = 3,
        ///LanguageTypeUyghur = 4,
        ///LanguageTypeTibetan = 5,
        ///LanguageTypeMongolian = 6
        /// v3:开放粤普，需要根据软件开放的语言类型设置
        /// </summary>
        List<ChannelInfo> _channelInfo = new List<ChannelInfo>();
        
        /// <summary>
        /// Audio chunks handed from the timer thread to the worker threads. Each queue is locked
        /// on itself for every Enqueue and Dequeue.
        /// </summary>
        private Queue<MemoryStreamInfo> _leftChannelInfo = new Queue<MemoryStreamInfo>();
        private Queue<MemoryStreamInfo> _rightChannelInfo = new Queue<MemoryStreamInfo>();

        /// <summary>
        /// Channel of the last paragraph result shown, or -1 before any. A previous sentence is
        /// closed early only when the same channel speaks again.
        /// </summary>
        int lastChannelNum = -1;

        /// <summary>
        /// Held by each channel's thread from the check of lastChannelNum through the display to
        /// the update of lastChannelNum and _dicLastResult, so the other channel cannot slip in.
        /// </summary>
        private readonly object _showLock = new object();

        /// <summary>
        /// Creates the device and both last-result slots and wires the timer once. No engine
        /// session is opened until StartSpeechRecognition.
        /// </summary>
        public JTVoiceSpeechRecognize(VoiceTranslateChatControl voiceTranslateChatControl)
        {
            _voiceTranslateChatControl = voiceTranslateChatControl;
          
            _voiceDevice = new JTVoiceDevice();

            _dicLastResult = new Dictionary<int, LastResultInfo>();

            // Slots 0 and 1 match the channel numbers used throughout the class.
            _dicLastResult.Add(0, new LastResultInfo());
            _dicLastResult.Add(1, new LastResultInfo());

            //语音识别的请求的计时器
            requestTimer.Elapsed += new ElapsedEventHandler(requestSpeechRecognition);
        }

        /// <summary>
        /// Returns true once the engine service is up, recording has begun and both workers are
        /// running. Returns false if the engine service will not start or if any step throws; a
        /// thrown error is logged first. Sessions are opened later by the workers, so true does not
        /// mean they exist yet.
        /// </summary>
        public bool StartSpeechRecognition()
        {
            string errorMsg = string.Empty;

            try
            {
                // Must come first, because it rebuilds the queues and session slots that the timer
                // and workers read.
                initVariable();

                _voiceDevice.IniSound(1);

                // The address is passed as "server:port"; a host with the default Port gives
                // "host:80".
                if (!VoiceSdkManage.StartEngineService(string.Format("{0}:{1}", _voiceConfig.ServerIPAddress, _voiceConfig.Port), out errorMsg))
                {
                    //可能是license文件错误或引擎还未启动或网络错误
                    return false;
                }
                voiceTextList = new List<VoiceFileMsg>();

                // The device is polled for buffered audio once per second.
                requestTimer.Interval = 1000;

                if (_voiceDevice != null)
                {
                    //创建本地录音文件夹
                    if (!Directory.Exists(_voiceConfig.AudioSaveFolder))
                    {
                        Directory.CreateDirectory(_voiceConfig.AudioSaveFolder);
                    }

                    SoundFileInfo soundFile = new SoundFileInfo();
                    // The wav name is the time of day down to milliseconds, so 14:05:09.123 gives
                    // 140509123.wav. The device receives the path without the suffix and the
                    // suffix on its own.
                    string fileName = DateTime.Now.ToString("HHmmssfff");
                    audioFileName = $"{fileName}.wav";
                    soundFile.FileName = $"{_voiceConfig.AudioSaveFolder}\\{fileName}";
                    soundFile.SuffixName = ".wav";
                    _voiceDevice.SetFileName(soundFile);


                    //启动计时器 进行语音识别
                    _voiceDevice.RecStart();
                    // Reset before the timer starts, so that its first tick asks for ordinary
                    // audio rather than final audio.
                    _isLast = false;
                    requestTimer.Start();
                    Logger.Info("开始语音识别");
                }
                
                // Both flags are set before the threads start; otherwise a thread could find its
                // loop flag false and exit at once.
                _isLeftStart = _isRightStart = true;
                _leftCount = _rightCount = 0;
                // The left channel (0) is served by AskThread and the right channel (1) by
                // AnswerThread.
                leftChanelQueue = new Thread(AskThread);
                leftChanelQueue.IsBackground = true;
                leftChanelQueue.Start();

                rightChanelQueue = new Thread(AnswerThread);
                rightChanelQueue.IsBackground = true;
                rightChanelQueue.Start();

              
                return true;

            }
            catch (Exception ex)
            {
                Logger.Error($"初始化捷通华声语音设备失败，{ex.Message}");
            }

            return false;
        }

        /// <summary>
        /// Order matters: the timer and the worker threads stop first; then the chunks still queued
        /// and the device's final chunk (end flag) go to each open session here, so the sentence in
        /// progress is shown and saved before the sessions end.
        /// </summary>
        public void StopSpeechRecognition()
        {
            try
            {
                //停止语音转写
                _voiceDevice?.RecStop();
                // Makes the next requestSpeechRecognition call fetch the device data with end flag
                // 1.
                _isLast = true;
                requestTimer.Stop();

                // The workers end their loops after the chunk in hand, so none is cut off midway.
                _isLeftStart = _isRightStart = false;
                // Join waits for each worker to end; a worker busy in DoServicePost finishes that
                // call first.
                leftChanelQueue?.Join();
                rightChanelQueue?.Join();
                // Called directly rather than by the timer. With _isLast set, it pulls the
                // remaining audio with end flag 1 and queues it behind any chunks still waiting.
                requestSpeechRecognition(null, null);
                // Each queue is drained in order, left before right, so a channel's end-flagged
                // chunk is sent after its earlier chunks. Chunks for a channel whose session is
                // already closed are dropped.
                foreach (Queue<MemoryStreamInfo> queue in new[] { _leftChannelInfo, _rightChannelInfo })
                {
                    while (queue.Count > 0)
                    {
                        MemoryStreamInfo memory;
                        lock (queue) memory = queue.Dequeue();
                        if (dicRequestData[memory.Num].IsGetSession)
                        {
                            DoServicePost(memory);
                        }
                    }
                }

                // Closes any session still open, for example one whose end-flagged chunk was never
                // sent. speechRecognize clears IsGetSession whenever it closes a session itself,
                // so no session is stopped twice.
                for (int i = 0; i < 2; i++)
                {
                    if (dicRequestData[i].IsGetSession)//是否存在解码通道的连接
                    {
                        string errorMsg = "";
                        VoiceSdkManage.StopSession(dicRequestData[i].Session, out errorMsg);
                        if (!string.IsNullOrEmpty(errorMsg))
                        {
                            Logger.Warn($"结束会话异常：{errorMsg}");
                        }
                    }
                }

                // The engine service stops only after every open session has been stopped.
                VoiceSdkManage.StopEngineService();

                // A new entity is made on each Stop, so the previous run's data is replaced even
                // if the save below fails.
                _jtVoiceEntity = new JTVoiceEntity();
                try
                {
                    // The whole message list is written as a single JSON array.
                    string content = JsonConvert.SerializeObject(voiceTextList);
                    // The name is BiluId, an underscore, fourteen digits of the stop time and
                    // .txt; a BiluId of A1 gives A1_ followed by those digits.
                    string recognizeFileName = $"{_voiceConfig.BiluId}_{DateTime.Now.ToString("yyyyMMddHHmmss")}.txt";
                    string fileSavePath = $"{_voiceConfig.AudioSaveFolder}\\{recognizeFileName}";
                    // If a file of that name already exists, as with two stops in the same second,
                    // nothing is written, yet the entity still names that file.
                    if (!File.Exists(fileSavePath))
                    {
                        // Recreates the audio folder if it was removed after Start;
                        // CreateDirectory does nothing when the folder exists.
                        Directory.CreateDirectory(Path.GetDirectoryName(fileSavePath));
                        using (FileStream fs = new FileStream(fileSavePath, FileMode.Create, FileAccess.Write))
                        {
                            // Encoding.Default depends on the platform and system settings (UTF-8
                            // on .NET Core), so a reader of the file must decode with the same
                            // encoding.
                            byte[] info = System.Text.Encoding.Default.GetBytes(content);
                            fs.Write(info, 0, info.Length);
                            fs.Flush();
                            fs.Close();
                        }
                    }

                    _jtVoiceEntity.BiluId = _voiceConfig.BiluId;
                    _jtVoiceEntity.AudioFileName = audioFileName;
                    _jtVoiceEntity.TextFileName = recognizeFileName;
                    _jtVoiceEntity.Text = content;
                   
                    //清空
                    voiceTextList = new List<VoiceFileMsg>();
                }
                catch (Exception ex)
                {
                    Logger.Error($"保存捷通语音识别文本异常。错误：{ex.Message}");
                }

                
            }
            catch (Exception ex)
            {
                Logger.Error($"停止捷通语音识别异常。错误：{ex.Message}");
            }
        }

       



        /// <summary>
        /// Returns false with a message when the server cannot be reached or no capture device is
        /// found. The network is checked first, so a missing device is reported only when the
        /// server is reachable.
        /// </summary>
        public bool CheckRunEnv(out string errorMsg)
        {
            errorMsg = string.Empty;
            try
            {         
                if (!NetworkCheck.CheckNetworkIsConnected(_voiceConfig.ServerIPAddress, 5))
                {
                    errorMsg = $"无法连接到服务器：{_voiceConfig.ServerIPAddress}，请检查网络是否正常。";
                    return false;
                }

                if (!_voiceDevice.CheckDevice())
                {
                    errorMsg = $"未检测到语音采集设备，请检查语音设备是否正常连接。";
                    return false;
                }
            }
            catch
            {

            }

            return true;
        }

        /// <summary>
        /// Resets all per-run state, so a second Start begins with fresh queues, closed session
        /// slots and no remembered sentence.
        /// </summary>
        private void initVariable()
        {
            _leftChannelInfo = new Queue<MemoryStreamInfo>();
            _rightChannelInfo = new Queue<MemoryStreamInfo>();

            // A new SessionInfo starts with IsGetSession false and a zero handle, so each worker's
            // first idle pass opens a session.
            dicRequestData = new Dictionary<int, SessionInfo>();
           
            dicRequestData.Add(0, new SessionInfo());
            dicRequestData.Add(1, new SessionInfo());

            // A new run starts with no sentence seen, so nothing of the previous run is closed or repeated.
            _dicLastResult[0] = new LastResultInfo();
            _dicLastResult[1] = new LastResultInfo();
            lastChannelNum = -1;

            // Both channels get an empty URL and language 0; DoServicePost passes these values
            // along and ShowContent records the language.
            _channelInfo = new List<ChannelInfo>();
            _channelInfo.Add(new ChannelInfo() { Url = "", Lan = 0 });
            _channelInfo.Add(new ChannelInfo() { Url = "", Lan = 0 });

            _dicChannelInfo = new Dictionary<int, ChannelInfo>();

            // Copies are made, so changes to _dicChannelInfo leave _channelInfo as it is.
            _dicChannelInfo[0] = new ChannelInfo() { Url = _channelInfo[0].Url, Lan = _channelInfo[0].Lan };
            _dicChannelInfo[1] = new ChannelInfo() { Url = _channelInfo[1].Url, Lan = _channelInfo[1].Lan };
        }

        /// <summary>
        /// 开启单次语音转写请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void requestSpeechRecognition(object sender, ElapsedEventArgs e)
        {

            int endFlag = 0;//转写结束标志
            // On the final call this method also stops the timer, so no later tick can pull data
            // after the end flag.
            if (_isLast)
            {
                requestTimer.Stop();//停止计时器
                endFlag = 1;
                Logger.Info("结束标记，计时器停止。");
            }
            else
            {
                endFlag = 0;
            }



            // Returns the chunks to send, each tagged with a channel number and an end flag.
            List<MemoryStreamInfo> streamList = _voiceDevice.GetMemoryData(endFlag);
            if(streamList.Count > 0)
            {
                for(int i=0;i<streamList.Count;i++)
                {
                    // Chunks whose Num is neither 0 nor 1 are ignored.
                    if (streamList[i].Num == 0)//左边声道
                    {
                        lock (_leftChannelInfo) _leftChannelInfo.Enqueue(streamList[i]);
                        Logger.Info($"左声道：{streamList[i].stream.ToArray().Length }");
                    }
                    else if (streamList[i].Num == 1)//右边声道
                    {
                        lock (_rightChannelInfo) _rightChannelInfo.Enqueue(streamList[i]);
                        Logger.Info($"右声道：{streamList[i].stream.ToArray().Length}");
                    }
                }
            }
        }

        /// <summary>
        /// Worker for channel 0. It sends queued chunks one at a time in arrival order, and on its
        /// first idle pass opens the channel's session. If that fails it logs the error and leaves
        /// its loop, and Stop later drops the chunks still queued for it.
        /// </summary>
        private void AskThread()
        {
            while (_isLeftStart)
            {
                try
                {
                    // Count is read before the lock is taken. While the run lasts only this thread
                    // dequeues, so a nonzero count still has an item once the lock is held.
                    if (_leftChannelInfo.Count > 0)
                    {
                        MemoryStreamInfo memory;
                        lock (_leftChannelInfo) memory = _leftChannelInfo.Dequeue();
                        DoServicePost(memory);
                    }
                    else
                    {
                        if (_leftCount == 0)
                        {
                            _leftCount++;
                            string error = initChannel(0);
                            if (!string.IsNullOrEmpty(error))
                            {
                                _isLeftStart = false;
                                Logger.Info(error);
                            }
                        }
                        else
                        {
                           
                            Thread.Sleep(10);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in a pass is logged, and the loop carries on after 10 ms.
                    Logger.Info($"问线程队列无数据:{ex.Message}");
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Runs the same loop as AskThread, for channel 1 and its queue.
        /// </summary>
        private void AnswerThread()
        {
            while (_isRightStart)
            {
                try
                {
                    if (_rightChannelInfo.Count > 0)
                    {
                        MemoryStreamInfo memory;
                        lock (_rightChannelInfo) memory = _rightChannelInfo.Dequeue();
                        DoServicePost(memory);
                    }
                    else
                    {
                        if (_rightCount == 0)
                        {
                            _rightCount++;
                            string error = initChannel(1);
                            if (!string.IsNullOrEmpty(error))
                            {
                                _isRightStart = false;
                                Logger.Info(error);
                            }
                        }
                        else
                        {
                            Thread.Sleep(10);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Info($"答线程队列无数据:{ex.Message}");
                    Thread.Sleep(10);
                }
            }
        }
        /// <summary>
        /// Sends one chunk through speechRecognize and decides how to show the text. With a
        /// starttime key the result is a paragraph: unchanged text is dropped, while the first
        /// result or a repeated start time updates the sentence in progress with sentence 0. A new
        /// start time on the channel that spoke last first re-shows the previous text with sentence
        /// 1 to close it. Without starttime the text is shown as it comes. Errors and exceptions
        /// show nothing.
        /// </summary>
        private void DoServicePost(MemoryStreamInfo Memory)
        {
            try
            {
                Logger.Info($"{Memory.Num}_{Memory.EndFlag}");
                Dictionary<string, string> Recognize_info = new Dictionary<string, string>();
                Dictionary<string, object> extraData = new Dictionary<string, object>();

                // An empty chunk is skipped unless it carries the end flag, which must still reach
                // the engine so the session finishes.
                if (Memory.EndFlag == 0 && Memory.stream.Length == 0)
                {
                    return;
                }
                
               
                //打开服务
                extraData.Add("EndFlag", Memory.EndFlag);
                RecognizeRequestInfo info = new RecognizeRequestInfo()
                {
                    Url = _dicChannelInfo[Memory.Num].Url,
                    Stream = Memory.stream,
                    Channel = Memory.Num,
                    ExtraData = extraData,
                };
                // Runs outside _showLock, so one channel's engine call does not hold up the other
                // channel's display.
                Recognize_info = speechRecognize(info);

                lock (_showLock)
                {
                    if (!Recognize_info.ContainsKey("error"))
                    {
                        Logger.Info($"result:{Recognize_info["result"] }");
                        // An empty result shows nothing and keeps the remembered sentence.
                        if (string.IsNullOrEmpty(Recognize_info["result"]))
                        {
                            return;
                        }
                        if (Recognize_info.ContainsKey("starttime"))//段落显示
                        {
                            Logger.Debug($"startTime:{Recognize_info["starttime"]}，_dicLastResult[Memory.Num].StartTime:{_dicLastResult[Memory.Num].StartTime}");

                            if (Recognize_info["result"] == _dicLastResult[Memory.Num].ResultText)
                            {
                                return;
                            }
                            // Suppose the last start is 1200 with text A. A result at 1200 with
                            // text AB is shown with sentence 0. Then a result at 3400 with text C
                            // on the same channel re-shows AB with sentence 1 and shows C with no
                            // sentence key, so C's IsWordEnd stays 0. A non-numeric starttime
                            // throws here and nothing is shown.
                            int startTime = Convert.ToInt32(Recognize_info["starttime"]);
                            // A StartTime of -1 is read as no earlier sentence on this channel.
                            if (_dicLastResult[Memory.Num].StartTime == -1 || startTime == _dicLastResult[Memory.Num].StartTime)
                            {
                                Recognize_info.Add("sentence", "0");
                            }
                            else if (startTime != _dicLastResult[Memory.Num].StartTime && lastChannelNum == Memory.Num)
                            {
                                Dictionary<string, string> resultInfo = new Dictionary<string, string>();
                                resultInfo.Add("result", _dicLastResult[Memory.Num].ResultText);
                                resultInfo.Add("sentence", "1");
                                ShowContent(resultInfo, Memory.Num, _dicChannelInfo[Memory.Num].Lan);
                            }
                            ShowContent(Recognize_info, Memory.Num, _dicChannelInfo[Memory.Num].Lan);
                            // Updated for every paragraph result shown, so the next result is
                            // compared with this one.
                            lastChannelNum = Memory.Num;
                            _dicLastResult[Memory.Num].StartTime = startTime;
                            _dicLastResult[Memory.Num].ResultText = Recognize_info["result"];
                        }
                        else//计时显示
                        {
                            // Timed results skip the repeat check and leave _dicLastResult
                            // unchanged.
                            ShowContent(Recognize_info, Memory.Num, _dicChannelInfo[Memory.Num].Lan);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Drops null content, a missing or empty result, and one-character results. Otherwise it
        /// builds a message, pushes it to the chat control and appends it to voiceTextList. Every
        /// call comes from inside DoServicePost's _showLock, so the two channels never append at
        /// the same moment.
        /// </summary>
        private void ShowContent(Dictionary<string, string> content, int num, int lanType)
        {
            if (content != null)
            {
                if (content.ContainsKey("result") && !string.IsNullOrEmpty(content["result"]) && content["result"].Length > 1)
                {
                    VoiceFileMsg msg = new VoiceFileMsg();
                    // The cast binds before the addition, so channel 0 becomes VoiceChannel value
                    // 1 and channel 1 becomes value 2.
                    msg.VoiceChannel = (VoiceChannel)num + 1;
                    msg.VoiceLanguage = lanType;
                    msg.createTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    msg.VoiceText = content["result"];
                    if (content.ContainsKey("sentence"))
                    {
                        // Without a sentence key, IsWordEnd keeps its default of 0.
                        msg.IsWordEnd = Convert.ToInt32(content["sentence"]);
                    }
                    _voiceTranslateChatControl.AddContent(msg);
                    voiceTextList.Add(msg);
                }
            }
        }

        /// <summary>
        /// 初始化声道
        /// </summary>
        /// <param name="channelNum"></param>
        private string initChannel(int channelNum)
        {
            string errorMsg = string.Empty;
            // Opens a session only if the channel has none. Returns an empty string on success or
            // when one is already open; otherwise it returns the engine's error text and the slot
            // stays closed.
            if (!dicRequestData[channelNum].IsGetSession)
            {
                IntPtr ptr = IntPtr.Zero;
                ptr = VoiceSdkManage.StartSession(out errorMsg);
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    return errorMsg;
                }
                dicRequestData[channelNum].Session = ptr;
                dicRequestData[channelNum].IsGetSession = true;
                Logger.Info("创建" + channelNum + "_" + ptr.ToString() + " " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff"));
            }
            return "";
        }



        


        /// <summary>
        /// Sends a chunk's bytes to the channel's session and returns the engine's key/value
        /// result, or a dictionary whose only key is "error". For a final chunk it also closes the
        /// session and clears IsGetSession, even when the engine reported an error, so Stop does
        /// not close it again.
        /// </summary>
        private Dictionary<string, string> speechRecognize(RecognizeRequestInfo request)
        {
            try
            {
                string errorMsg = "";

                int isLast = Convert.ToInt32(request.ExtraData["EndFlag"]);
                Dictionary<string, string> resultDic = VoiceSdkManage.GetRecognizeData(dicRequestData[request.Channel].Session, request.Stream.ToArray(), isLast, out errorMsg);
                if (isLast == 1 && dicRequestData[request.Channel].IsGetSession)
                {
                    dicRequestData[request.Channel].IsGetSession = false;
                    string errorMsgTemp = "";
                    VoiceSdkManage.StopSession(dicRequestData[request.Channel].Session, out errorMsgTemp);
                    if (!string.IsNullOrEmpty(errorMsgTemp))
                    {
                        Logger.Warn($"结束会话异常：{errorMsgTemp}");
                    }
                }
                if (!string.IsNullOrEmpty(errorMsg))
                {
                    Dictionary<string, string> streamDict = new Dictionary<string, string>();
                    streamDict.Add("error", errorMsg);
                    // An error beginning with this text marks the session as no longer open, so
                    // Stop neither sends to it nor calls StopSession for it.
                    if (errorMsg.StartsWith("获取识别结果异常"))
                    {
                        dicRequestData[request.Channel].IsGetSession = false;
                    }

                    return streamDict;
                }
                return resultDic;
            }
            catch(ThreadAbortException)
            {
                return new Dictionary<string, string>();
            }
            catch (Exception ex)
            {
                Logger.Error($"[捷通语音]获取识别结果异常：{ex}");
                Dictionary<string, string> streamDict = new Dictionary<string, string>();
                streamDict.Add("error", ex.Message);
                return streamDict;
            }

        }

    }

    /// <summary>
    /// Holds one channel's engine session handle and whether it is open. The flag decides whether
    /// initChannel opens a new session, and whether Stop sends leftover chunks and calls
    /// StopSession.
    /// </summary>
    public class SessionInfo
    {
        public IntPtr Session { get; set; }
        public bool IsGetSession { get; set; }
    }

}
