/*
 * Stores user settings as key-value pairs in localsetting.ini, kept in a cfg folder beside the
 * application's base folder. The constructor works out that path, creates the folder and an empty
 * file when they are missing, and opens the file through IniCapture. Every read and write then
 * goes through that single IniCapture. Overloads without a section argument use the Common
 * section.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TalriLix.BaseBLL.UserConfig
{
   /// <summary>
   /// 本地配置文件业务类
   /// </summary>
    public class UserLocalConfigBsn
    {  
        private readonly IniCapture _iniFile;
        private const string SectionName = "Common";//默认存储的Section为Common
        private readonly object _obj=new object();

        public UserLocalConfigBsn()
        {
            // Example: a base directory of C:\App\bin\ is trimmed to C:\App\bin, cut back to its
            // parent C:\App, and given \cfg. The file is then C:\App\cfg\localsetting.ini.
            var softWarePath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
            softWarePath = softWarePath.Substring(0, softWarePath.LastIndexOfAny(new[] { '\\', '/' })) + "\\cfg";
            var iniPath =Path.Combine(softWarePath, "localsetting.ini");

            var dir = Path.GetDirectoryName(iniPath);
            // The folder has to exist before the file can be created in it.
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            if (!File.Exists(iniPath))
            {
                // File.Create returns an open stream, and the using block closes it at once so the
                // new empty file is not left held open.
                using (File.Create(iniPath))
                {
                }
            }
            _iniFile = new IniCapture(iniPath);
        }
        /// <summary>
        /// 从INI配置文件中读取制定项配置
        /// </summary>
        /// <param name="section"></param>
        /// <returns></returns>
        public Dictionary<string, string> GetUserConfigs(string section)
        {
            Dictionary<string, string> configs = new Dictionary<string, string>();
            // The section-only read yields the section's key names, and each name is then read
            // again for its value.
            var keys = _iniFile.IniReadValue(section);
            foreach (var key in keys)
            {
                var value = _iniFile.IniReadValue(section, key);
                // Dictionary.Add throws ArgumentException if the key list repeats a key.
                configs.Add(key, value);
            }
            return configs;
        }
        /// <summary>
        /// 从INI配置文件中读取制定项配置
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetUserConfigs()
        {
            Dictionary<string, string> configs = new Dictionary<string, string>();
     
            // Same as the overload above, fixed to the Common section.
            var keys = _iniFile.IniReadValue(SectionName);
            foreach (var key in keys)
            {
                var value = _iniFile.IniReadValue(SectionName, key);
                configs.Add(key,value);
            }
            return configs;
        }

        /// <summary>
        /// 从INI配置文件中读取制定项配置
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetUserConfig(string section,string key)
        {
            return _iniFile.IniReadValue(section, key);
        } 

        /// <summary>
        /// 从INI配置文件中读取制定项配置
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public string GetUserConfig(string key)
        {
            return _iniFile.IniReadValue(SectionName, key);
        }

        /// <summary>
        /// 配置INI文件
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetUserConfig(string section, string key,string value)
        {
            _iniFile.IniWriteValue(section, key, value);
        }

        /// <summary>
        /// 配置INI文件
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void SetUserConfig(string key, string value)
        {
            _iniFile.IniWriteValue(SectionName, key, value);
        }

        /// <summary>
        /// 配置INI文件 
        /// </summary>
        /// <param name="section"></param>
        /// <param name="keypairs"></param>
        public void SetUserConfig(string section,Dictionary<string, string> keypairs)
        {
            // Each pair is written in its own call, in the dictionary's enumeration order. A
            // failure part way through leaves the earlier pairs already written.
            foreach (var keypair in keypairs)
            {
                _iniFile.IniWriteValue(section, keypair.Key, keypair.Value);
            }
        }

        /// <summary>
        /// 配置INI文件
        /// </summary>
        /// <param name="keypairs"></param>
        public void SetUserConfig(Dictionary<string, string> keypairs)
        {
            // Same as the overload above, fixed to the Common section.
            foreach (var keypair in keypairs)
            {
                _iniFile.IniWriteValue(SectionName, keypair.Key, keypair.Value);
            }
        }
    }
}
