/*
 * Base class that fills one Word template. Translate validates the request, opens the template or
 * the copy CopyEncryptFile returns with Aspose.Words, collects replacement values, and hands them
 * to TemplateMergefield. Values come from three steps in a fixed order: the subclass's
 * TranslateDef dictionary, then one entry per configured field read from the DataSource and
 * formatted by GetConfigDate and AnalyzeField, then AppendGroupCharSpace. AppendGroupCharSpace
 * merges grouped fields into their first member and pads them with U+3000 to a row layout. Values
 * too long for their space carry a FontSize tag from AsposeHelper.GetFontSizeZoom.
 */
using System;
using System.Collections.Generic;
using Aspose.Words;
using TalriLix.BaseUtils;
using Talrilix.Model.Wenshu;
using Talrilix.Report.ReportExport.Bilu.Word;
using Talrilix.Report.ReportExport.Bilu.Word.Model;
using Talrilix.Report.ReportExport.Bilu.Word.Replace;
using Talrilix.Report.ReportExport.CommonFunc;
using Talrilix.Report.ReportExport.Wenshu.Common;

namespace Talrilix.Report.ReportExport.Wenshu.Word.Translate
{
    public abstract class WordDataWenshuTranslate : IDataTranslate
    {
        /// <summary>
        /// The template opened by the current Translate call; subclasses can reach it from
        /// TranslateDef.
        /// </summary>
        protected Document CurrentDocument;

        /// <summary>
        /// Request of the current call, overwritten at the start of Translate. The private steps
        /// read it instead of taking a parameter, so one instance cannot run two translations at
        /// once.
        /// </summary>
        private ReportTranslateParam4Wenshu _param;

        #region 以下为接口要求实现的功能方法 --------------------------------------------------------------
        /// <summary>
        /// Every exception inside, including validation failures and duplicate field names, comes
        /// back as an error response rather than being thrown.
        /// </summary>
        public AsposeResponse<WordTemplate> Translate(ReportTranslateParam4Wenshu myParam = null)
        {
            try
            {
                _param = myParam;

                ValiateParam();

                var strMbWj = _param?.PrintConfig.TemplatePath;
                var strMbWjCopyTo = strMbWj;
                // With IsSecret true, CopyEncryptFile is given the template and PathOutPutTmp, and
                // the path it returns is checked and opened in place of the template.
                if (_param.PrintConfig.IsSecret)
                {
                    strMbWjCopyTo = CommonFunc.CommonFunc.CopyEncryptFile(strMbWj,
                        GlobalParamReportServers.PathOutPutTmp);
                }

                // A result of -1 is reported as a missing file and 1 as a file in use; any other
                // value continues. Both messages name strMbWj, the original path, even when the
                // file checked is the copy.
                var type = FileHelper.FileIsOpened(strMbWjCopyTo, true);
                if (type == -1)
                {
                    return new AsposeResponse<WordTemplate>()
                    {
                        IsError = true,
                        ErrorMsg = string.Format("文件：{0} 不存在。", strMbWj)
                    };
                }

                if (type == 1)
                {
                    return new AsposeResponse<WordTemplate>()
                    {
                        IsError = true,
                        ErrorMsg = string.Format("文件：{0} 已经被打开或占用。", strMbWj)
                    };
                }

                CurrentDocument = new Document(strMbWjCopyTo);

                TranslateCommonBefore();

                // TranslateDef must run before TranslateCommonAfter, which adds entries to the
                // same dictionary.
                var desDic = TranslateDef(_param);

                TranslateCommonAfter(desDic);

                // TemplateMergefield receives the finished dictionary, runs Replace once, and the
                // same object is returned as Result for the caller to save.
                var data = new TemplateMergefield(CurrentDocument, desDic);

                data.Replace();

                return new AsposeResponse<WordTemplate>()
                {
                    Result = data
                };
            }
            catch (Exception ex)
            {
                return new AsposeResponse<WordTemplate>()
                {
                    IsError = true,
                    ErrorMsg = ex.Message,
                    ErrorFulMsg = ex.ToString()
                };
            }
            
        }

        #region 私有方法
        /// <summary>
        /// Throws on the first missing piece: the request, its DataSource, PrintConfig, or an empty
        /// Wsmc. FieldItems is not checked here, so a null list fails later in
        /// TranslateCommonAfter.
        /// </summary>
        public virtual void ValiateParam()
        {
            if (_param == null)
            {
                throw new Exception("Word数据处理模块输入参数为空：param");
            }

            if (_param.DataSource == null)
            {
                throw new Exception("Word数据处理模块输入参数为空：param");
            }

            if (_param.PrintConfig == null)
            {
                throw new Exception("Word数据处理模块输入参数为空：PrintConfig");
            }

            if (string.IsNullOrEmpty(_param.Wsmc))
            {
                throw new Exception("Word数据处理模块输入参数为空：Wsmc");
            }
        }

        /// <summary>
        /// 公共处理逻辑 - 统一处理
        /// </summary>
        private void TranslateCommonBefore()
        {
        }

        /// <summary>
        /// Reads one value per configured field from the first row of its table; other rows are
        /// ignored. A missing table, an empty table or a missing column each give an empty string,
        /// which GetConfigDate keeps empty and AnalyzeField may pad.
        /// </summary>
        private void TranslateCommonAfter(Dictionary<string, AsposeReplaceValue> desDic)
        {
            // 显示 占位符 替换
            foreach (var configitem in _param.FieldItems)
            {
                string curFieldvalue = "";
                if (_param.DataSource.Tables.Contains(configitem.ReportTableName))
                {
                    var curRsdata = _param.DataSource.Tables[configitem.ReportTableName];
                    if (curRsdata != null && curRsdata.Rows.Count > 0)
                    {
                        if (curRsdata.Columns.Contains(configitem.ReportFieldName))
                        {
                            // ToString on a DBNull cell gives an empty string, so database nulls
                            // are treated like missing data.
                            curFieldvalue = curRsdata.Rows[0][configitem.ReportFieldName].ToString();
                        }
                    }
                }
                // Formatting comes before padding, so AnalyzeField measures the formatted text;
                // for example, 2019年03月05日 counts as 11 characters.
                curFieldvalue = WenshuPubMethod.GetConfigDate(curFieldvalue, configitem.FieldType);
                var reValue = AnalyzeField(curFieldvalue, configitem);
                // Add throws ArgumentException for a second config row with the same
                // WordFieldName, or for a name TranslateDef already returned, which fails the
                // whole translation.
                desDic.Add(configitem.WordFieldName, reValue);
            }
            // Grouping runs last because it reads and rewrites the entries just added.
            AppendGroupCharSpace(desDic, _param.FieldItems);
        }
        #endregion


        /// <summary>
        /// 抽象方法 - 不同的模板进行不同的处理
        /// </summary>
        /// <param name="param"></param>
        protected abstract Dictionary<string, AsposeReplaceValue> TranslateDef( ReportTranslateParam4Wenshu param);
        #endregion


        #region 数据填充处理

        /// <summary>
        /// 替换普通字段
        /// </summary>
        /// <param name="value"></param>
        /// <param name="lenth">替换字符长度，只针对按字符数替换有效</param>
        /// <param name="appendSpace">如果数据为空，是否要补足空格</param>
        /// <param name="charSpace">指定空格</param>
        /// <returns></returns>
        protected AsposeReplaceValue AnalyzeField(string value, int lenth, bool appendSpace = true,
            char charSpace = ' ')
        {
            // Non-empty text is kept and, when lenth is positive, gets a FontSize tag. Empty text
            // becomes lenth copies of charSpace, so lenth 4 gives four spaces. It becomes an empty
            // string instead when appendSpace is false or lenth is zero or negative.
            var returnValue = new AsposeReplaceValue();

            if (!string.IsNullOrEmpty(value))
            {
                returnValue.Value = value;
                if (lenth > 0)
                {
                    returnValue.Tag.Add(AsposeReplaceValueTagType.FontSize,
                        AsposeHelper.GetFontSizeZoom(returnValue, lenth, appendSpace, charSpace));
                }
            }
            else
            {
                if (appendSpace)
                {
                    var space = string.Empty;
                    while (lenth-- > 0)
                    {
                        space += charSpace;
                    }

                    returnValue.Value = space;
                }
                else
                {
                    returnValue.Value = string.Empty;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// 替换普通字段
        /// </summary>
        /// <param name="value"></param>
        /// <param name="config">字段配置</param>
        /// <returns></returns>
        protected AsposeReplaceValue AnalyzeField(string value, WenshuAdapterFiledConfig config)
        {
            // Padding depends on DisplayType. Type "1" pads short values to BlankLength. Type "2"
            // pads only empty values and tags text longer than WordLength. Types "3" and "5" pad
            // values up to BlankLength and tag longer ones. Type "4" tags long values but leaves
            // short ones unpadded. Empty values in "4" and "5" start with a newline. Any other
            // DisplayType leaves Value unset. value must not be null, and GetConfigDate never
            // returns null.
            var returnValue = new AsposeReplaceValue();

            if (config.DisplayType == "1")
            {
                if (config.BlankLength == 0)
                {
                    returnValue.Value = value;
                }
                else
                {
                    // Example: a 2-character value with BlankLength 5 gets three U+3000 appended;
                    // a value of 5 or more characters is left as it is.
                    if (value.Length < config.BlankLength)
                    {
                        returnValue.Value = value;
                        var lenth = config.BlankLength - value.Length;
                        var space = value;
                        while (lenth-- > 0)
                        {
                            space += "\u3000";
                        }

                        returnValue.Value = space;
                    }
                    else
                    {
                        returnValue.Value = value;
                    }
                }
            }
            else if (config.DisplayType == "2")
            {
                // An empty value with BlankLength 3 becomes three U+3000; with BlankLength 0 it
                // falls to the else branch and stays empty.
                if (value.Length == 0 && config.BlankLength > 0)
                {
                    var lenth = config.BlankLength;
                    var space = string.Empty;
                    while (lenth-- > 0)
                    {
                        space += "\u3000";
                    }
                    returnValue.Value = space;
                }
                else
                {
                    // Length is compared to WordLength here, not BlankLength, and a tag is added
                    // only when WordLength is positive.
                    if (value.Length > config.WordLength)
                    {
                        returnValue.Value = value;
                        if (config.WordLength > 0)
                        {
                            returnValue.Tag.Add(AsposeReplaceValueTagType.FontSize,
                                AsposeHelper.GetFontSizeZoom(returnValue, config.WordLength, true, '\u3000'));
                        }
                    }
                    else
                    {
                        returnValue.Value = value;
                    }
                }


            }
            else if (config.DisplayType == "3")
            {
                if (value.Length == 0 && config.BlankLength > 0)
                {
                    var lenth = config.BlankLength;
                    var space = string.Empty;
                    while (lenth-- > 0)
                    {
                        space += "\u3000";
                    }
                    returnValue.Value = space;
                }
                else
                {
                    // A value exactly BlankLength long takes the padding branch with no blanks
                    // added; a longer one keeps its text and only gains the FontSize tag.
                    if (value.Length <= config.BlankLength)
                    {
                        returnValue.Value = value;
                        var lenth = config.BlankLength - value.Length;
                        var space = value;
                        while (lenth-- > 0)
                        {
                            space += "\u3000";
                        }

                        returnValue.Value = space;


                    }
                    else
                    {
                        returnValue.Value = value;
                        if (config.WordLength > 0)
                        {
                            returnValue.Tag.Add(AsposeReplaceValueTagType.FontSize,
                                AsposeHelper.GetFontSizeZoom(returnValue, config.WordLength, true, '\u3000'));
                        }
                    }
                }
            }
            else if (config.DisplayType == "4")
            {
                // The newline puts the blanks on their own line, so BlankLength 2 gives a newline
                // followed by two U+3000.
                if (value.Length == 0 && config.BlankLength > 0)
                {
                    var lenth = config.BlankLength;
                    var space = string.Empty;
                    space += "\n";
                    while (lenth-- > 0)
                    {
                        space += "\u3000";
                    }
                    returnValue.Value = space;
                }
                else
                {
                    if (value.Length <= config.BlankLength)
                    {
                        returnValue.Value = value;
                    }
                    else
                    {
                        returnValue.Value = value;
                        if (config.WordLength > 0)
                        {
                            returnValue.Tag.Add(AsposeReplaceValueTagType.FontSize,
                                AsposeHelper.GetFontSizeZoom(returnValue, config.WordLength, true, '\u3000'));
                        }
                    }
                }
            }
            else if (config.DisplayType == "5")
            {
                if (value.Length == 0 && config.BlankLength > 0)
                {
                    var lenth = config.BlankLength;
                    var space = string.Empty;
                    space += "\n";
                    while (lenth-- > 0)
                    {
                        space += "\u3000";
                    }
                    returnValue.Value = space;
                }
                else
                {
                    if (value.Length <= config.BlankLength)
                    {
                        returnValue.Value = value;
                        var lenth = config.BlankLength - value.Length;
                        var space = value;
                        while (lenth-- > 0)
                        {
                            space += "\u3000";
                        }

                        returnValue.Value = space;
                    }
                    else
                    {
                        returnValue.Value = value;
                        if (config.WordLength > 0)
                        {
                            returnValue.Tag.Add(AsposeReplaceValueTagType.FontSize,
                                AsposeHelper.GetFontSizeZoom(returnValue, config.WordLength, true, '\u3000'));
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Maps GroupCharSpace codes to the separator between grouped values: A1 a space, A2 an
        /// ideographic comma, A3 a full-width comma, and anything else no separator.
        /// </summary>
        private string GetGroupCharSpace(string groupCharSpace)
        {
            if (groupCharSpace == "A1")
            {
                return " ";
            }

            if (groupCharSpace == "A2")
            {
                return "、";
            }

            if (groupCharSpace == "A3")
            {
                return "，";
            }

            return "";

        }
        /// <summary>
        /// 添加字段内容
        /// </summary>
        /// <param name="dicData"></param>
        /// <param name="configItems"></param>
        public void AppendGroupCharSpace(Dictionary<string, AsposeReplaceValue> dicData, List<WenshuAdapterFiledConfig> configItems)
        {
            // A group's head is a config row with a non-empty GroupId and GroupNo 0. Each head
            // drives one pass, and all rows sharing its GroupId, the head included, form the
            // group. Two heads with the same GroupId process that group twice.
            var curGroupByFirst = configItems.FindAll((x) => x.GroupId?.Length > 0 && x.GroupNo == 0);

            if (curGroupByFirst.Count < 0)
            {
                return;
            }

            foreach (var configitem in curGroupByFirst)
            {
                var curGroups = configItems.FindAll((x) => x.GroupId == configitem.GroupId);

                // A one-row group is laid out only when its DisplayType is "3"; any other type
                // keeps what AnalyzeField produced.
                if (curGroups.Count == 1)
                {
                    if (configitem.DisplayType == "3")
                    {
                        if (dicData.TryGetValue(configitem.WordFieldName, out var tempvalue))
                        {
                            // Trim also strips the U+3000 padding AnalyzeField added, since it is
                            // whitespace, so the layout starts from the bare text. Text longer
                            // than GroupTotalChar is kept trimmed and gets no new padding.
                            var sinleValue = tempvalue.Value?.ToString().Trim();
                            if (sinleValue.Length <= configitem.GroupTotalChar)
                            {
                                if (sinleValue.Length == 0)
                                {
                                    // This takes the line count: with total 100 and 30
                                    // characters per row it adds 3 blank rows.
                                    // GroupRowCharNum 0 throws here.
                                    var lineNum = configitem.GroupTotalChar / configitem.GroupRowCharNum;
                                    for (var i = 0; i < lineNum; i++)
                                    {
                                        sinleValue += ApplendLine(string.Empty, configitem.GroupRowCharNum);
                                    }
                                }
                                else if (sinleValue.Length < configitem.GroupTotalChar)
                                {
                                    // These are the rows the field needs and the row where the
                                    // text ends, both counted from 1. With GroupTotalChar 100,
                                    // GroupRowCharNum 30, GroupRowStartIndex 0 and 10 characters,
                                    // iAllColA is 4 and iCurColB is 1, so three blank rows follow.
                                    var iAllColA = configitem.GroupTotalChar / configitem.GroupRowCharNum + 1;
                                    var iCurColB = (configitem.GroupRowStartIndex + sinleValue.Length) /
                                                   configitem.GroupRowCharNum + 1;

                                    var appdendStep = iAllColA - iCurColB;

                                    // If the start index plus the length reaches a full row and
                                    // the text does not end on the last row, its line gets
                                    // nothing. Otherwise ApplendLine adds a full row of
                                    // GroupRowCharNum blanks and a newline, not just the
                                    // remainder. In the example, 10 is below 30, so the text is
                                    // followed by 30 U+3000.
                                    if (configitem.GroupRowStartIndex + sinleValue.Length >= configitem.GroupRowCharNum &&
                                        iAllColA != iCurColB)
                                    {
                                        
                                    }
                                    else
                                    {
                                        sinleValue = ApplendLine(sinleValue, configitem.GroupRowCharNum);
                                    }

                                    while (appdendStep-- > 0)
                                    {
                                        sinleValue += ApplendLine(string.Empty, configitem.GroupRowCharNum);
                                    }
                                }
                            }

                            // Trailing newlines from the last appended row are removed so the
                            // value does not end with an empty line.
                            tempvalue.Value = sinleValue.TrimEnd("\n".ToCharArray());
                        }

                        continue;
                    }
                }
                else
                {
                    // Sort uses the config type's own ordering; List.Sort throws
                    // InvalidOperationException if that type defines none.
                    curGroups.Sort();
                    var charSpace = GetGroupCharSpace(configitem.GroupCharSpace);
                    var resultValue = "";

                    foreach (var item in curGroups)
                    {
                        // Each member's trimmed non-empty value is appended with the separator,
                        // and every member's entry, the head's included, is emptied. The head's
                        // entry receives the joined text further down; with A2, the values a,
                        // empty and b give a、b.
                        if (dicData.TryGetValue(item.WordFieldName, out var tempValue))
                        {
                            if (!string.IsNullOrEmpty(tempValue.Value.ToString().Trim()))
                            {
                                resultValue += tempValue.Value.ToString().Trim() + charSpace;
                            }

                            tempValue.Value = string.Empty;
                        }
                    }

                    // 专项处理
                    if (configitem.GroupRowCharNum <= 0)
                    {
                        throw new Exception($"{configitem.GroupId} 组的单行字符数不能为空");
                    }
                    // 去掉最后一个字符
                    resultValue = resultValue.TrimEnd(charSpace.ToCharArray());
                    // The length ignores surrounding whitespace. In the TrimEnd above, an empty
                    // separator gives an empty array, so TrimEnd strips trailing whitespace
                    // instead.
                    var curValLength = resultValue.Trim().Length;
                    var curColNum = configitem.GroupRowCharNum;
                    var allColNum = configitem.GroupTotalChar;
                    var startRow = configitem.GroupRowStartIndex;

                    // 没有内容
                    if (curValLength == 0)
                    {
                        if (curColNum <= 0) continue;
                        // An empty group gets ceil((GroupTotalChar + GroupRowStartIndex) /
                        // GroupRowCharNum) rows, each a fixed 40 U+3000 whatever the row width,
                        // joined by newlines. For example, 100, 0 and 30 give four rows.
                        var lineNum =
                            Math.Ceiling(Convert.ToDecimal((allColNum + startRow) * 1f / curColNum));

                        for (var j = 1; j <= lineNum; j++)
                        {
                            var curCharKblNum = 40;
                            while (curCharKblNum-- > 0)
                            {
                                resultValue += "\u3000";
                            }

                            if (j != lineNum)
                            {
                                resultValue += "\n";
                            }
                        }
                    }
                    else if (curValLength <= allColNum)
                    {
                        // 没有占完格子
                        var hebig = Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((startRow + curValLength) * 1f / curColNum)));
                        // Rows run from ceil((start + length) / width) to ceil((start + total) /
                        // width), and every row gets the same count: width minus length mod width,
                        // plus twice hebig, plus 9. For example, start 0, 10 characters, width 30
                        // and total 100 give rows 1 to 4 of 31 U+3000 each, with newlines between
                        // them.
                        for (var j = hebig; j <=(Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((startRow + allColNum) * 1f / curColNum)))); j++)
                        {
                            var curCharKblNum = curColNum - curValLength % curColNum + hebig * 2 + 9;
                            while (curCharKblNum-- > 0)
                            {
                                resultValue += "\u3000";
                            }

                            if (j != (Convert.ToInt32(Math.Ceiling(Convert.ToDecimal((startRow + allColNum) * 1f / curColNum)))))
                            {
                                resultValue += "\n";
                            }
                        }
                    }

                    // If no entry exists under the head's WordFieldName, the joined result is
                    // dropped.
                    if (dicData.TryGetValue(configitem.WordFieldName, out var tempvalue))
                    {
                        tempvalue.Value = resultValue;
                        // Trim removes the U+3000 padding, so only the joined text is measured.
                        // When it exceeds GroupTotalChar, which also means no padding was added
                        // above, existing tags are cleared and one FontSize tag replaces them.
                        if (resultValue.Trim().Length > allColNum)
                        {
                            tempvalue.Tag.Clear();
                            tempvalue.Tag.Add(AsposeReplaceValueTagType.FontSize,
                                AsposeHelper.GetFontSizeZoom(tempvalue, allColNum, true, '\u3000'));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends iRowNum U+3000 and a newline, so ("ab", 3) gives ab, three ideographic spaces
        /// and a line break; a zero or negative iRowNum adds only the newline.
        /// </summary>
        private string ApplendLine(string oldTxt, int iRowNum)
        {
            while (iRowNum-- > 0)
            {
                oldTxt += "\u3000";
            }

            oldTxt += "\n";
            return oldTxt;
        }

        #endregion


    }
}
