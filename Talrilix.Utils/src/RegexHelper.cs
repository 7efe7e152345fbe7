/*
 * Static helpers that run a regular expression over a string and collect the matched texts, either
 * as a list or as a map from each text to its start positions. A third method writes Windows
 * registry keys so that a URL scheme named after a product launches a given executable. The two
 * match methods share the same guard and setup. An empty input or pattern gives an empty result.
 * The pattern is compiled fresh on each call with no options, so an invalid pattern throws from
 * the Regex constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace Talrilix.Utils
{
    public class RegexHelper
    {
        /// <summary>
        /// 正则表达式匹配字符串中所有满足条件的字符串
        /// </summary>
        /// <param name="srcString">目标字符串</param>
        /// <param name="regexExpress">正则表达式</param>
        /// <param name="distinct">是否保证唯一性</param>
        /// <returns>匹配的字符串集合</returns>
        public static List<string> RegexMatches(string srcString, string regexExpress, bool distinct = true)
        {
            List<string> matches = new List<string>();
            if (string.IsNullOrEmpty(srcString) || string.IsNullOrEmpty(regexExpress))
            {
                return matches;
            }
            Regex reg = new Regex(regexExpress);
            var enumerator = reg.Matches(srcString).GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (enumerator.Current != null)
                {
                    string r = enumerator.Current.ToString();
                    // Duplicates are found with a linear List.Contains and first-occurrence order
                    // is kept; for "ab ab cd" with \w+ this gives ab, cd when distinct is true and
                    // ab, ab, cd when it is false.
                    if (!distinct || !matches.Contains(r))
                    {
                        matches.Add(r);
                    }
                }
            }

            return matches;
        }

        /// <summary>
        /// 正则表达式匹配字符串中所有满足条件的字符串及其位置索引
        /// </summary>
        /// <param name="srcString">目标字符串</param>
        /// <param name="regexExpress">正则表达式</param>
        /// <returns>匹配的字符串集合</returns>
        public static Dictionary<string, List<int>> RegexMatchesWithIndex(string srcString, string regexExpress)
        {
            Dictionary<string, List<int>> matches = new Dictionary<string, List<int>>();
            if (string.IsNullOrEmpty(srcString) || string.IsNullOrEmpty(regexExpress))
            {
                return matches;
            }
            Regex reg = new Regex(regexExpress);
            foreach (Match matche in reg.Matches(srcString))
            {
                if (matche != null)
                {
                    // Keys are the matched texts and values are their start indices in srcString;
                    // for "ab ab cd" with \w+ the result is ab → 0, 3 and cd → 6.
                    if (!matches.ContainsKey(matche.ToString()))
                    {
                        matches.Add(matche.ToString(), new List<int>() { matche.Index });
                    }
                    else
                    {
                        List<int> existIndexes = matches[matche.ToString()];
                        if (!existIndexes.Contains(matche.Index))
                        {
                            existIndexes.Add(matche.Index);
                        }
                    }
                }
            }
            return matches;
        }


        public static void SaveRegStartWithWeb(string filePath, string productName)
        {
            // The executable path is quoted and followed by "%1", which Windows replaces with the
            // full URL that launched the scheme.
            string excute_path = "\"" + filePath + "\" \"%1\"";
            string protocal = productName;
            string commandKey = protocal + @"\shell\open\command";
            // The "URL Protocol" value is what marks this key under HKEY_CLASSES_ROOT as a URL
            // scheme rather than a file type.
            Registry.ClassesRoot.CreateSubKey(protocal).SetValue("URL Protocol", "1");
            Registry.ClassesRoot.CreateSubKey(commandKey).SetValue(null, excute_path);
        }
    }
}
