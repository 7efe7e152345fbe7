/*
 * Reads and writes key=value lines in IM\IM.ini under the program folder. Each call opens the file
 * again, so there is no cached state and values are always strings.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Talrilix.IM.Realization
{
    /// <summary>
    /// IM本地设置（程序目录 IM\IM.ini 的 [IM] 节：TimeOut、SentType、font、color）
    /// </summary>
    public class IniOperate
    {
        private const string Section = "[IM]";

        private readonly string path = Path.Combine(Application.StartupPath, "IM", "IM.ini");

        public string GetValue(string key)
        {
            // A missing file reads as an empty string for every key, the same as an absent key.
            if (!File.Exists(path))
            {
                return "";
            }
            // The whole file is searched without regard to the [IM] header, and the first line
            // starting with "key=" wins. For example, "TimeOut=30" gives "30" for key "TimeOut".
            // Because the prefix includes "=", key "font" does not match a line "fontsize=12".
            string line = File.ReadAllLines(path).FirstOrDefault(l => l.StartsWith(key + "="));
            return line == null ? "" : line.Substring(key.Length + 1);
        }

        public void InsertValue(string key, string value)
        {
            // Earlier lines for the key are dropped so it ends up once, at the end of the file. A
            // new file starts with only the section header.
            List<string> lines = File.Exists(path) ? File.ReadAllLines(path).Where(l => !l.StartsWith(key + "=")).ToList() : new List<string> { Section };
            lines.Add(key + "=" + value);
            // Creates the IM folder on first write, because WriteAllLines does not create it.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllLines(path, lines);
        }
    }
}
