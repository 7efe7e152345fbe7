// Stand-in for the JT two-channel recording device (a device: not rebuilt). It stays in Talrilix.SpeechPlatform because
// its own code creates it by this name; its inputs are WAV recordings, as Mono has no sound capture.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Talrilix.SpeechPlatform.Model;
using TalriLix.BaseUtils;

namespace Talrilix.SpeechPlatform.Service
{
    /// <summary>
    /// 捷通双声道语音采集设备：左声道为问话人，右声道为答话人.
    /// The device's inputs are the 16-bit PCM wave recordings in the "mic" folder beside the program
    /// (device n is the n-th by name). Each GetMemoryData hands on one second of audio per channel and
    /// appends it to the recording file set by SetFileName.
    /// </summary>
    public class JTVoiceDevice
    {
        /// <summary>
        /// Chosen by IniSound; it stays null until a valid device number is given, and while it is
        /// null RecStart throws.
        /// </summary>
        private string _inputFile;
        /// <summary>
        /// Set by SetFileName as FileName + SuffixName with no separator, so "a" + ".wav" gives
        /// "a.wav".
        /// </summary>
        private string _recordFile;
        private BinaryReader _input;
        private FileStream _record;
        /// <summary>
        /// Bytes of the input's data chunk not yet read; once it reaches 0, GetMemoryData returns
        /// empty streams.
        /// </summary>
        private long _dataLeft;
        private int _channels;
        private int _sampleRate;
        /// <summary>
        /// Bytes written after the 44-byte header, used by RecStop for both length fields.
        /// </summary>
        private int _recorded;

        private static string MicFolder => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "mic");

        private static List<string> Inputs()
        {
            // Sorted by full path so device numbers stay stable between calls. A missing folder
            // gives an empty list, not an exception.
            return Directory.Exists(MicFolder) ? Directory.GetFiles(MicFolder, "*.wav").OrderBy(f => f).ToList() : new List<string>();
        }

        /// <summary>
        /// 初始化设备，soundNo从1开始.
        /// </summary>
        public void IniSound(int soundNo)
        {
            var inputs = Inputs();
            // Numbers out of range, including 0, clear the selection instead of throwing; with two
            // files, soundNo 3 leaves _inputFile null.
            _inputFile = soundNo >= 1 && soundNo <= inputs.Count ? inputs[soundNo - 1] : null;
        }

        public bool CheckDevice()
        {
            // Checks only that some WAV exists, not the file chosen by IniSound.
            return Inputs().Count > 0;
        }

        public void SetFileName(SoundFileInfo soundFile)
        {
            _recordFile = soundFile.FileName + soundFile.SuffixName;
        }

        /// <summary>
        /// 开始录音；设备未初始化时抛出异常.
        /// </summary>
        public void RecStart()
        {
            if (_inputFile == null)
            {
                throw new InvalidOperationException("语音采集设备未连接");
            }
            _input = new BinaryReader(File.OpenRead(_inputFile));
            if (Encoding.ASCII.GetString(_input.ReadBytes(4)) != "RIFF")
            {
                throw new InvalidDataException("不支持的音频格式");
            }
            // Skips the RIFF size and form type, then walks the chunks until "data". A file that
            // ends before a data chunk makes ReadInt32 throw EndOfStreamException.
            _input.ReadBytes(8);
            while (true)
            {
                string id = Encoding.ASCII.GetString(_input.ReadBytes(4));
                int size = _input.ReadInt32();
                if (id == "fmt ")
                {
                    // Skips the format tag, then reads the channel count and sample rate. size - 8
                    // skips the rest of the chunk, so a 16-byte fmt chunk skips 8 more bytes. Bit
                    // depth is not read, and later code takes 2 bytes per sample.
                    _input.ReadInt16();
                    _channels = _input.ReadInt16();
                    _sampleRate = _input.ReadInt32();
                    _input.ReadBytes(size - 8);
                }
                else if (id == "data")
                {
                    // Stops with the reader on the first sample, so chunks after data are never
                    // read.
                    _dataLeft = size;
                    break;
                }
                else
                {
                    _input.ReadBytes(size);
                }
            }
            _recorded = 0;
            // FileMode.Create truncates any existing file, and the 44 zero bytes reserve the
            // header that RecStop writes once the length is known.
            _record = new FileStream(_recordFile, FileMode.Create, FileAccess.Write);
            _record.Write(new byte[44], 0, 44);
        }

        /// <summary>
        /// 停止录音，写好录音文件头.
        /// </summary>
        public void RecStop()
        {
            // Without an open recording this only closes the input and returns.
            _input?.Close();
            _input = null;
            if (_record == null)
            {
                return;
            }
            var header = new BinaryWriter(new MemoryStream());
            header.Write(Encoding.ASCII.GetBytes("RIFF"));
            // The RIFF size is 36 + data bytes, which is the 44-byte header minus the 8 bytes of
            // "RIFF" and this field; 64000 data bytes give 64036.
            header.Write(36 + _recorded);
            header.Write(Encoding.ASCII.GetBytes("WAVEfmt "));
            header.Write(16);
            header.Write((short)1);
            header.Write((short)_channels);
            header.Write(_sampleRate);
            // Byte rate and block align take 16-bit samples, so 16000 Hz with 2 channels gives
            // 16000 × 2 × 2 = 64000 bytes/s and a block align of 4.
            header.Write(_sampleRate * _channels * 2);
            header.Write((short)(_channels * 2));
            header.Write((short)16);
            header.Write(Encoding.ASCII.GetBytes("data"));
            header.Write(_recorded);
            // Overwrites only the zero-filled header at the start and leaves the appended audio as
            // it is.
            _record.Seek(0, SeekOrigin.Begin);
            _record.Write(((MemoryStream)header.BaseStream).ToArray(), 0, 44);
            _record.Close();
            _record = null;
            Logger.Info($"录音结束：{_recordFile}");
        }

        /// <summary>
        /// 取一秒的录音，按声道分开：Num 0为左声道，1为右声道.
        /// </summary>
        public List<MemoryStreamInfo> GetMemoryData(int endFlag)
        {
            var list = new List<MemoryStreamInfo>();
            // Makes one item per channel, capped at two (left, right). Before RecStart, _channels
            // is 0, and Max(…, 1) still yields one empty item.
            for (int i = 0; i < Math.Max(_channels, 1) && i < 2; i++)
            {
                list.Add(new MemoryStreamInfo() { Num = i, stream = new MemoryStream(), EndFlag = endFlag });
            }
            // Before RecStart or after the data runs out, the items come back empty but still
            // carry endFlag.
            if (_input == null || _dataLeft <= 0)
            {
                return list;
            }
            int frame = _channels * 2;
            // Reads at most _sampleRate frames of _channels × 2 bytes; 16000 Hz stereo reads 64000
            // bytes, and less near the end.
            byte[] data = _input.ReadBytes((int)Math.Min(_dataLeft, (long)_sampleRate * frame));
            // A trailing partial frame is left out of both the recording and the channel streams,
            // yet it still counts as consumed in _dataLeft.
            int length = data.Length - data.Length % frame;
            _dataLeft -= data.Length;
            _record.Write(data, 0, length);
            _recorded += length;
            for (int pos = 0; pos < length; pos += frame)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // De-interleaves the frames: channel i's 16-bit sample sits at byte offset i ×
                    // 2, so frame bytes L0 L1 R0 R1 go to stream 0 and stream 1. Any channel after
                    // the second is skipped.
                    list[i].stream.Write(data, pos + i * 2, 2);
                }
            }
            return list;
        }
    }
}
