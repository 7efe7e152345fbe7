/*
 * Exercises the speech recognisers, the transcript and settings controls, and the speech-result
 * and HTTP helpers against local loopback servers and files written per test. The shared helpers
 * build that input: NewTempDir makes unique folders, WriteWav writes 16 kHz 16-bit PCM wave files,
 * NewMic empties the shared mic folder beside the test binaries, Speak marks sentences in stereo
 * samples, Pump runs the WinForms message loop for a set time, and Serve answers a fixed number of
 * HTTP requests on a background thread. Tests that change GlobalParam.IsLocalNet or
 * DbServer.ApiClient save the old values and put them back in finally blocks. Membership of the
 * "DbSqlite" collection makes xunit run these tests one after another with the other classes of
 * that collection, which also use the mic folder.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Sashulin;
using Talrilix.AliVoice;
using Talrilix.Braderio.Bilu.Bll.Common;
using Talrilix.SpeechPlatform.App;
using Talrilix.SpeechPlatform.Bll;
using Talrilix.SpeechPlatform.Model;
using Talrilix.SpeechPlatform.Service;
using Talrilix.SpeechPlatform.Utils;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL.InnerApi;
using Xunit;

namespace Talrilix.Tests
{
    /// <summary>Speech parts Talrilix.AliVoice and Talrilix.SpeechPlatform with their stand-ins (YJYJSLibrary, XunSoundAsrSdk, jASR) on loopback.</summary>
    [Collection("DbSqlite")]
    public class SpeechTests
    {
        /// <summary>
        /// One folder for every test: NewMic deletes and recreates it, so two tests using it at
        /// once would wipe each other's input.
        /// </summary>
        private static readonly string MicDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mic");

        internal static string NewTempDir()
        {
            // The "N" format gives 32 hex digits with no dashes, so each call yields a new folder;
            // nothing here deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "talrilix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }


        /// <summary>16 kHz 16-bit PCM wave of the given interleaved samples.</summary>
        internal static void WriteWav(string path, int channels, short[] samples)
        {
            using (var w = new BinaryWriter(File.Create(path)))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF"));
                // RIFF size counts the bytes after this field: 36 header bytes plus the data, e.g.
                // 3200 samples give 6400 data bytes and 6436.
                w.Write(36 + samples.Length * 2);
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                // A fmt chunk of 16 bytes with format tag 1 marks plain PCM.
                w.Write(16);
                w.Write((short)1);
                w.Write((short)channels);
                w.Write(16000);
                // Byte rate is rate × channels × 2, so 64000 for stereo, and block align below is
                // 4 bytes per stereo frame.
                w.Write(16000 * channels * 2);
                w.Write((short)(channels * 2));
                w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data"));
                // The file is 44 + 2 × samples bytes; the JT test checks the saved audio against
                // that length.
                w.Write(samples.Length * 2);
                // Samples are interleaved, one per channel per frame; BinaryWriter writes them
                // little-endian, as WAV expects.
                foreach (var s in samples) w.Write(s);
            }
        }

        /// <summary>A fresh microphone folder holding one input.</summary>
        internal static string NewMic(string name)
        {
            // The recursive delete drops any earlier test's input; the returned path is not
            // created, the caller writes it.
            if (Directory.Exists(MicDir)) Directory.Delete(MicDir, true);
            Directory.CreateDirectory(MicDir);
            return Path.Combine(MicDir, name);
        }

        internal static void Pump(int milliseconds)
        {
            // Runs pending window messages on the calling thread every 20 ms until the time is up,
            // so UI-thread work of the recognisers and browser gets done while the test waits.
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Answers count requests on 127.0.0.1 with reply(request, body), then stops.</summary>
        private static string Serve(int count, Func<HttpListenerRequest, byte[], byte[]> reply)
        {
            // The trailing slash is required by HttpListener prefixes; callers append paths to it.
            var baseUrl = "http://127.0.0.1:" + LoopbackPort.Free() + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            // A background thread so that a listener still waiting for requests that never come
            // cannot keep the test process alive.
            new Thread(() =>
            {
                // Handles exactly count requests, then stops the listener; if fewer arrive,
                // GetContext blocks on this thread for good.
                for (var i = 0; i < count; i++)
                {
                    var context = listener.GetContext();
                    var ms = new MemoryStream();
                    context.Request.InputStream.CopyTo(ms);
                    var bytes = reply(context.Request, ms.ToArray());
                    // No keep-alive, so each request uses its own connection and the next
                    // GetContext gets the next request.
                    context.Response.KeepAlive = false;
                    // A null reply becomes status 500 with an empty body.
                    if (bytes == null) context.Response.StatusCode = 500;
                    else context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
                listener.Stop();
            }) { IsBackground = true }.Start();
            return baseUrl;
        }

        [Fact]
        public void AliVoice_DeliversChannelResults_DeviceErrors_AndChecksChannelCount()
        {
            // The folder holds the wave and text of channel 1 only; each text line is one result,
            // in file order.
            var pandora = NewTempDir();
            File.WriteAllBytes(Path.Combine(pandora, "1.wav"), new byte[64]);
            File.WriteAllText(Path.Combine(pandora, "1.txt"), "你好\n请坐\n", Encoding.UTF8);
            // Port 0 lets the system pick a free port; the listener accepts nothing, it only lets
            // connections be made.
            var service = new TcpListener(IPAddress.Loopback, 0);
            service.Start();
            try
            {
                var results = new List<string>();
                var errors = new List<string>();
                var done = new ManualResetEventSlim();
                var ali = new AliVoiceService();
                // Results are added under a lock because the events may be raised on other
                // threads.
                ali.AliVoiceDataReceived += (r, e) => { lock (results) results.Add(r); };
                ali.AliVoiceDeviceErrorInfo += e => { errors.Add(e); done.Set(); };
                ali.Initialize("http://127.0.0.1:" + ((IPEndPoint)service.LocalEndpoint).Port + "/asr", pandora);

                // StartAliVoice returns error text for a count of 5 and an empty string when it
                // starts, here with 2 channels.
                Assert.Equal("通道数不正确，只能在1~4之间！", ali.StartAliVoice(5));
                Assert.Equal("", ali.StartAliVoice(2));
                // Waits up to 10 s for the device error, which the assertions below expect once,
                // naming channel 2.
                Assert.True(done.Wait(10000));
                ali.StopAliVoice();
                // Each result is a JSON object with Text and Channel fields.
                Assert.Equal(new[] { "你好", "请坐" }, results.Select(r => (string)JObject.Parse(r)["Text"]));
                Assert.Equal(1, (int)JObject.Parse(results[0])["Channel"]);
                Assert.Equal(new[] { "通道2未连接" }, errors);

                // Unreachable service: results come with an error text and are dropped.
                results.Clear();
                done.Reset();
                // A new service on a free port with no listener: the test expects no results and
                // only a device error.
                var offline = new AliVoiceService();
                offline.AliVoiceDataReceived += (r, e) => { lock (results) results.Add(r); };
                offline.AliVoiceDeviceErrorInfo += e => done.Set();
                offline.Initialize("http://127.0.0.1:" + LoopbackPort.Free() + "/asr", pandora);
                Assert.Equal("", offline.StartAliVoice(2));
                Assert.True(done.Wait(10000));
                offline.StopAliVoice();
                Assert.Empty(results);
            }
            finally
            {
                // Stops the listener even when an assertion fails.
                service.Stop();
            }
        }

        [Fact]
        public void XunSound_LiveRecognition_ShowsAndSavesTranscript()
        {
            var mic = NewMic("mic1.wav");
            // 3200 stereo samples are 1600 frames, a tenth of a second of silence.
            WriteWav(mic, 2, new short[3200]);
            // Lines read as channel|start|end|text; the first two share channel 1 and start 0, and
            // the expected transcript keeps only the second of them.
            File.WriteAllLines(Path.ChangeExtension(mic, ".txt"), new[] { "1|0|500|你好", "1|0|800|请问你叫什么", "2|900|1500|我叫张三" }, Encoding.UTF8);
            var folder = NewTempDir();
            using (var form = new Form())
            {
                var control = new VoiceTranslateChatControl();
                form.Controls.Add(control);
                // Showing the form creates the control's window before recognition starts.
                form.Show();
                var recognize = new XunSoundSpeechRecognize(control)
                {
                    VoiceConfig = new XunSoundVoiceConfig { ServerIPAddress = "127.0.0.1", Port = LoopbackPort.Free(), BiluId = "B01", AudioSaveFolder = folder }
                };
                Assert.True(recognize.StartSpeechRecognition());
                // 1.5 s of message pumping before stopping lets the recogniser's results reach the
                // control.
                Pump(1500);
                recognize.StopSpeechRecognition();

                var data = recognize.XunSoundData;
                var lines = JsonConvert.DeserializeObject<List<VoiceFileMsg>>(data.Text);
                Assert.Equal(new[] { "请问你叫什么", "我叫张三" }, lines.Select(l => l.VoiceText));
                // The assertion expects IsWordEnd 1 on the first kept line and 0 on the last.
                Assert.Equal(new[] { 1, 0 }, lines.Select(l => l.IsWordEnd));
                Assert.Equal(new[] { VoiceChannel.One, VoiceChannel.Two }, lines.Select(l => l.VoiceChannel).ToArray());
                // The saved text file, read with Encoding.Default, must match the in-memory
                // transcript exactly.
                Assert.Equal(data.Text, File.ReadAllText(Path.Combine(folder, data.TextFileName), Encoding.Default));
                Assert.StartsWith("B01", data.AudioFileName);
                // The saved audio must be a byte-for-byte copy of the mic input, under a name
                // starting with the BiluId.
                Assert.Equal(File.ReadAllBytes(mic), File.ReadAllBytes(Path.Combine(folder, data.AudioFileName)));
            }
        }

        /// <summary>The jASR stand-in hears a run of non-zero samples as a sentence made of their low bytes.</summary>
        internal static void Speak(short[] samples, int channel, int startFrame, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            // Writes one UTF-8 byte per frame of the given channel of a stereo buffer, at index
            // (startFrame + i) × 2 + channel; 0x100 keeps each sample non-zero while the low byte
            // carries the text. E.g. channel 1 from frame 19000 starts at index 38001.
            for (var i = 0; i < bytes.Length; i++) samples[(startFrame + i) * 2 + channel] = (short)(0x100 | bytes[i]);
        }

        [Fact]
        public void JTVoice_EngineUnreachable_ThenLiveRecognitionOfBothChannels_SavesTranscript()
        {
            var mic = NewMic("jt.wav");
            // 24000 stereo frames are 1.5 s at 16 kHz: channel 0 speaks from frame 3200, channel 1
            // from frame 19000, so the two sentences come in that order.
            var samples = new short[24000 * 2];
            Speak(samples, 0, 3200, "请问你的姓名");
            Speak(samples, 1, 19000, "我叫张三");
            WriteWav(mic, 2, samples);
            var folder = NewTempDir();
            // Not started yet, so the first start below finds nothing listening on a free port and
            // must return false.
            var engine = new TcpListener(IPAddress.Loopback, 0);
            using (var form = new Form())
            {
                var control = new VoiceTranslateChatControl();
                form.Controls.Add(control);
                form.Show();
                var config = new JTVoiceConfig { ServerIPAddress = "127.0.0.1", Port = LoopbackPort.Free(), BiluId = "B02", AudioSaveFolder = folder };
                // xunit runs shadow copies: the native engine stand-in goes beside the copied assembly as beside the built one
                // (once: overwriting a loaded library would pull it from under the running engine).
                var engineLibrary = Path.Combine(Path.GetDirectoryName(typeof(VoiceSdk).Assembly.Location), "libjASR.so");
                // The copy is made only when the library is absent, as the existing note requires.
                if (!File.Exists(engineLibrary))
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "libjASR.so"), engineLibrary);
                Assert.False(new JTVoiceSpeechRecognize(control) { VoiceConfig = config }.StartSpeechRecognition());

                engine.Start();
                try
                {
                    // The same config object now points at the started listener, and a new
                    // recogniser uses it.
                    config.Port = ((IPEndPoint)engine.LocalEndpoint).Port;
                    var recognize = new JTVoiceSpeechRecognize(control) { VoiceConfig = config };
                    // The engine check must pass; on failure its error text becomes the assertion
                    // message.
                    Assert.True(recognize.CheckRunEnv(out var envError), envError);
                    Assert.True(recognize.StartSpeechRecognition());
                    // 3.2 s of pumping outlasts the 1.5 s recording.
                    Pump(3200);
                    recognize.StopSpeechRecognition();

                    var data = recognize.JTVoiceData;
                    var lines = JsonConvert.DeserializeObject<List<VoiceFileMsg>>(data.Text);
                    Assert.Equal(new[] { "请问你的姓名", "我叫张三" }, lines.Select(l => l.VoiceText));
                    Assert.Equal(new[] { VoiceChannel.One, VoiceChannel.Two }, lines.Select(l => l.VoiceChannel).ToArray());
                    Assert.StartsWith("B02_", data.TextFileName);
                    Assert.Equal(data.Text, File.ReadAllText(Path.Combine(folder, data.TextFileName), Encoding.Default));
                    // 48000 samples are 96000 data bytes, so the saved wave must be 96044 bytes:
                    // the whole recording behind a 44-byte header.
                    Assert.Equal(44 + samples.Length * 2, new FileInfo(Path.Combine(folder, data.AudioFileName)).Length);
                }
                finally
                {
                    engine.Stop();
                }
            }
        }

        [Fact]
        public void VoiceTextControl_OpensDialoguePage_AndPlacesChannelsByRole()
        {
            using (var form = new Form())
            {
                var control = new VoiceTextControl();
                form.Controls.Add(control);
                form.Show();
                // Navigation happens during the 300 ms pump that follows; the control must hold
                // exactly one ChromeWebBrowser.
                control.InitBrowserPage();
                Pump(300);
                var browser = control.Controls.OfType<ChromeWebBrowser>().Single();
                Assert.EndsWith("/Html/aqDialogue.html", browser.Url);

                var ask = new VoiceFileMsg { VoiceChannel = VoiceChannel.One, VoiceText = "姓名？" };
                var answer = new VoiceFileMsg { VoiceChannel = VoiceChannel.Two, VoiceText = "张三" };
                var other = new VoiceFileMsg { VoiceChannel = VoiceChannel.Three, VoiceText = "旁听" };
                // AddContent assigns the role from the channel: One becomes Question, Two becomes
                // Answer, and Three keeps the default 0.
                control.AddContent(ask);
                control.AddContent(answer);
                control.AddContent(other);
                Assert.Equal(VoiceRole.Question, ask.VoiceRole);
                Assert.Equal(VoiceRole.Answer, answer.VoiceRole);
                Assert.Equal((VoiceRole)0, other.VoiceRole);
                // ViewVoiceText takes the transcript as a JSON array of messages, the same shape
                // the recognisers save.
                control.ViewVoiceText(JsonConvert.SerializeObject(new[] { ask, answer }));
                // Release must leave the control disposed.
                control.Release();
                Assert.True(control.IsDisposed);
            }
        }

        [Fact]
        public void ConfigForm_NetMode_HidesRowsAndSavesTrimmedOnClose()
        {
            // The global is restored in finally so later tests see the old mode.
            var wasLocal = GlobalParam.IsLocalNet;
            try
            {
                GlobalParam.IsLocalNet = false;
                // Seeds the saved settings: client id, recognition URL and data URL.
                CommonIniFile.SaveAliYuyinConfig("C1", "http://127.0.0.1:1/asr", "http://127.0.0.1:2/data");
                int dllHeight, appHeight;
                using (var form = new ConfigForm(true))
                {
                    dllHeight = form.Height;
                    Assert.Equal("http://127.0.0.1:1/asr", form.Controls.Find("txtYuYinServerUrl", true)[0].Text);
                    // With true, the recognition URL label sits where the client id label sits in
                    // the other layout.
                    Assert.Equal(form.Controls.Find("lblClientId", true)[0].Location, form.Controls.Find("lblVoiceUrl", true)[0].Location);
                }
                using (var form = new ConfigForm(false))
                {
                    appHeight = form.Height;
                    form.Show();
                    Assert.True(form.Controls.Find("txtClientId", true)[0].Visible);
                    // With false, the client id row shows and the data URL row is hidden; this
                    // form is 40 pixels taller than the one built with true.
                    Assert.False(form.Controls.Find("txtDataServerUrl", true)[0].Visible);
                    // Surrounding spaces are added so the save on close can be checked to trim
                    // them.
                    form.Controls.Find("txtYuYinServerUrl", true)[0].Text = "  http://127.0.0.1:3/asr ";
                    form.Close();
                }
                Assert.Equal(40, appHeight - dllHeight);
                CommonIniFile.InitAliYuyinConfig(out var clientId, out var url, out var dataUrl);
                // Only the edited URL changes, and it is saved without the spaces; client id and
                // data URL keep their seeded values.
                Assert.Equal(new[] { "C1", "http://127.0.0.1:3/asr", "http://127.0.0.1:2/data" }, new[] { clientId, url, dataUrl });
            }
            finally
            {
                GlobalParam.IsLocalNet = wasLocal;
            }
        }

        [Fact]
        public void NetSpeechRecognizeBsn_FetchesAndClearsResultsHeldOnTheUnitServer()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            // Arguments: port, seed file, app key, secret, session lifetime of 1800 s, a fresh
            // data folder and the files folder.
            var server = new UnitServer.Server(LoopbackPort.Free(), Path.Combine(dir, "seed.json"), UnitServer.Program.DefaultAppKey,
                UnitServer.Program.DefaultAppSecret, 1800, NewTempDir(), Path.Combine(dir, "files"));
            server.Start();
            var wasLocal = GlobalParam.IsLocalNet;
            var wasClient = DbServer.ApiClient;
            try
            {
                GlobalParam.IsLocalNet = false;
                GlobalParam.ConnectStatus = true;
                DbServer.ApiClient = new ServerClient("http://127.0.0.1:" + server.Port + "/rest/api?{0}", UnitServer.Program.DefaultAppKey,
                    UnitServer.Program.DefaultAppSecret, PostUrlStyle.NameValueCollection);
                // Stores two results under key B03 through the server's add option, in this order.
                var sent = DbServer.ApiClient.Execute(new Dictionary<string, object>
                {
                    { "ApiName", "getSpeechRecognitionResult" }, { "key", "B03" }, { "opt", "add" },
                    { "list", new[] { new { lineId = "1", result = "请问你的姓名", uid = "U1", finish = "1" }, new { lineId = "2", result = "张三", uid = "U2", finish = "1" } } }
                });
                Assert.False(sent.IsError, sent.ErrorFulMsg);

                var bsn = new NetSpeechRecognizeBsn();
                // Results come back in stored order; an unknown key gives an empty list.
                Assert.Equal(new[] { "请问你的姓名", "张三" }, bsn.GetSpeechRecognizeData("B03").Select(r => r.Result));
                Assert.Empty(bsn.GetSpeechRecognizeData("other"));
                bsn.DeleteRecognizeCacheData("B03", 1);
                var left = bsn.GetSpeechRecognizeData("B03").Single();
                Assert.Equal(new[] { "2", "张三", "U2" }, new[] { left.LineId, left.Result, left.Uid });
                // An empty key gives null rather than an empty list.
                Assert.Null(bsn.GetSpeechRecognizeData(""));
            }
            finally
            {
                DbServer.ApiClient = wasClient;
                GlobalParam.IsLocalNet = wasLocal;
                server.Stop();
            }
        }

        [Fact]
        public void SpeechRecognizeBsn_ReadsAndDeletesByRestUrl_NullWithoutSuccess()
        {
            var queries = new List<NameValueCollection>();
            var reply = "{\"resultCode\":\"0\",\"resultMsg\":\"成功\",\"results\":{\"list\":[{\"lineId\":\"1\",\"result\":\"你好\",\"uid\":\"U1\",\"finish\":\"1\"}]}}";
            // Three requests are expected: get and delete for B04, then the failing get; only the
            // recognition-result path gets the success reply.
            var baseUrl = Serve(3, (request, body) =>
            {
                lock (queries) queries.Add(request.QueryString);
                return Encoding.UTF8.GetBytes(request.Url.AbsolutePath == "/rest/api/getSpeechRecognitionResult" ? reply : "{\"resultCode\":\"4\",\"resultMsg\":\"接口不存在\"}");
            });

            // The base URL is given without its trailing slash; the request path the bsn builds
            // must match the one the server checks.
            var bsn = new SpeechRecognizeBsn { RedisUrl = baseUrl.TrimEnd('/') };
            Assert.Equal("你好", bsn.GetSpeechRecognizeData("B04").Single().Result);
            bsn.DeleteRecognizeCacheData("B04", 3);
            // The first query reads key B04 with opt get, the second deletes with opt del and the
            // count 3.
            Assert.Equal(new[] { "B04", "get", "B04", "del", "3" }, new[] { queries[0]["key"], queries[0]["opt"], queries[1]["key"], queries[1]["opt"], queries[1]["count"] });

            // A different path earns the non-success reply, and the bsn returns null.
            Assert.Null(new SpeechRecognizeBsn { RedisUrl = baseUrl + "other" }.GetSpeechRecognizeData("B04"));
        }

        [Fact]
        public void HttpHelper_TranslatesSynthesisesAndTranscribes()
        {
            var server = new SpeechHttp.Server(LoopbackPort.Free());
            server.Start();
            var baseUrl = "http://127.0.0.1:" + server.Port + "/";
            try
            {
                const string text = "1+1=2 & 你好";
                // The text holds +, = and & beside non-ASCII characters; the translation endpoint
                // must return it unchanged.
                Assert.Equal(text, HttpHelper.LanguageTranslate(baseUrl + "translate.php", text));

                var wav = HttpHelper.LanguangePlay(baseUrl + "tts.php", text);
                // LanguangePlay returns the path of a wave file; skipping the 44-byte header
                // leaves the PCM data.
                var pcm = File.ReadAllBytes(wav).Skip(44).ToArray();
                File.Delete(wav);
                // An unknown endpoint yields a string starting with "system-error:" instead of a
                // path.
                Assert.StartsWith("system-error:", HttpHelper.LanguangePlay(baseUrl + "missing", "x"));

                // two packets of one stream (sid), the sentence running across them and ended by the last
                var half = pcm.Length / 4 * 2 - 4;
                // half = length / 4 × 2 − 4 is even, so no 16-bit sample is split: for 1000 bytes
                // it is 496. The first packet returns an empty result.
                Assert.Empty(HttpHelper.LanguageTranscription(baseUrl + "asr.php", new MemoryStream(pcm.Take(half).ToArray()), 1, "sid1"));
                // Packet 2 of the same sid with the final flag 1 returns the whole text with
                // sentence "1".
                var result = HttpHelper.LanguageTranscription(baseUrl + "asr.php", new MemoryStream(pcm.Skip(half).ToArray()), 2, "sid1", 1);
                Assert.Equal(text, result["result"]);
                Assert.Equal("1", result["sentence"]);
                // A failing request also yields an empty result.
                Assert.Empty(HttpHelper.LanguageTranscription(baseUrl + "missing", new MemoryStream(), 1, "sid1"));
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
