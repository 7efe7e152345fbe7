/*
 * Static helpers for law search: recursive collection of .txt files into a name-to-path map, bold
 * blue highlighting of keywords in a RichTextBox, and a digits-only check used before numeric key
 * translation.
 */
using TalriLix.BaseUtils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Talrilix.Braderio.Bilu.Bll.LawSearch
{
    public class LawSearchUtil
    {
        public static Dictionary<string, string> GetTxtFiles(string path, Dictionary<string, string> fileList)
        {
            try
            {
                DirectoryInfo dirinfo = new DirectoryInfo(path);
                FileInfo[] fileinfos = dirinfo.GetFiles();
                DirectoryInfo[] diinfos = dirinfo.GetDirectories();
                foreach (FileInfo fileinfo in fileinfos)
                {
                    // The test is a substring match on the lowercased full path, so ".txt"
                    // anywhere in the path passes, for example "a.txt.bak".
                    if (fileinfo.FullName.ToLower().Contains(".txt"))
                    {
                        // Files in a folder are added before its subfolders are visited, and the
                        // first file with a given name is kept.
                        if (!fileList.ContainsKey(Path.GetFileNameWithoutExtension(fileinfo.FullName)))
                        {
                            fileList.Add(Path.GetFileNameWithoutExtension(fileinfo.FullName), fileinfo.FullName);
                        }
                    }
                }

                foreach (DirectoryInfo di in diinfos)
                {
                    // The recursion fills the shared dictionary and ignores its return value. A
                    // subfolder that throws is logged there and returns null, and the scan
                    // continues.
                    GetTxtFiles(di.FullName, fileList);
                }

                return fileList;
            }
            catch (Exception exception)
            {
                Logger.Fatal("读取法律法规文件异常，异常信息：" + exception.Message);
                // Only a failure at the top-level folder reaches the caller, as null.
                return null;
            }
        }

        public static void HighLightSearchKeyInRichTextBox(RichTextBox richTextBox, List<string> searchKeys, out int matchCount)
        {
            matchCount = 0;
            // An empty or whitespace-only box, or a missing or empty key list, leaves matchCount
            // at 0 and changes nothing.
            if (richTextBox != null &&
                richTextBox.Text.Trim().Length > 0 &&
                searchKeys != null &&
                searchKeys.Count > 0)
            {
                foreach (string searchKey in searchKeys)
                {
                    if (!string.IsNullOrEmpty(searchKey))
                    {
                        Regex searchRegex = new Regex(Regex.Escape(searchKey), RegexOptions.IgnoreCase);
                        MatchCollection collection = searchRegex.Matches(richTextBox.Text);
                        // One bold font is created per key and applied to each of its matches.
                        Font font = new Font(richTextBox.Font, System.Drawing.FontStyle.Bold);
                        foreach (Match match in collection)
                        {
                            richTextBox.Select(match.Index, match.Length);
                            richTextBox.SelectionColor = Color.Blue;
                            richTextBox.SelectionFont = font;
                        }

                        // Counts add up across keys, so text matched by two overlapping keys is
                        // counted twice.
                        matchCount += collection.Count;
                    }
                }
            }
        }

        public static bool IsNumber(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }

            // Only ASCII digits pass. The pattern alone would accept an empty string, but the
            // check above rejects it first.
            Regex _regex = new Regex("^[0-9]*$");
            return _regex.IsMatch(s);
        }
    }
}
