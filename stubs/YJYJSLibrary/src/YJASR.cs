// Stand-in for YJYJSLibrary.YJASR (the Ali live speech recognition engine with its recording device).
// The device's channels are the folder given as pandoraPath: channel n is the audio file n.wav with
// its transcript n.txt beside it (one sentence a line). Start reads the transcripts of channels 1..count
// and reports each sentence by DataReceived on a thread of its own; a channel without audio is reported
// by DeviceErrorInfo. Sentences come with an error text when the recognition service at apiUrl does not
// accept a connection.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace YJYJSLibrary
{
    public delegate void DataReceivedHandler(RecognitionResult result, string error);

    public delegate void DeviceErrorInfoHandler(string error);

    public class YJASR
    {
        private string _apiUrl;
        private string _pandoraPath;
        private Thread _thread;
        private volatile bool _running;

        public event DataReceivedHandler DataReceived;

        public event DeviceErrorInfoHandler DeviceErrorInfo;

        public void Init(string apiUrl, string pandoraPath)
        {
            _apiUrl = apiUrl;
            _pandoraPath = pandoraPath;
        }

        public void Start(int channelCount, ref string error)
        {
            if (string.IsNullOrEmpty(_pandoraPath) || !Directory.Exists(_pandoraPath))
            {
                error = "语音设备未找到：" + _pandoraPath;
                return;
            }
            Stop();
            _running = true;
            _thread = new Thread(() => Run(channelCount)) { IsBackground = true };
            _thread.Start();
        }

        public void Stop()
        {
            _running = false;
            if (_thread != null && _thread != Thread.CurrentThread)
            {
                _thread.Join();
            }
            _thread = null;
        }

        private void Run(int channelCount)
        {
            var serviceError = CanConnect() ? null : "无法连接语音识别服务：" + _apiUrl;
            for (var channel = 1; channel <= channelCount && _running; channel++)
            {
                var audio = Path.Combine(_pandoraPath, channel + ".wav");
                var transcript = Path.ChangeExtension(audio, ".txt");
                if (!File.Exists(audio))
                {
                    DeviceErrorInfo?.Invoke("通道" + channel + "未连接");
                    continue;
                }
                if (!File.Exists(transcript)) continue;
                var index = 0;
                foreach (var line in File.ReadAllLines(transcript, Encoding.UTF8))
                {
                    if (!_running) return;
                    if (line.Trim().Length == 0) continue;
                    DataReceived?.Invoke(new RecognitionResult { Channel = channel, Index = ++index, Text = line.Trim() }, serviceError);
                }
            }
        }

        private bool CanConnect()
        {
            try
            {
                var uri = new Uri(_apiUrl);
                using (var client = new TcpClient())
                {
                    return client.ConnectAsync(uri.Host, uri.Port).Wait(3000) && client.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
