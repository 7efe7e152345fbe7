using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL;
using TalriLix.BaseUtils;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace Talrilix.Braderio.Bilu.Bll.Common
{
    /// <summary>
    /// 解析setup.dat文件
    /// </summary>
    public class SetupDatFileHelper
    {
        /// <summary>
        /// 解析setup.dat文件
        /// </summary>
        public static void ParseSetupDatFile()
        {
            string datStr = string.Empty;
            string[] splitSum = null;
            StringBuilder sb = new StringBuilder("http://");
            try
            {
                string datPath = string.Format(@"{0}\setup.dat", GlobalParam.PathMain);
                if (!File.Exists(datPath))
                {
                    return;
                }
                // At most 5 MB is read in one call and decoded with the system default code page.
                using (FileStream fs = new FileStream(datPath, FileMode.OpenOrCreate, FileAccess.Read))
                {
                    byte[] buffer = new byte[1024 * 1024 * 5];
                    int length = fs.Read(buffer, 0, buffer.Length);
                    datStr = Encoding.Default.GetString(buffer, 0, length);
                    fs.Flush();
                    fs.Close();
                }
                if (!string.IsNullOrEmpty(datStr) && datStr.Contains("(") && datStr.Contains(")"))
                {
                    // The first ')' must come after the first '(', or Substring gets a negative
                    // length and throws to the catch.
                    int begin = datStr.IndexOf("(") + 1;
                    int end = datStr.IndexOf(")");
                    splitSum = datStr.Substring(begin, end - begin).Split('_');
                    if (splitSum != null && splitSum.Length != 0)
                    {
                        for (int i = 0; i < splitSum.Length; i++)
                        {
                            switch (i)
                            {
                                case 0:
                                    sb.Append(splitSum[i]);
                                    break;
                                case 1:
                                    sb.AppendFormat(":{0}", splitSum[i]);
                                    break;
                                default:
                                    sb.AppendFormat(@"/{0}", splitSum[i]);
                                    break;
                            }
                        }
                        string configFile = Path.Combine(GlobalParam.PathCfg, "system.ini");
                        var iniCapture = new IniCapture(configFile);
                        // A missing system.ini is only logged; the read and write below still go
                        // ahead.
                        if (!iniCapture.ExistIniFile())
                        {
                            Logger.Fatal("system.ini配置文件找不到。" + configFile);
                        }

                        string url = iniCapture.IniReadValue("UnitServer", "UnitServerUrl");
                        // The URL is written only when the stored one is empty or differs.
                        if (string.IsNullOrEmpty(url) || url != sb.ToString())
                        {
                            iniCapture.IniWriteValue("UnitServer", "UnitServerUrl", sb.ToString());
                        }
                        // If setup_bak.dat already exists, Move throws, so setup.dat stays in
                        // place and is parsed again on the next call.
                        File.Move(datPath, string.Format(@"{0}\setup_bak.dat", GlobalParam.PathMain));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("解析setup.dat文件异常，错误信息：" + ex.Message);
            }
        }
    }
}
