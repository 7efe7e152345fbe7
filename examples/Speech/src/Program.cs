using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Talrilix.AliVoice;
using Talrilix.SpeechPlatform.App;
using Talrilix.SpeechPlatform.Bll;
using Talrilix.SpeechPlatform.Model;
using Talrilix.SpeechPlatform.Service;

namespace Talrilix.Examples.Speech
{
    /// <summary>
    /// The speech parts (Talrilix.AliVoice, Talrilix.SpeechPlatform) as another program uses them: the transcript control fed by
    /// XunSound or JT live recognition (transcript saved under Audio/), Ali live recognition into a
    /// log, and the speech settings form. The stand-ins hear the inputs this example lays out beside
    /// itself: mic/demo.wav (a two-channel recording the jASR stand-in hears, with the XunSound
    /// transcript mic/demo.txt beside it) and pandora/1.wav + 1.txt (Ali channel 1). A loopback
    /// listener stands for the engines' services, which the stand-ins only connect to.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            LayOutInputs(dir);
            var service = new TcpListener(IPAddress.Loopback, 0);
            service.Start();
            var port = ((IPEndPoint)service.LocalEndpoint).Port;

            var form = new Form { Text = "语音识别", Width = 760, Height = 480 };
            var chat = new VoiceTranslateChatControl { Dock = DockStyle.Left, Width = 380 };
            var log = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 70 };
            form.Controls.Add(log);
            form.Controls.Add(buttons);
            form.Controls.Add(chat);
            Action<string> write = text => form.BeginInvoke(new Action(() => log.AppendText(text + Environment.NewLine)));
            form.Shown += (s, e) => chat.InitBrowserPage();

            var xun = new XunSoundSpeechRecognize(chat) { VoiceConfig = new XunSoundVoiceConfig { ServerIPAddress = "127.0.0.1", Port = port, BiluId = "B01" } };
            var jt = new JTVoiceSpeechRecognize(chat) { VoiceConfig = new JTVoiceConfig { ServerIPAddress = "127.0.0.1", Port = port, BiluId = "B01" } };
            var ali = new AliVoiceService();
            ali.AliVoiceDataReceived += (result, error) => write("阿里：" + result);
            ali.AliVoiceDeviceErrorInfo += error => write("阿里设备：" + error);

            Add(buttons, "讯声开始", () => write("讯声开始：" + xun.StartSpeechRecognition()));
            Add(buttons, "讯声停止", () => { xun.StopSpeechRecognition(); write("讯声转写已保存：" + xun.XunSoundData.TextFileName); });
            Add(buttons, "捷通开始", () => write("捷通开始：" + jt.StartSpeechRecognition()));
            Add(buttons, "捷通停止", () => { jt.StopSpeechRecognition(); write("捷通转写已保存：" + jt.JTVoiceData.TextFileName); });
            Add(buttons, "阿里开始", () =>
            {
                ali.Initialize("http://127.0.0.1:" + port + "/asr", Path.Combine(dir, "pandora"));
                write("阿里开始：" + ali.StartAliVoice(2));
            });
            Add(buttons, "阿里停止", () => ali.StopAliVoice());
            Add(buttons, "语音设置", () => new ConfigForm(false).ShowDialog(form));
            form.Controls.Add(HttpSpeech.Row(write));
            Application.Run(form);
            service.Stop();
        }

        private static void Add(FlowLayoutPanel panel, string text, Action click)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) => click();
            panel.Controls.Add(button);
        }

        /// <summary>Writes the demo inputs once: what each channel says is in the recording itself.</summary>
        private static void LayOutInputs(string dir)
        {
            var mic = Path.Combine(dir, "mic");
            if (!Directory.Exists(mic))
            {
                Directory.CreateDirectory(mic);
                var samples = new short[32000 * 2];
                Speak(samples, 0, 3200, "请问你的姓名？");
                Speak(samples, 1, 19000, "我叫张三。");
                Speak(samples, 0, 32000 - 18, "你住在哪里？"); // the recording ends inside this sentence
                WriteWav(Path.Combine(mic, "demo.wav"), samples);
                File.WriteAllLines(Path.Combine(mic, "demo.txt"), new[] { "1|200|900|请问你的", "1|200|1200|请问你的姓名？", "2|1200|1800|我叫张三。" }, Encoding.UTF8);
            }
            var pandora = Path.Combine(dir, "pandora");
            if (!Directory.Exists(pandora))
            {
                Directory.CreateDirectory(pandora);
                WriteWav(Path.Combine(pandora, "1.wav"), new short[3200]);
                File.WriteAllLines(Path.Combine(pandora, "1.txt"), new[] { "请问你的姓名？", "你住在哪里？" }, Encoding.UTF8);
            }
        }

        /// <summary>The jASR stand-in hears a run of non-zero samples as a sentence made of their low bytes.</summary>
        private static void Speak(short[] samples, int channel, int startFrame, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            for (var i = 0; i < bytes.Length; i++) samples[(startFrame + i) * 2 + channel] = (short)(0x100 | bytes[i]);
        }

        /// <summary>16 kHz 16-bit two-channel PCM wave.</summary>
        private static void WriteWav(string path, short[] samples)
        {
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF"));
                w.Write(36 + samples.Length * 2);
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16);
                w.Write((short)1);
                w.Write((short)2);
                w.Write(16000);
                w.Write(16000 * 4);
                w.Write((short)4);
                w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data"));
                w.Write(samples.Length * 2);
                foreach (var s in samples) w.Write(s);
            }
        }
    }
}
