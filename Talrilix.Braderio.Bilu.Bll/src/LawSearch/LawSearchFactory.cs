/*
 * Singleton that, on construction, collects every .txt law file under PathMain\data\Law into a map
 * from name to path and then answers keyword searches over those files. SearchLaws chains the keys
 * within each file. The first key reads the file, and each later key searches only the excerpt the
 * previous key produced, so results narrow as keys are added. Each pass cuts excerpts around
 * matches, by "第…条" articles when the text has article numbers and otherwise by indented items. It
 * then adds excerpts found by turning numeric keys into Chinese article numbers and "X、" item
 * labels. Results go to two fields that SearchLaws and loadAllLawFile both replace.
 */
using TalriLix.BaseBLL.Common;
using TalriLix.BaseUtils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Talrilix.Braderio.Bilu.Bll.LawSearch
{
    public class LawSearchFactory
    {
        /// <summary>
        /// Created eagerly, so the law directory is scanned once when the class is first used.
        /// </summary>
        private static LawSearchFactory _Instance = new LawSearchFactory();

        /// <summary>
        /// Keys of files whose last search or load produced non-blank text. This is null until
        /// SearchLaws or loadAllLawFile has run.
        /// </summary>
        private List<string> lawSearchResultFileList;
        /// <summary>
        /// Maps a file key to its excerpt text, or to its whole text after loadAllLawFile.
        /// </summary>
        private Dictionary<string, string> lawSearchResultContent;

        /// <summary>
        /// Its two lists are reset at the first key of each file. After SearchLaws they therefore
        /// hold only the translated keys of the last file iterated, one entry per key.
        /// </summary>
        private TranslatedSearchKey translatedSearchKey = new TranslatedSearchKey();
        /// <summary>
        /// File name without extension mapped to full path; when names repeat across folders, the
        /// first one found wins.
        /// </summary>
        private Dictionary<string, string> htLawFiles = new Dictionary<string, string>();

        private LawSearchFactory()
        {
            InitializeLawFiles();
        }

        public static LawSearchFactory Instance
        {
            get { return _Instance; }
        }

        public TranslatedSearchKey TranslatedSearchKey
        {
            get { return translatedSearchKey; }
        }

        public List<string> LawSearchResultFileList
        {
            get { return lawSearchResultFileList; }
        }

        public Dictionary<string, string> LawAllFiles
        {
            get { return htLawFiles; }
        }

        public Dictionary<string, string> LawSearchResultContent
        {
            get { return lawSearchResultContent; }
        }

        public bool InitializeLawFiles()
        {
            Dictionary<string, string> fileList = new Dictionary<string, string>();

            try
            {
                // GetTxtFiles logs and returns null for errors it handles itself, so this catch
                // only sees exceptions raised outside it.
                htLawFiles = LawSearchUtil.GetTxtFiles(GlobalParam.PathMain + "\\data\\Law", fileList);
                return true;
            }
            catch (Exception exception)
            {
                Logger.Error(string.Format("读取法律法规文件异常，异常信息：{0}", exception.Message));
                return false;
            }
        }

        /// <summary>
        /// Returns the full file map, not the matches; callers read the results from
        /// LawSearchResultFileList and LawSearchResultContent.
        /// </summary>
        public Dictionary<string, string> SearchLaws(List<string> searchKeys)
        {
            string searchResultContent = string.Empty;
            string originalContent = string.Empty;
            bool isFirst = true;
            lawSearchResultFileList = new List<string>();
            lawSearchResultContent = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> kv in htLawFiles)
            {
                searchResultContent = string.Empty;
                originalContent = string.Empty;

                isFirst = true;
                // With an empty key list originalContent stays empty, so no file enters the
                // results.
                foreach (string searchKey in searchKeys)
                {
                    if (isFirst)
                    {
                        originalContent = searchContentFromFile(kv.Value, searchKey);
                        isFirst = false;
                    }
                    else
                    {
                        // Later keys search the previous key's excerpt text instead of the file,
                        // so a file is kept only while every key keeps finding something.
                        originalContent = searchContentFromFile(kv.Value, searchKey, false, originalContent);
                    }
                }

                searchResultContent = originalContent;
                // Text made up only of CRLF pairs counts as no match.
                if (!lawSearchResultFileList.Contains(kv.Key) && !string.IsNullOrEmpty(searchResultContent.Replace("\r\n", "")))
                {
                    lawSearchResultFileList.Add(kv.Key);
                }

                if (!lawSearchResultContent.ContainsKey(kv.Key) && !string.IsNullOrEmpty(searchResultContent.Replace("\r\n","")))
                {
                    lawSearchResultContent.Add(kv.Key, searchResultContent);
                }
            }

            return htLawFiles;
        }

        /// <summary>
        /// 全部读取法规文件
        /// </summary>
        public void loadAllLawFile()
        {
            // Fills the same result fields with the whole text of every file that is not blank,
            // without any searching.
            string searchResultContent = string.Empty;
            string originalContent = string.Empty;
            lawSearchResultFileList = new List<string>();
            lawSearchResultContent = new Dictionary<string, string>();

            foreach (KeyValuePair<string, string> kv in htLawFiles)
            {
                searchResultContent = string.Empty;
                originalContent = string.Empty;
                // Read with Encoding.Default and no byte-order-mark detection, so the files must
                // use the system's default code page.
                using (StreamReader sr = new StreamReader(kv.Value, Encoding.Default, false))
                {
                    originalContent = sr.ReadToEnd();
                    sr.Close();
                }

                if (!lawSearchResultFileList.Contains(kv.Key) && !string.IsNullOrEmpty(originalContent.Replace("\r\n", "")))
                {
                    lawSearchResultFileList.Add(kv.Key);
                }

                if (!lawSearchResultContent.ContainsKey(kv.Key) && !string.IsNullOrEmpty(originalContent.Replace("\r\n", "")))
                {
                    lawSearchResultContent.Add(kv.Key, originalContent);
                }
            }

        }

        /// <summary>
        /// Builds one key's result for one text: the structural excerpts, then excerpts for the key
        /// rewritten as an article number, then excerpts for the key rewritten as an item label.
        /// Any exception returns an empty string, which also empties the input for the next chained
        /// key.
        /// </summary>
        private string searchContentFromFile(string filePath, string searchKey, bool bIsFirst = true, string searchConent = null)
        {
            string originalContent = string.Empty;
            string searchResultContent = string.Empty;
            string finishedTag = string.Empty;
            string translatedSearchKey = string.Empty;

            try
            {
                if (bIsFirst)
                {
                    using (StreamReader sr = new StreamReader(filePath, Encoding.Default, false))
                    {
                        originalContent = sr.ReadToEnd();
                        sr.Close();
                    }
                }
                else
                {
                    originalContent = searchConent;
                }

                // Text containing an article number "第…条" (Chinese numerals) is treated as
                // article-structured; other text is cut into full-width-space indented items.
                Regex _regex = new Regex("第[零一二三四五六七八九十百千]+条", RegexOptions.IgnoreCase);
                // The test runs on the current text, so an excerpt narrowed by an earlier key can
                // switch to the other mode.
                MatchCollection firstClauseCollection = _regex.Matches(originalContent);

                if (firstClauseCollection.Count > 0)
                {
                    searchResultContent = searchArctilesByClauseX(originalContent, searchKey);
                }
                else
                {
                    searchResultContent =
                        searchArctilesByXSuddenly(originalContent, searchKey, string.Empty);
                }

                // Only a file's first key resets the translated-key lists, so each list gets one
                // entry per key for that file.
                if (bIsFirst)
                {
                    this.translatedSearchKey.ClauseX = new List<string>();
                    this.translatedSearchKey.XSuddenly = new List<string>();
                }

                // For example, the key "12" becomes "第十二条", and the article with that number is
                // appended.
                searchResultContent += searchByClauseX(originalContent, searchKey, out translatedSearchKey);
                this.translatedSearchKey.ClauseX.Add(translatedSearchKey);
                // The excerpts gathered so far are passed in so item excerpts already present are
                // not appended again.
                searchResultContent +=
                    searchByXSuddenly(originalContent, searchResultContent, searchKey, out translatedSearchKey);
                this.translatedSearchKey.XSuddenly.Add(translatedSearchKey);

                return searchResultContent;
            }
            catch (Exception exception)
            {
                Logger.Fatal(exception.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// batch 1、2、3、4
        /// </summary>
        /// <param name="originalContent"></param>
        /// <param name="searchKey"></param>
        /// <param name="searchResultContent"></param>
        /// <returns></returns>
        private string searchArctilesByXSuddenly(string originalContent, string searchKey, string searchResultContent)
        {
            StringBuilder result = new StringBuilder();
            Regex _regex = new Regex(Regex.Escape(searchKey), RegexOptions.IgnoreCase);
            MatchCollection collection = _regex.Matches(originalContent);
            // This 16-character window is how far the code looks around a candidate boundary.
            int COUNT_MOST_LENGTH = 16;
            int END_LABLE = originalContent.Length;
            int beginIndex = 0;
            bool bSectionBegin = false;
            for (int i = 0; i < collection.Count; i++)
            {
                int beginLable = collection[i].Index;
                int endLable = beginLable + 1;
                // beginIndex holds the previous excerpt's end, so a match inside an excerpt
                // already cut is skipped.
                if (beginLable >= beginIndex)
                {
                    // When the first 16 characters of the text contain "、", a start found near the
                    // top snaps to index 0 so the opening item is kept whole.
                    if (originalContent.Substring(0, 16).Contains("、"))
                    {
                        bSectionBegin = true;
                    }

                    bool bBeginFound = false;
                    // If no qualifying space exists, the walk stops at index 0.
                    while (!bBeginFound && beginLable > 0)
                    {
                        if (originalContent.Substring(beginLable, 1) != "　")
                        {
                            beginLable -= 1;
                            continue;
                        }

                        if (beginLable >= COUNT_MOST_LENGTH)
                        {
                            try
                            {
                                // A space counts as an item start only when a CRLF lies within the
                                // 16 characters before it; otherwise the walk keeps moving back.
                                if (originalContent.Substring(beginLable - COUNT_MOST_LENGTH, COUNT_MOST_LENGTH).IndexOf("\r\n") == -1)
                                {
                                    beginLable--;
                                    continue;
                                }
                            }
                            catch (Exception exception)
                            {
                                Logger.Error("查找开始位置出错，请检查！异常信息：" + exception.Message);
                            }
                        }
                        else
                        {
                            if (bSectionBegin == true)
                            {
                                beginLable = 0;
                            }
                        }

                        bBeginFound = true;
                    }

                    bool bEndFound = false;
                    // Stopping two characters short keeps the two-character Substring below within
                    // the text.
                    while (!bEndFound && endLable < END_LABLE - 2)
                    {
                        if (originalContent.Substring(endLable, 2) != "\r\n")
                        {
                            endLable++;
                            continue;
                        }

                        // With fewer than 16 characters left, the first CRLF ends the excerpt.
                        if (END_LABLE - endLable >= COUNT_MOST_LENGTH)
                        {
                            try
                            {
                                string tmp = originalContent.Substring(endLable, COUNT_MOST_LENGTH);
                                bool bFind = false;

                                foreach (string s in LawSearchTipsInfo.DIGITAL_CN)
                                {
                                    if (tmp.Contains(string.Format("　{0}", s)))
                                    {
                                        bFind = true;
                                        break;
                                    }
                                }

                                if (!bFind)
                                {
                                    endLable++;
                                    continue;
                                }
                            }
                            catch (Exception exception)
                            {
                                Logger.Error("查找结束位置出错，请检查！异常信息：" + exception.Message);
                            }
                        }

                        bEndFound = true;
                    }

                    beginIndex = endLable;
                    // Steps back one character, for instance onto the "\n" before the indent, so
                    // the excerpt starts with its line break.
                    if (beginLable > 1)
                    {
                        beginLable -= 1;
                    }

                    // The "+ 2" keeps the closing CRLF. If no end was found, endLable equals
                    // length - 2, so the text's last two characters are included.
                    string subSearchResult = originalContent.Substring(beginLable, endLable - beginLable + 2);
                    // Excerpts already present in the text passed in are dropped.
                    if (!searchResultContent.Contains(subSearchResult))
                    {
                        result.Append(subSearchResult);
                        result.Append("\r\n\r\n");
                    }
                }
            }

            return result.ToString();
        }

        private string searchArctilesByClauseX(string originalContent, string searchKey)
        {
            // Same walk as searchArctilesByXSuddenly, but the start is a "第" with a line break
            // within 16 characters before it. The end is a CRLF whose next 16 characters contain
            // "第" together with "篇", "条", "章" or "节". Unlike that method, it does not check for
            // duplicates.
            StringBuilder result = new StringBuilder();
            Regex _regex = new Regex(Regex.Escape(searchKey), RegexOptions.IgnoreCase);
            MatchCollection collection = _regex.Matches(originalContent);
            int COUNT_MOST_LENGTH = 16;
            int END_LABLE = originalContent.Length;
            int beginIndex = 0;
            for (int i = 0; i < collection.Count; i++)
            {
                int beginLable = collection[i].Index;
                int endLable = beginLable + 1;
                if (beginLable < beginIndex)
                {
                    continue;
                }

                bool bBeginFound = false;
                while (!bBeginFound && beginLable > 0)
                {
                    // This walks back to the nearest "第", which starts an article or heading.
                    if (originalContent.Substring(beginLable, 1) != "第")
                    {
                        beginLable -= 1;
                        continue;
                    }

                    if (beginLable >= COUNT_MOST_LENGTH)
                    {
                        try
                        {
                            if (originalContent.Substring(beginLable - COUNT_MOST_LENGTH, COUNT_MOST_LENGTH).IndexOf("\r\n") == -1)
                            {
                                beginLable--;
                                continue;
                            }
                        }
                        catch (Exception exception)
                        {
                            Logger.Error("查找开始位置出错，请检查！异常信息：" + exception.Message);
                        }
                    }

                    bBeginFound = true;
                }

                bool bEndFound = false;
                while (!bEndFound && endLable < END_LABLE - 2)
                {
                    if (originalContent.Substring(endLable, 2) != "\r\n")
                    {
                        endLable++;
                        continue;
                    }

                    if (END_LABLE - endLable >= COUNT_MOST_LENGTH)
                    {
                        try
                        {
                            string tmp = originalContent.Substring(endLable, COUNT_MOST_LENGTH);
                            // For example, "\r\n第五条…" qualifies, and so does "\r\n第二章…".
                            if (!(tmp.IndexOf("第") != -1 && tmp.IndexOf("篇") != -1 ||
                            tmp.IndexOf("第") != -1 && tmp.IndexOf("条") != -1 ||
                            tmp.IndexOf("第") != -1 && tmp.IndexOf("章") != -1 ||
                            tmp.IndexOf("第") != -1 && tmp.IndexOf("节") != -1))
                            {
                                endLable++;
                                continue;
                            }
                        }
                        catch (Exception exception)
                        {
                            Logger.Error("查找结束位置出错，请检查！异常信息：" + exception.Message);
                        }
                    }

                    bEndFound = true;
                }

                beginIndex = endLable;
                // Length + 2 includes the CRLF at endLable.
                string subSearchResult = originalContent.Substring(beginLable, endLable - beginLable + 2);
                result.Append(subSearchResult);
                result.Append("\r\n\r\n");
            }

            return result.ToString();
        }

        //not used
        private string searchByParagraph(string originalContent, string searchKey, string finishedTag)
        {
            // A candidate start is where the two characters there equal searchKey, so only a
            // two-character key can match. The end is a CRLF followed within 16 characters by
            // finishedTag, and the CRLF itself is left out.
            Regex _regex = new Regex(Regex.Escape(searchKey), RegexOptions.IgnoreCase);
            MatchCollection collection = _regex.Matches(originalContent);
            StringBuilder result = new StringBuilder();
            int COUNT_MOST_LENGTH = 16;
            int END_LABLE = originalContent.Length;
            int beginIndex = 0;
            for (int i = 0; i < collection.Count; i++)
            {
                int beginLable = collection[i].Index;
                int endLable = beginLable + 1;
                if (beginLable < beginIndex)
                {
                    continue;
                }

                bool bBeginFound = false;
                while (!bBeginFound && beginLable > 0)
                {
                    if (originalContent.Substring(beginLable, 2) != searchKey)
                    {
                        beginLable -= 1;
                        continue;
                    }

                    if (beginLable >= COUNT_MOST_LENGTH)
                    {
                        try
                        {
                            if (originalContent.Substring(beginLable - COUNT_MOST_LENGTH, COUNT_MOST_LENGTH).IndexOf("\r\n") == -1)
                            {
                                beginLable--;
                                continue;
                            }
                        }
                        catch (Exception exception)
                        {
                            Logger.Error("查找开始位置出错，请检查！异常信息：" + exception.Message);
                        }
                    }

                    bBeginFound = true;
                }

                bool bEndFound = false;
                while (!bEndFound && endLable < END_LABLE - 2)
                {
                    if (originalContent.Substring(endLable, 2) != "\r\n")
                    {
                        endLable++;
                        continue;
                    }

                    if (END_LABLE - endLable >= COUNT_MOST_LENGTH)
                    {
                        try
                        {
                            string tmp = originalContent.Substring(endLable, COUNT_MOST_LENGTH);
                            if (tmp.IndexOf(finishedTag) == -1)
                            {
                                endLable++;
                                continue;
                            }
                        }
                        catch (Exception exception)
                        {
                            Logger.Error("查找结束位置出错，请检查！异常信息：" + exception.Message);
                        }
                    }

                    bEndFound = true;
                }

                beginIndex = endLable;
                string subSearchResult = originalContent.Substring(beginLable, endLable - beginLable);
                result.Append(subSearchResult);
                result.Append("\r\n\r\n");
            }

            return result.ToString();
        }

        /// <summary>
        /// 条
        /// </summary>
        /// <param name="originalContent"></param>
        /// <param name="searchKey"></param>
        /// <param name="translatedSearchKey"></param>
        /// <returns></returns>
        private string searchByClauseX(string originalContent, string searchKey, out string translatedSearchKey)
        {
            string replaceModel = "第{0}条";
            string searchResultContent = string.Empty;
            string tmp = string.Empty;
            // A key that is not all digits translates to an empty string and nothing is searched,
            // but that empty string is still added to ClauseX.
            translatedSearchKey = convertDigitalToChinese(searchKey, replaceModel);

            if (!string.IsNullOrEmpty(translatedSearchKey))
            {
                searchResultContent = searchArctilesByClauseX(originalContent, translatedSearchKey);
            }

            return searchResultContent;
        }

        /// <summary>
        /// batch 1、2、3、4
        /// </summary>
        /// <param name="originalContent"></param>
        /// <param name="searchResultContent"></param>
        /// <param name="searchKey"></param>
        /// <param name="translatedSearchKey"></param>
        /// <returns></returns>
        private string searchByXSuddenly(string originalContent, string searchResultContent, string searchKey, out string translatedSearchKey)
        {
            string replaceModel = "{0}、";
            string newSearchResultContent = string.Empty;
            string tmp = string.Empty;
            string tmp1 = string.Empty;
            translatedSearchKey = string.Empty;

            // For example, "3" becomes "三、", the label that starts an enumerated item.
            if (LawSearchUtil.IsNumber(searchKey))
            {
                translatedSearchKey = convertDigitalToChinese(searchKey, replaceModel);
                if (!string.IsNullOrEmpty(translatedSearchKey))
                {
                    // The earlier excerpts are forwarded so that items already captured are
                    // skipped.
                    newSearchResultContent += searchArctilesByXSuddenly(originalContent, translatedSearchKey, searchResultContent);
                }
            }

            return newSearchResultContent;
        }

        public string convertDigitalToChinese(string searchKey, string replaceModel)
        {
            // This while returns on its first pass, so it acts as a guard: null, empty or
            // non-digit keys give an empty string.
            while (string.IsNullOrEmpty(searchKey) || !LawSearchUtil.IsNumber(searchKey))
            {
                return string.Empty;
            }

            // Leading zeros are stripped so "012" converts like "12".
            while (searchKey.StartsWith("0"))
            {
                searchKey = searchKey.Substring(1, searchKey.Length - 1);
            }

            string chinese = "";
            string key = "";
            try
            {
                for (int i = 0; i < searchKey.Length; i++)
                {
                    key = searchKey.Substring(i, 1);
                    // Each digit is followed by the unit for its place. For "105" this gives "一百",
                    // "零十", "五", that is "一百零十五". Keys over five digits index past
                    // DIGITAL_UNIT_CN, and the catch returns "".
                    chinese += string.Concat(LawSearchTipsInfo.DIGITAL_CN[int.Parse(key)], LawSearchTipsInfo.DIGITAL_UNIT_CN[searchKey.Length - i - 1]);
                }
            }
            catch
            {
                return "";
            }

            // "12" first becomes "一十二", and this step turns it into "十二".
            if (chinese.StartsWith("一十"))
            {
                chinese = chinese.Replace("一十", "十");
            }
            chinese = chinese.Replace("零十", "零");
            chinese = chinese.Replace("零百", "零");
            chinese = chinese.Replace("零千", "零");
            chinese = chinese.Replace("零万", "零");
            // These steps compress zeros. "1000" goes "一千零百零十零" → "一千零百零零" → "一千零零零" → "一千零", and
            // the trailing 零 is then dropped, leaving "一千".
            chinese = chinese.Replace("零零零", "零");
            chinese = chinese.Replace("零零", "零");
            if (chinese.EndsWith("零"))
            {
                chinese = chinese.Substring(0, chinese.Length - 1);
            }

            // replaceModel has a {0} slot, such as "第{0}条" or "{0}、".
            chinese = string.Format(replaceModel, chinese);
            return chinese;
        }
    }
}
