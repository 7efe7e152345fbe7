// Stand-in for XunSoundAsrSdk.XunSoundAsrSdkApi (the XunSound streaming speech recognition SDK and its
// microphones). The microphones are the audio files *.wav in the folder named by the environment variable
// XUNSOUND_MIC_DIR (else "mic" beside the program), each named by its file name; a microphone's
// transcript is the .txt file beside its audio, one message a line: "index|starttime|endtime|text"
// (index is the speaker channel). Start saves the audio to the path given by SaveAudio and hands the
// transcript's messages, in order, to the text callback on a thread of its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace XunSoundAsrSdk
{
    public class XunSoundAsrSdkApi
    {
        public enum XunSoundAsrSdkApiType
        {
            XunSoundAsrSdkApiType_Streaming = 0
        }

        public class XunSoundAsrSdkApiMsg
        {
            public int index;
            public int starttime;
            public int endtime;
            public string msg;
        }

        public delegate void XunSoundAsrSdkApiTxtCallback(XunSoundAsrSdkApiMsg data);

        public delegate bool XunSoundAsrSdkApiAudioDropsCallback(string micName);

        private XunSoundAsrSdkApiTxtCallback _txtCallback;
        private XunSoundAsrSdkApiAudioDropsCallback _dropsCallback;
        private string _serverIp;
        private int _serverPort;
        private string _audioPath;
        private string _lastError = "";
        private Thread _thread;
        private volatile bool _started;

        private static string MicDir => Environment.GetEnvironmentVariable("XUNSOUND_MIC_DIR") is string dir && dir.Length > 0
            ? dir
            : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mic");

        public void XunSoundAsrSdkApiRegTxtCallback(XunSoundAsrSdkApiTxtCallback callback)
        {
            _txtCallback = callback;
        }

        public void XunSoundAsrSdkApiRegDropsCallback(XunSoundAsrSdkApiAudioDropsCallback callback)
        {
            _dropsCallback = callback;
        }

        public List<string> XunSoundAsrSdkApiGetMicList()
        {
            if (!Directory.Exists(MicDir)) return new List<string>();
            return Directory.GetFiles(MicDir, "*.wav").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n).ToList();
        }

        public void XunSoundAsrSdkApiSetServerInfo(string ip, int port)
        {
            _serverIp = ip;
            _serverPort = port;
        }

        public void XunSoundAsrSdkApiSaveAudio(string audioPath, string arg1, string arg2, string arg3, string arg4)
        {
            _audioPath = audioPath;
        }

        public bool XunSoundAsrSdkApiIsStart()
        {
            return _started;
        }

        public bool XunSoundAsrSdkApiStart(string micName, XunSoundAsrSdkApiType type)
        {
            var audio = Path.Combine(MicDir, micName + ".wav");
            if (!File.Exists(audio))
            {
                _lastError = "麦克风不存在：" + micName;
                if (_dropsCallback != null) _dropsCallback(micName);
                return false;
            }
            if (string.IsNullOrEmpty(_serverIp))
            {
                _lastError = "未设置识别服务地址";
                return false;
            }
            if (!string.IsNullOrEmpty(_audioPath))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_audioPath));
                File.Copy(audio, _audioPath, true);
            }
            var transcript = Path.ChangeExtension(audio, ".txt");
            var lines = File.Exists(transcript) ? File.ReadAllLines(transcript, Encoding.UTF8) : new string[0];
            _started = true;
            _thread = new Thread(() => Feed(lines)) { IsBackground = true };
            _thread.Start();
            return true;
        }

        public bool XunSoundAsrSdkApiStop()
        {
            _started = false;
            return true;
        }

        public void XunSoundAsrSdkApiDestory()
        {
            _started = false;
            _thread = null;
        }

        public string XunSoundAsrSdkApiGetLastError()
        {
            return _lastError;
        }

        private void Feed(string[] lines)
        {
            foreach (var line in lines)
            {
                if (!_started) return;
                var parts = line.Split(new[] { '|' }, 4);
                if (parts.Length < 4) continue;
                _txtCallback?.Invoke(new XunSoundAsrSdkApiMsg
                {
                    index = int.Parse(parts[0]),
                    starttime = int.Parse(parts[1]),
                    endtime = int.Parse(parts[2]),
                    msg = parts[3]
                });
            }
        }
    }
}
