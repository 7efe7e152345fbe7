/*
 * Reads and writes screen-reader settings stored as registry values under
 * Software/Microsoft/Narrator in the current-user hive, and applies a voice through native calls.
 * Setting paths use '/' between subkeys, with the last segment as the value name. GetValue and
 * SetRegistryValue split the path, and GetRegistryKey walks the subkeys. Each value read or
 * written is also passed to SetSQMPointForSetting, which reports known setting names through the
 * WinSqmSet* imports. ApplyVoiceSettings picks a voice from AvailableVoiceList, converts the 0-9
 * steps to native values, saves voice, speed and volume to the registry, then calls
 * SetSAPISettings.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Talrilix.Braderio.Bilu.Bll.Common
{
    /// <summary>
    /// 讲述人相关的设置写入
    /// </summary>
    public static class NarratorHelper
    {
        #region 写入讲述人语音设置的方法

        /// <summary>
        /// 获取讲述人可用的语音列表
        /// </summary>
        public static object[] AvailableVoiceList
        {
            get
            {
                // The native call returns an unmanaged Unicode string. It is copied into a managed
                // string before FreeHGlobal releases it, and the copy is split into one entry per
                // tab.
                var ptr = GetSAPIVoiceList();
                var result = Marshal.PtrToStringUni(ptr).Split('\t');
                Marshal.FreeHGlobal(ptr);
                return result;
            }
        }

        ///<summary>
        /// Gets a setting value optionally normalizing it.  If the setting is not within range (1-9) the setting is set to
        /// the default value. 
        ///</summary>
        public static int GetAndNormalizeSetting(string key, int defaultValue)
        {
            var settingValue = GetValue(key);
            // Only a value read back as a boxed int in 1-9 is kept. A missing value (null), a
            // string or 0 makes the default be written and returned; a stored 12 with default 5 is
            // replaced by 5.
            if (settingValue is int && (int)settingValue >= 1 && (int)settingValue <= 9)
            {
                return (int)settingValue;
            }
            SetValue(key, defaultValue);
            return defaultValue;
        }


        /// <summary>
        /// 获得写入讲述人参数更改记录的值
        /// </summary>
        public static object GetValue(string path)
        {
            if (path == null)
                throw new ArgumentNullException("path");

            // The path is split on its last '/': "Voices/CurrentVoice" gives key path Voices and
            // value name CurrentVoice. A path with no '/' reads the value from the Narrator root
            // key itself.
            var idx = path.LastIndexOf(@"/", StringComparison.Ordinal);
            string keyPath;
            string valueName;

            if (idx > -1)
            {
                keyPath = path.Substring(0, idx);
                valueName = path.Substring(idx + 1);
            }
            else
            {
                keyPath = null;
                valueName = path;
            }

            var key = GetRegistryKey(keyPath, false);

            // A missing subkey returns null without being created, because the key is opened with
            // createKey false.
            if (key == null)
                return (null);

            var value = key.GetValue(valueName);
            key.Close();

            // The full path, not just the value name, is passed on, so only bare setting names at
            // the root match a datapoint.
            SetSQMPointForSetting(path, value);

            return (value);
        }

        /// <summary>
        /// 设置整数类型的设置值
        /// </summary>
        public static void SetValue(string path, int value)
        {
            SetRegistryValue(path, value, RegistryValueKind.DWord);
        }

        /// <summary>
        /// 设置讲述人设置值
        /// </summary>
        public static void SetValue(string path, string value)
        {
            SetRegistryValue(path, value, RegistryValueKind.String);
        }

        /// <summary>
        /// 设置具体的讲述人设置值到注册表中
        /// </summary>
        private static void SetRegistryValue(string path, object value, RegistryValueKind type)
        {
            if (path == null)
                throw new ArgumentNullException("path");

            // This runs before the key is opened, so the datapoint is set even if opening or
            // writing the key then throws.
            SetSQMPointForSetting(path, value);

            var idx = path.LastIndexOf(@"/", StringComparison.Ordinal);
            string keyPath;
            string valueName;

            if (idx > -1)
            {
                keyPath = path.Substring(0, idx);
                valueName = path.Substring(idx + 1);
            }
            else
            {
                keyPath = null;
                valueName = path;
            }

            // The key is opened with createKey true, so missing subkeys are created on the way
            // down.
            var key = GetRegistryKey(keyPath, true);

            key.SetValue(valueName, value, type);
            key.Close();
        }

        ///<summary>
        /// Gets a registry key based on a "/" delimited path string. 
        ///</summary>
        private static RegistryKey GetRegistryKey(string keyPath, bool createKey)
        {
            // Root for Screen Reader settings
            var path = @"/Software/Microsoft/Narrator";

            if (!string.IsNullOrEmpty(keyPath))
                path = path + '/' + keyPath;

            var paths = path.Split('/');
            var currentKey = Registry.CurrentUser;

            foreach (var subKeyPath in paths)
            {
                // Each level is opened writable. The parent is closed once the child is held, so
                // only the returned key stays open and the caller must Close it.
                var subKey = currentKey.OpenSubKey(subKeyPath, true);

                if (subKey == null && createKey)
                {
                    subKey = currentKey.CreateSubKey(subKeyPath);
                }
                else if (subKey == null)
                {
                    // With createKey false, a missing level ends the walk with null after the last
                    // opened key is closed.
                    currentKey.Close();
                    return (null);
                }
                currentKey.Close();
                currentKey = subKey;
            }
            return (currentKey);
        }

        #endregion

        #region 写入讲述人参数更改记录

        /// <summary>
        /// Sets the SQM point for a certain setting. Valid SettingNames are:
        ///  StartType, EchoChars, AnnounceSystemMessages, AnnounceScrollNotifications, ElementAutoMonitor,
        ///  CurrentVoice, CurrentPitch, CurrentVolume, CurrentSpeed, BackgroundMessageTimeout
        /// </summary>
        private static void SetSQMPointForSetting(string setting, object value)
        {
            // Nothing is reported for null values, such as a registry value that does not exist,
            // or for setting names outside the switch. Values that are neither string nor int are
            // ignored.
            if (value == null) return;

            var point = SQMPointFromNarratorSetting(setting);
            if (point == Datapoint.None) return;

            if (value is string)
            {
                SetDatapoint(point, (string)value);
                return;
            }
            if (value is int)
            {
                SetDatapoint(point, (int)value);
            }
        }

        /// <summary>
        /// Ids passed as dwDatapointId to the WinSqmSet* imports; None means the setting has no
        /// datapoint.
        /// </summary>
        internal enum Datapoint
        {
            None = 0,
            BackgroundMessageSetting = 4185,
            HelpCount = 4186,
            KbdShortcutUsageCount = 4187,
            LaunchCount = 4188,
            QuickHelpCount = 4189,
            SessionTime = 4190,
            UsingAnnounceMessages = 4191,
            UsingAnnounceScrolling = 4192,
            UsingEchoKeystrokes = 4193,
            UsingElementAutomonitor = 4194,
            UsingStartMinimized = 4195,
            VoiceCharacter = 4196,
            VoicePitch = 4197,
            VoiceSpeed = 4198,
            VoiceVolume = 4199
        }

        /// <summary>
        /// Returns the SQM point corresponding to the passed in setting string. Valid setting names are:
        /// </summary>
        /// <example>SQMPointFromNarratorSetting("CurrentVoice");</example>
        /// <remarks>
        /// StartType, EchoChars, AnnounceSystemMessages, AnnounceScrollNotifications, ElementAutoMonitor,
        /// CurrentVoice, CurrentPitch, CurrentVolume, CurrentSpeed, BackgroundMessageTimeout
        /// </remarks>
        private static Datapoint SQMPointFromNarratorSetting(string setting)
        {
            // The match is exact and case-sensitive; anything else, including a path containing
            // '/', maps to None.
            switch (setting)
            {
                case "StartType": return Datapoint.UsingStartMinimized;
                case "EchoChars": return Datapoint.UsingEchoKeystrokes;
                case "AnnounceSystemMessages": return Datapoint.UsingAnnounceMessages;
                case "AnnounceScrollNotifications": return Datapoint.UsingAnnounceScrolling;
                case "ElementAutoMonitor": return Datapoint.UsingElementAutomonitor;
                case "CurrentVoice": return Datapoint.VoiceCharacter;
                case "CurrentPitch": return Datapoint.VoicePitch;
                case "CurrentVolume": return Datapoint.VoiceVolume;
                case "CurrentSpeed": return Datapoint.VoiceSpeed;
                case "BackgroundMessageTimeout": return Datapoint.BackgroundMessageSetting;
                default: return Datapoint.None;
            }
        }

        /// <summary>
        /// 设置数据点
        /// </summary>
        internal static void SetDatapoint(Datapoint point, string value)
        {
            WinSqmSetString(IntPtr.Zero, (uint)point, value);
        }

        /// <summary>
        /// 设置数据点
        /// </summary>
        internal static void SetDatapoint(Datapoint point, int value)
        {
            // The session handle is IntPtr.Zero, and the int is reinterpreted as UInt32, so -1
            // would be sent as 4294967295.
            WinSqmSetDWORD(IntPtr.Zero, (uint)point, (uint)value);
        }

        #endregion

        /// <summary>
        /// 设置设置讲述人的语音参数，调用了一个win32接口trapi.dll
        /// </summary>
        /// <param name="narrator">讲述人配置信息</param>
        public static bool ApplyVoiceSettings(Narrator narrator)
        {
            // A null Language becomes an empty string, which is also what gets saved as
            // CurrentVoice.
            string lang = narrator.Language == null ? "" : narrator.Language.ToString();
            string voiceName = "";

            foreach (var voice in AvailableVoiceList)
            {
                // Each entry is split on ';'. Field 0 is compared with lang, and so is field 1
                // when present, both ignoring case. The first match wins; with no match voiceName
                // stays empty.
                var items = (voice as string)?.Split(';');
                if (items[0] == null) continue;
                if ((items.Length > 1 && items[1] != null && items[1].Equals(lang, StringComparison.InvariantCultureIgnoreCase))
                    || items[0].Equals(lang, StringComparison.InvariantCultureIgnoreCase))
                {
                    voiceName = items[0];
                    break;
                }
            }
            var speed = narrator.Speed;
            var volume = narrator.Volume;
            var pitch = narrator.Pitch;
            // Speed and pitch are indexes into Values and must be 0-9, or the lookup throws;
            // volume step n maps to (n+1)*10. The Narrator defaults 5, 9 and 5 give speed 0,
            // volume 100 and pitch 0.
            speed = Values[speed];
            volume = (volume + 1) * 10;
            pitch = Values[pitch];
            //保存现在的设定
            SetValue(@"CurrentVoice", lang);
            // The registry keeps the 0-9 steps rather than the converted values, and pitch is not
            // saved.
            SetValue(@"CurrentSpeed", narrator.Speed);
            SetValue(@"CurrentVolume", narrator.Volume);

            // The method returns whatever the native call reports; the registry writes above are
            // kept even when it returns false.
            var result = SetSAPISettings(voiceName, speed, volume, pitch);

            return result;
        }

        //语音右侧输入框可选值为0-9，得到的语速值
        private static readonly Int32[] Values = new Int32[] { 0, -10, -7, -5, -2, 0, 2, 5, 7, 10 };

        /// <summary>
        /// 获得实际语速值
        /// </summary>
        public static Int32 GetRealValue(Int32 value)
        {
            // Only steps 1-9 are looked up; 0 and anything outside that range give 0. So 3 gives
            // -5 and 12 gives 0.
            if (0 < value && value <= 9)
            {
                return Values[value];
            }
            return 0;
        }

        #region *DLL导入
        [DllImport("ntdll.dll")]
        internal static extern void WinSqmSetDWORD(IntPtr hSession, UInt32 dwDatapointId, UInt32 dwDatapointValue);

        [DllImport("ntdll.dll", CharSet = CharSet.Unicode)]
        internal static extern void WinSqmSetString(IntPtr hSession, UInt32 dwDatapointId, string dwDatapointValue);

        /// <summary>
        /// The trapi.dll functions are bound by ordinal (#8, #9) rather than by name.
        /// GetSAPIVoiceList returns memory that AvailableVoiceList frees.
        /// </summary>
        [DllImport("trapi.dll", EntryPoint = "#8", CharSet = CharSet.Unicode)]
        internal static extern IntPtr GetSAPIVoiceList();

        [DllImport("trapi.dll", EntryPoint = "#9", CharSet = CharSet.Unicode)]
        internal static extern bool SetSAPISettings(string voice, int speed, int volume, int pitch);
        #endregion
    }
}
