// Stand-in for the speech transcription and synthesis services behind Talrilix.SpeechPlatform's HttpHelper
// (LanguageTranscription: POST raw 16-bit PCM as application/i7-voice with sid, idx and islast in the
// query, XML reply results/result/name and results/errors/sentence; LanguangePlay: POST form `text`,
// `lang`, WAV reply). Same sample convention as stubs/jASR: a run of non-zero samples is one sentence
// whose text is the samples' low bytes (UTF-8), a zero sample is silence and ends the sentence.
// Synthesis writes the text that way (16 kHz mono, with silence before and after; `lang` is taken and
// not used), so a synthesised WAV's samples transcribe back to its text.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace SpeechHttp
{
    public class Voice
    {
        /// <summary>A transcription stream (one sid): the sentence being heard and how many have ended.</summary>
        private class Session
        {
            public readonly List<byte> Text = new List<byte>();
            public int Sentences;
        }

        private readonly Dictionary<string, Session> _streams = new Dictionary<string, Session>();

        /// <summary>
        /// Hears one packet of the sid's stream (islast ends the sentence in progress and the stream).
        /// result/name holds the sentences ended in this packet, errors/sentence the number of the last
        /// of them in the stream; a packet that ends none gets an empty results element.
        /// </summary>
        public string Transcribe(string sid, byte[] pcm, bool last)
        {
            lock (_streams)
            {
                if (!_streams.TryGetValue(sid, out var stream)) _streams[sid] = stream = new Session();
                var heard = new List<string>();
                for (var i = 0; i + 1 < pcm.Length; i += 2)
                {
                    if (pcm[i] != 0 || pcm[i + 1] != 0) stream.Text.Add(pcm[i]);
                    else End(stream, heard);
                }
                if (last)
                {
                    End(stream, heard);
                    _streams.Remove(sid);
                }
                var results = new XElement("results");
                if (heard.Count > 0)
                {
                    results.Add(new XElement("result", new XElement("name", string.Concat(heard))),
                        new XElement("errors", new XElement("sentence", stream.Sentences)));
                }
                return results.ToString(SaveOptions.DisableFormatting);
            }
        }

        private static void End(Session stream, List<string> heard)
        {
            if (stream.Text.Count == 0) return;
            heard.Add(Encoding.UTF8.GetString(stream.Text.ToArray()));
            stream.Text.Clear();
            stream.Sentences++;
        }

        /// <summary>16 kHz 16-bit mono WAV: 0.1 s silence, one sample per UTF-8 byte of the text, 0.1 s silence.</summary>
        public static byte[] Synthesise(string text)
        {
            var samples = new short[1600].Concat(Encoding.UTF8.GetBytes(text).Select(b => (short)(0x100 | b))).Concat(new short[1600]).ToArray();
            using (var buffer = new MemoryStream())
            using (var w = new BinaryWriter(buffer))
            {
                w.Write(Encoding.ASCII.GetBytes("RIFF"));
                w.Write(36 + samples.Length * 2);
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
                w.Write(16);
                w.Write((short)1);
                w.Write((short)1);
                w.Write(16000);
                w.Write(16000 * 2);
                w.Write((short)2);
                w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data"));
                w.Write(samples.Length * 2);
                foreach (var s in samples) w.Write(s);
                w.Flush();
                return buffer.ToArray();
            }
        }
    }
}
