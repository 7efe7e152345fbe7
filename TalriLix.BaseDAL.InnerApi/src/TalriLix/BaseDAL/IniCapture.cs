/*
 * Reads and writes key=value entries under [section] headers by loading the whole file into a list
 * of lines, searching it, and on writes saving every line back. FindSection locates a header,
 * SplitLine parses an entry, and IsSection marks where a section ends, at the next header or the
 * end of the file. An instance holds only the path, so each call sees what is on disk at that
 * moment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TalriLix.BaseDAL
{
    /// <summary>
    /// ini文件读写（托管实现，每次调用读写整个文件）。区段名与键名不区分大小写，
    /// 读不到的值为空字符串
    /// </summary>
    public class IniCapture
    {
        private readonly string _path;

        public IniCapture(string path)
        {
            _path = path;
        }

        public bool ExistIniFile()
        {
            return File.Exists(_path);
        }

        /// <summary>
        /// 读取一个值
        /// </summary>
        public string IniReadValue(string section, string key)
        {
            var lines = ReadLines();
            var start = FindSection(lines, section);
            if (start < 0)
            {
                return string.Empty;
            }
            for (var i = start + 1; i < lines.Count && !IsSection(lines[i]); i++)
            {
                string k, v;
                // Only the first matching key in the first matching section counts; a later
                // duplicate key or a repeated section header is never read.
                if (SplitLine(lines[i], out k, out v) && string.Equals(k, key, StringComparison.OrdinalIgnoreCase))
                {
                    return v;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 读取一个区段的所有键名
        /// </summary>
        public List<string> IniReadValue(string section)
        {
            var keys = new List<string>();
            var lines = ReadLines();
            var start = FindSection(lines, section);
            if (start < 0)
            {
                return keys;
            }
            for (var i = start + 1; i < lines.Count && !IsSection(lines[i]); i++)
            {
                string k, v;
                // Contains is case-sensitive, so 'Name' and 'name' are both listed even though
                // reads treat them as one key.
                if (SplitLine(lines[i], out k, out v) && !keys.Contains(k))
                {
                    keys.Add(k);
                }
            }
            return keys;
        }

        /// <summary>
        /// 写入一个值（区段或键不存在时添加）
        /// </summary>
        public void IniWriteValue(string section, string key, string value)
        {
            var lines = ReadLines();
            var start = FindSection(lines, section);
            if (start < 0)
            {
                // When the file or the section is missing, the header and the entry are appended
                // at the end of the file.
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                var end = start + 1;
                var done = false;
                for (; end < lines.Count && !IsSection(lines[end]); end++)
                {
                    string k, v;
                    if (SplitLine(lines[end], out k, out v) && string.Equals(k, key, StringComparison.OrdinalIgnoreCase))
                    {
                        // The line is rebuilt from the key as passed, so writing 'name' over an
                        // existing 'Name' changes its casing and drops any spacing around '='.
                        lines[end] = key + "=" + value;
                        done = true;
                        break;
                    }
                }
                if (!done)
                {
                    // after the last non-empty line of the section
                    while (end > start + 1 && lines[end - 1].Trim().Length == 0)
                    {
                        end--;
                    }
                    // Example: [s] at index 0, then 'a=1', '' and '[t]'. The loop stops with end
                    // at 3, the blank line steps end back to 2, and 'b=2' lands right after 'a=1',
                    // keeping the blank line before [t].
                    lines.Insert(end, key + "=" + value);
                }
            }
            // Written back as UTF-8 without a byte order mark; reading with Encoding.UTF8 still
            // accepts files that have one.
            File.WriteAllLines(_path, lines, new UTF8Encoding(false));
        }

        private List<string> ReadLines()
        {
            return File.Exists(_path) ? new List<string>(File.ReadAllLines(_path, Encoding.UTF8)) : new List<string>();
        }

        private static bool IsSection(string line)
        {
            var t = line.Trim();
            return t.StartsWith("[") && t.EndsWith("]");
        }

        private static int FindSection(List<string> lines, string section)
        {
            for (var i = 0; i < lines.Count; i++)
            {
                // Brackets and inner spaces are trimmed, so '[ s ]' matches section 's'.
                if (IsSection(lines[i]) && string.Equals(lines[i].Trim().Trim('[', ']').Trim(), section, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        private static bool SplitLine(string line, out string key, out string value)
        {
            key = value = null;
            var t = line.Trim();
            var pos = t.IndexOf('=');
            // Rejects lines with no '=', lines that start with '=' (empty key), and comment lines
            // starting with ';' or '#'. Only the first '=' splits, so 'a=b=c' gives key 'a' and
            // value 'b=c'.
            if (pos <= 0 || t.StartsWith(";") || t.StartsWith("#"))
            {
                return false;
            }
            key = t.Substring(0, pos).Trim();
            value = t.Substring(pos + 1).Trim();
            return true;
        }
    }
}
