using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Talrilix.SpeechPlatform.Utils;

namespace Talrilix.Examples.Speech
{
    /// <summary>
    /// The HTTP speech helpers (Talrilix.SpeechPlatform Utils/HttpHelper) against the services at the URL on the form
    /// (the stand-in stubs/SpeechHttp): translate the text, synthesise it to a WAV under Audio/, and
    /// transcribe the last synthesised WAV's samples back.
    /// </summary>
    public static class HttpSpeech
    {
        public static Control Row(Action<string> write)
        {
            var row = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            var url = new TextBox { Text = "http://127.0.0.1:8095/", Width = 180 };
            var text = new TextBox { Text = "1+1=2 & 你好", Width = 180 };
            string wav = null;
            row.Controls.Add(url);
            row.Controls.Add(text);
            Add(row, "翻译", () => "翻译：" + HttpHelper.LanguageTranslate(url.Text + "translate.php", text.Text), write);
            Add(row, "合成", () => "合成：" + (wav = HttpHelper.LanguangePlay(url.Text + "tts.php", text.Text)), write);
            Add(row, "转写", () =>
            {
                if (wav == null || !File.Exists(wav)) return "转写：先合成";
                // the samples after the 44-byte header of the synthesised WAV, as one stream ended by islast
                var pcm = new MemoryStream(File.ReadAllBytes(wav).Skip(44).ToArray());
                var result = HttpHelper.LanguageTranscription(url.Text + "asr.php", pcm, 1, Guid.NewGuid().ToString("N"), 1);
                return "转写：" + string.Join("，", result.Select(r => r.Key + "=" + r.Value));
            }, write);
            return row;
        }

        private static void Add(FlowLayoutPanel row, string text, Func<string> call, Action<string> write)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (s, e) => ThreadPool.QueueUserWorkItem(_ => write(call()));
            row.Controls.Add(button);
        }
    }
}
