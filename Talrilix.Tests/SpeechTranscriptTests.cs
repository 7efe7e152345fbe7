using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Sashulin;
using Talrilix.SpeechPlatform.App;
using Talrilix.SpeechPlatform.Model;
using Talrilix.SpeechPlatform.Service;
using Xunit;

namespace Talrilix.Tests
{
    /// <summary>The transcript: the page the transcript control shows, and the sentence in progress when JT recognition stops.</summary>
    [Collection("DbSqlite")]
    public class SpeechTranscriptTests
    {
        [Fact]
        public void JTVoice_RecordingEndingInsideASentence_KeepsThatSentenceInTheSavedTranscript()
        {
            var mic = SpeechTests.NewMic("jt.wav");
            var samples = new short[16000 * 2];
            SpeechTests.Speak(samples, 0, 3200, "请问你的姓名");
            SpeechTests.Speak(samples, 1, 16000 - 12, "我叫张三");
            SpeechTests.WriteWav(mic, 2, samples);
            var folder = SpeechTests.NewTempDir();
            var engine = new TcpListener(IPAddress.Loopback, 0);
            engine.Start();
            try
            {
                using (var form = new Form())
                {
                    var control = new VoiceTranslateChatControl();
                    form.Controls.Add(control);
                    form.Show();
                    // xunit runs shadow copies: the native engine stand-in goes beside the copied assembly as beside the built one
                    // (once: overwriting a loaded library would pull it from under the running engine).
                    var engineLibrary = Path.Combine(Path.GetDirectoryName(typeof(VoiceSdk).Assembly.Location), "libjASR.so");
                    if (!File.Exists(engineLibrary))
                        File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libjASR.so"), engineLibrary);
                    var config = new JTVoiceConfig { ServerIPAddress = "127.0.0.1", Port = ((IPEndPoint)engine.LocalEndpoint).Port, BiluId = "B05", AudioSaveFolder = folder };
                    var recognize = new JTVoiceSpeechRecognize(control) { VoiceConfig = config };
                    // A second start of the same recogniser gives the same transcript, nothing of the first run.
                    for (var run = 0; run < 2; run++)
                    {
                        Assert.True(recognize.StartSpeechRecognition());
                        SpeechTests.Pump(2000);
                        recognize.StopSpeechRecognition();

                        var saved = File.ReadAllText(Path.Combine(folder, recognize.JTVoiceData.TextFileName), Encoding.Default);
                        var lines = JsonConvert.DeserializeObject<List<VoiceFileMsg>>(saved);
                        Assert.Equal(new[] { "请问你的姓名", "我叫张三" }, lines.Select(l => l.VoiceText));
                        Assert.Equal(VoiceChannel.Two, lines[1].VoiceChannel);
                    }
                }
            }
            finally
            {
                engine.Stop();
            }
        }

        [Fact]
        public void VoiceTextControl_OpensTheShippedPageWithoutLoadError()
        {
            // The control opens the page beside the running exe, here the test host: the page the build put beside the tests goes there.
            var hostHtml = Path.Combine(Application.StartupPath, "Html");
            var placed = !Directory.Exists(hostHtml);
            Directory.CreateDirectory(hostHtml);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Html", "aqDialogue.html"), Path.Combine(hostHtml, "aqDialogue.html"), true);
            try
            {
                using (var form = new Form())
                {
                    var control = new VoiceTextControl();
                    form.Controls.Add(control);
                    form.Show();
                    var browser = control.Controls.OfType<ChromeWebBrowser>().Single();
                    var errors = new List<string>();
                    browser.BrowserFrameLoadError += (s, e) => errors.Add(e.FailedUrl);
                    control.InitBrowserPage();
                    SpeechTests.Pump(300);
                    Assert.EndsWith("/Html/aqDialogue.html", browser.Url);
                    SpeechTests.Pump(100);
                    Assert.Empty(errors);
                    var page = File.ReadAllText(Path.Combine(hostHtml, "aqDialogue.html"));
                    Assert.Contains("function clear()", page);
                    Assert.Contains("function addMessageInfo2(", page);
                }
            }
            finally
            {
                if (placed) Directory.Delete(hostHtml, true);
            }
        }
    }
}
