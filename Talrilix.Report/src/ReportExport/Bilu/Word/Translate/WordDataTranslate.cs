/*
 * Fills a Word template with report data through Aspose.Words merge fields. Translate validates
 * the parameter and copies the template into the temporary output folder. It checks that the copy
 * is not in use, loads it into CurrentDocument, and rewrites the first person and Bl records in
 * place with TranslateCommonBefore. It then takes the subclass's key/value map from TranslateDef,
 * adds time and body entries in TranslateCommonAfter, and runs TemplateMergefield.Replace.
 * Failures come back inside AsposeResponse instead of being thrown. The remaining helpers build
 * padded field values, joined strings, file names and paragraph run queues for subclasses.
 */
using Aspose.Words;
using Talrilix.Report.ReportExport.Bilu.Common;
using Talrilix.Report.ReportExport.Bilu.Frx;
using Talrilix.Report.ReportExport.Bilu.Word.Model;
using Talrilix.Report.ReportExport.Bilu.Word.Replace;
using Talrilix.Report.ReportExport.CommonFunc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Talrilix.Report.ReportExport.Bilu.Word.Translate
{

    /// <summary>
    /// Subclasses supply only the template name and TranslateDef; the order of steps in Translate
    /// is fixed here.
    /// </summary>
    public abstract class WordDataTranslate : IDataTranslate
    {
        /// <summary>
        /// Assigned anew by each Translate call before any hook runs, so TranslateDef can read the
        /// loaded copy through it.
        /// </summary>
        protected Document CurrentDocument;

        /// <summary>
        /// word模板文件名
        /// </summary>
        public abstract string WordTemplateFileName { get; }

        /// <summary>
        /// Runs after TranslateCommonBefore, so it sees converted names rather than codes. Its
        /// returned dictionary is then extended by TranslateCommonAfter.
        /// </summary>
        protected abstract Dictionary<string, AsposeReplaceValue> TranslateDef(ReportTranslateParam param);
        /// <summary>
        /// 翻译数据 
        /// </summary>
        /// <returns></returns>
        public AsposeResponse<WordTemplate> Translate(ReportTranslateParam param)
        {
            // Every exception below, including the ones ValiateParam throws, is caught and
            // returned as an error response with the message and full text.
            try
            {
                ValiateParam(param);

                // PrintConfig is not checked by ValiateParam; a null here throws and ends in the
                // catch block.
                string wordTemplatePath = Path.Combine(param.PrintConfig.WordTemplatePath, WordTemplateFileName);
                // The copy is what gets opened and filled, so the template on disk is not modified
                // by the replacement.
                string destPath = CommonFunc.CommonFunc.CopyEncryptFile(wordTemplatePath, GlobalParamReportServers.PathOutPutTmp);

                // The result -1 is treated as a missing file and 1 as opened or locked; any other
                // value continues. Both error messages name the template path, not the copy's
                // path.
                var checkRes = TalriLix.BaseUtils.FileHelper.FileIsOpened(destPath, true);
                if (checkRes == -1)
                {
                    return new AsposeResponse<WordTemplate>()
                    {
                        IsError = true,
                        ErrorMsg = string.Format("文件：{0} 不存在。", wordTemplatePath)
                    };
                }
                else if (checkRes == 1)
                {
                    return new AsposeResponse<WordTemplate>()
                    {
                        IsError = true,
                        ErrorMsg = string.Format("文件：{0} 已经被打开或占用。", wordTemplatePath)
                    };
                }

                CurrentDocument = new Document(destPath);
                // The order matters: TranslateCommonBefore mutates param before TranslateDef reads
                // it, and TranslateCommonAfter appends to the dictionary TranslateDef returned.
                TranslateCommonBefore(param);
                Dictionary<string, AsposeReplaceValue> resDiction = TranslateDef(param);
                TranslateCommonAfter(param, resDiction);

                // Values are merged into CurrentDocument, and the merge object itself is handed
                // back as the WordTemplate result.
                TemplateMergefield result = new TemplateMergefield(CurrentDocument, resDiction);
                result.Replace();

                return new AsposeResponse<WordTemplate>()
                {
                    Result = result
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
        /// <summary>
        /// 检查报表输入参数
        /// </summary>
        /// <param name="paramInfo"></param>
        /// <returns></returns>
        public virtual void ValiateParam(ReportTranslateParam paramInfo)
        {
            // Only the person list is checked for content. Bl is indexed at 0 later without a
            // check here, so a null or empty Bl throws inside TranslateCommonBefore instead.
            if (paramInfo == null)
            {
                throw new Exception("Word数据处理模块输入参数为空：" + nameof(paramInfo));
            }
            if (paramInfo.FrxDataSource == null)
            {
                throw new Exception("Word数据处理模块输入参数为空：" + nameof(paramInfo));
            }
            if (paramInfo.FrxDataSource.Ry == null || paramInfo.FrxDataSource.Ry.Count < 1)
            {
                throw new Exception("Word数据处理模块输入参数为空：人员信息为空");
            }
        }

        /// <summary>
        /// 生成笔录的文件名
        /// </summary>
        /// <param name="dicData"></param>
        /// <returns></returns>
        public string BuildFileName(Dictionary<string, string> dicData)
        {
            // Builds a suffix such as "+类型+第2次" from the two optional keys, inserts it at {0} of
            // the format string from BuildFileNameDef, then appends "+" and the current time as
            // MMddHHmmss.
            var sbFileName = new StringBuilder();
            if (dicData.ContainsKey("笔录类型"))
            {
                sbFileName.Append("+");
                sbFileName.Append(dicData["笔录类型"]);
            }
            // A present but empty count adds nothing, so no "第次" appears.
            if (dicData.ContainsKey("xwcs"))
            {
                var tempStr = dicData["xwcs"].ToString();
                if (!string.IsNullOrEmpty(tempStr))
                {
                    sbFileName.Append("+");
                    sbFileName.Append("第" + tempStr + "次");
                }
            }

            // The format string must escape any literal braces or string.Format throws. If it
            // lacks {0}, the suffix is dropped.
            var filename1 = string.Format(BuildFileNameDef(dicData), sbFileName);
            return string.Format("{0}+{1}", filename1, DateTime.Now.ToString("MMddHHmmss"));

        }

        /// <summary>
        /// With this default the formatted part is empty, so BuildFileName returns only "+"
        /// followed by the timestamp.
        /// </summary>
        protected virtual string BuildFileNameDef(Dictionary<string, string> dicData)
        {
            return string.Empty;
        }

        /// <summary>
        /// 一些常见的前置翻译
        /// </summary>
        /// <param name="paramInfo"></param>
        private void TranslateCommonBefore(ReportTranslateParam paramInfo)
        {
            // Code-to-name conversion is written back into the caller's object, so anything
            // reading param after Translate sees names.
            paramInfo.FrxDataSource.Ry[0].Mz = DmDataTrans.GetMZName(paramInfo.FrxDataSource.Ry[0].Mz);//民族
            paramInfo.FrxDataSource.Ry[0].Xb = DmDataTrans.GetXbName(paramInfo.FrxDataSource.Ry[0].Xb);//性别
            paramInfo.FrxDataSource.Ry[0].Zzmm = DmDataTrans.GetZZMMName(paramInfo.FrxDataSource.Ry[0].Zzmm);//政治面貌
            paramInfo.FrxDataSource.Ry[0].Whcd = DmDataTrans.GetWHCDName(paramInfo.FrxDataSource.Ry[0].Whcd);//文化程度
            // Only a 14-character value is converted and written as yyyy年MM月dd日. Any other length,
            // and null, becomes empty, so the birth-date field falls back to padding.
            if (paramInfo.FrxDataSource.Ry[0].Csrq?.Length == 14)
            {
                paramInfo.FrxDataSource.Ry[0].Csrq = TalriLix.BaseUtils.DataConvert.TryToDateTime(TalriLix.BaseUtils.DataConvert.FourtToDate(paramInfo.FrxDataSource.Ry[0].Csrq)).ToString("yyyy年MM月dd日");
            }
            else
            {
                paramInfo.FrxDataSource.Ry[0].Csrq = "";
            }

            // Flags equal to "1" are appended in the order 人大代表, 政协委员, 党代表. For example, Sfrddb
            // and Sfddb both "1" gives "人大代表  党代表 ", and no flags gives " 否 ".
            string zzsf = "";
            if (paramInfo.FrxDataSource.Ry[0].Sfrddb == "1")
            {
                zzsf += "人大代表  ";
            }
            if (paramInfo.FrxDataSource.Ry[0].Sfzxwy == "1")
            {
                zzsf += "政协委员 ";
            }
            if (paramInfo.FrxDataSource.Ry[0].Sfddb == "1")
            {
                zzsf += "党代表 ";
            }
            if (string.IsNullOrEmpty(zzsf))
            {
                zzsf = " 否 ";
            }

            paramInfo.FrxDataSource.Ry[0].Zzsf = zzsf;

            // A2 reuses the same flags in a different order, with 党代表 first and a leading space.
            // Only Sfddb "1" gives " 党代表 ".
            zzsf = "";
            if (paramInfo.FrxDataSource.Ry[0].Sfddb == "1")
            {
                zzsf += " 党代表 ";
            }
            if (paramInfo.FrxDataSource.Ry[0].Sfrddb == "1")
            {
                zzsf += "人大代表  ";
            }
            if (paramInfo.FrxDataSource.Ry[0].Sfzxwy == "1")
            {
                zzsf += "政协委员 ";
            }
            if (string.IsNullOrEmpty(zzsf))
            {
                zzsf = " 否 ";
            }
            paramInfo.FrxDataSource.Bl[0].A2 = zzsf;

            //处理单位
            string zfjs = paramInfo.FrxDataSource.Bl[0].Zfjs;
            // A1 feeds the "单位" field. "1" takes Cjdwmc, "2" takes Jcdxmc, "3" joins both with a
            // newline, and empty clears it. Any other value leaves A1 as it was.
            if (string.IsNullOrEmpty(zfjs))
            {
                paramInfo.FrxDataSource.Bl[0].A1 = "";
            }
            else if (zfjs == "3")
            {
                paramInfo.FrxDataSource.Bl[0].A1 = paramInfo.FrxDataSource.Bl[0].Cjdwmc + "\n" + paramInfo.FrxDataSource.Bl[0].Jcdxmc;
            }
            else if (zfjs == "2")
            {
                paramInfo.FrxDataSource.Bl[0].A1 = paramInfo.FrxDataSource.Bl[0].Jcdxmc;
            }
            else if (zfjs == "1")
            {
                paramInfo.FrxDataSource.Bl[0].A1 = paramInfo.FrxDataSource.Bl[0].Cjdwmc;
            }
        }
        /// <summary>
        /// 一些常见的后置翻译
        /// </summary>
        /// <param name="param"></param>
        /// <param name="desDic"></param>
        private void TranslateCommonAfter(ReportTranslateParam param, Dictionary<string, AsposeReplaceValue> desDic)
        {
            //处理时间相关字段
            if (param.PrintConfig != null && param.PrintConfig.ShowBiluTime == "0")
            {
                // When times are hidden, each time key gets only ASCII spaces: four for the year
                // and two for every other part.
                desDic.Add("开始时间年", new AsposeReplaceValue()
                {
                    Value = string.Format("{0}{0}{0}{0}", ' ')//参考省纪委问话时间格式
                });
                desDic.Add("开始时间月", new AsposeReplaceValue()
                {
                    Value = string.Format("{0}{0}", ' ')
                });
                desDic.Add("开始时间日", new AsposeReplaceValue()
                {
                    Value = string.Format("{0}{0}", ' ')
                });
                desDic.Add("开始时间时", new AsposeReplaceValue()
                {
                    Value = string.Format("{0}{0}", ' ')
                });
                desDic.Add("开始时间分", new AsposeReplaceValue()
                {
                    Value = string.Format("{0}{0}", ' ')
                });

                desDic.Add("结束时间年", new AsposeReplaceValue()
                {
                    Value = string.Format("{0}{0}{0}{0}", ' ')
                });
                desDic.Add("结束时间月", new AsposeReplaceValue()
                {
                    Value = string.Format("{0}{0}", ' ')
                });
                desDic.Add("结束时间日", new AsposeReplaceValue()
                {
                    Value = string.Format("{0}{0}", ' ')
                });
                desDic.Add("结束时间时", new AsposeReplaceValue()
                {
                    Value = string.Format("{0}{0}", ' ')
                });
                desDic.Add("结束时间分", new AsposeReplaceValue()
                {
                    Value = string.Format("{0}{0}", ' ')
                });
            }
            else
            {
                // Reached also when PrintConfig is null. A 14-character value is sliced by
                // position, so "12345678901234" gives year "1234", month "56", day "78", hour "90"
                // and minute "12"; the last two characters are not used. For any other length or
                // null, these keys are not added at all.
                string kssj = param.FrxDataSource.Bl[0]?.Kssj;
                if (kssj != null && kssj.Length == 14)
                {
                    desDic.Add("开始时间年", AnalyzeField(kssj.Substring(0, 4), 4));
                    desDic.Add("开始时间月", AnalyzeField(kssj.Substring(4, 2), 2));
                    desDic.Add("开始时间日", AnalyzeField(kssj.Substring(6, 2), 2));
                    desDic.Add("开始时间时", AnalyzeField(kssj.Substring(8, 2), 2));
                    desDic.Add("开始时间分", AnalyzeField(kssj.Substring(10, 2), 2));
                }

                string jssj = param.FrxDataSource.Bl[0]?.Jssj;
                if (jssj != null && jssj.Length == 14)
                {
                    desDic.Add("结束时间年", AnalyzeField(jssj.Substring(0, 4), 4));
                    desDic.Add("结束时间月", AnalyzeField(jssj.Substring(4, 2), 2));
                    desDic.Add("结束时间日", AnalyzeField(jssj.Substring(6, 2), 2));
                    desDic.Add("结束时间时", AnalyzeField(jssj.Substring(8, 2), 2));
                    desDic.Add("结束时间分", AnalyzeField(jssj.Substring(10, 2), 2));
                }
            }

            // Each "\n"-separated line is right-padded with full-width spaces by PadRightChar with
            // 50. Lines are rejoined with Environment.NewLine and no trailing newline, so "ab\ncd"
            // yields two padded lines. A null body is stored as a null value.
            var bodyContent = param.BlContent;
            if (bodyContent != null)
            {
                var lines = bodyContent.Split(new string[] { "\n" }, StringSplitOptions.None);
                var finalContent = new System.Text.StringBuilder();
                for (var i = 0; i < lines.Length; i++)
                {
                    var str = lines[i] ?? String.Empty;
                    finalContent.Append(AsposeHelper.PadRightChar(str, '　', 50)); //使用全角空格右填充
                    if (i < lines.Length - 1)
                    {
                        finalContent.AppendLine();
                    }
                }
                bodyContent = finalContent.ToString();
            }
            desDic.Add("问答内容", new AsposeReplaceValue() { Value = bodyContent });

        }

        /// <summary>
        /// 分析字段
        /// </summary>
        /// <param name="dicData"></param>
        /// <param name="key"></param>
        /// <param name="lenth"></param>
        /// <returns></returns>
        protected AsposeReplaceValue AnalyzeField(Dictionary<string, string> dicData, string key, int lenth, bool appendSpace = true, char charSpace = ' ')
        {
            // A present key is used even when its value is empty, and it then gets a font-size
            // tag. The string overload below treats empty as missing. A missing key becomes lenth
            // copies of charSpace, or empty when appendSpace is false.
            var filed = new AsposeReplaceValue();
            if (dicData.TryGetValue(key, out string value))
            {
                filed.Value = value;
                filed.Tag.Add(AsposeReplaceValueTagType.FontSize, AsposeHelper.GetFontSizeZoom(filed, lenth, appendSpace, charSpace));
            }
            else
            {
                if (appendSpace)
                {
                    var temp = string.Empty;
                    while (lenth-- > 0)
                    {
                        temp += charSpace.ToString();
                    }

                    filed.Value = temp;
                }
                else
                {
                    filed.Value = string.Empty;
                }
            }

            return filed;
        }

        /// <summary>
        /// 分析字段
        /// </summary>
        /// <param name="value"></param>
        /// <param name="lenth"></param>
        /// <returns></returns>
        protected AsposeReplaceValue AnalyzeField(string value, int lenth, bool appendSpace = true, char charSpace = ' ')
        {
            var filed = new AsposeReplaceValue();

            if (!string.IsNullOrEmpty(value))
            {
                filed.Value = value;
                filed.Tag.Add(AsposeReplaceValueTagType.FontSize, AsposeHelper.GetFontSizeZoom(filed, lenth, appendSpace, charSpace));
            }
            else
            {
                if (appendSpace)
                {
                    var temp = string.Empty;
                    while (lenth-- > 0)
                    {
                        temp += charSpace.ToString();
                    }

                    filed.Value = temp;
                }
                else
                {
                    filed.Value = string.Empty;
                }
            }

            return filed;
        }

        /// <summary>
        /// 分析字段（不进行字号处理）
        /// </summary>
        /// <param name="dicData"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        protected AsposeReplaceValue AnalyzeField(Dictionary<string, string> dicData, string key)
        {
            // No font-size tag is added, and a missing key yields an empty string.
            var value = string.Empty;
            if (!dicData.TryGetValue(key, out value))
            {
                value = string.Empty;
            }

            return new AsposeReplaceValue()
            {
                Value = value
            };
        }

        /// <summary>
        /// 格式化证件信息
        /// </summary>
        /// <param name="dic"></param>
        /// <param name="key1"></param>
        /// <param name="key2"></param>
        /// <param name="newKey"></param>
        protected Dictionary<string, string> FormatIdInfo(Dictionary<string, string> dic, string key1 = "证件类型", string key2 = "证件号码", string newKey = "证件信息")
        {
            // Returns a new one-entry dictionary, not the input. Types "A" and "123" give "A:123"
            // with an ASCII colon; if either is missing or empty, the entry is an empty string.
            Dictionary<string, string> finalKv = new Dictionary<string, string>();
            if (dic.TryGetValue(key1, out string idType) && dic.TryGetValue(key2, out string idValue) && !string.IsNullOrEmpty(idType) && !string.IsNullOrEmpty(idValue))
            {
                finalKv.Add(newKey, string.Format("{0}:{1}", idType, idValue));
            }
            else
            {
                finalKv.Add(newKey, string.Empty);
            }

            return finalKv;
        }
        /// <summary>
        /// 格式化人员信息
        /// </summary>
        /// <param name="srcData"></param>
        /// <param name="nameKey"></param>
        /// <param name="genderKey"></param>
        /// <param name="idTypeKey"></param>
        /// <param name="idValueKey"></param>
        /// <returns></returns>
        protected string FormatPersonInfo(Dictionary<string, string> srcData,
            string nameKey, string genderKey, string idTypeKey, string idValueKey)
        {
            // Parts are joined with "、", and the ID part uses a full-width colon. When the name is
            // missing the result starts with "、", which TrimStart removes: gender "男" and ID
            // "A"/"1" give "男、A：1".
            string result = string.Empty;
            if (srcData.ContainsKey(nameKey) && !string.IsNullOrEmpty(srcData[nameKey]))
            {
                result = srcData[nameKey];
            }
            if (srcData.ContainsKey(genderKey) && !string.IsNullOrEmpty(srcData[genderKey]))
            {
                result += "、" + srcData[genderKey];
            }
            if (srcData.ContainsKey(idTypeKey) && !string.IsNullOrEmpty(srcData[idTypeKey]) &&
                srcData.ContainsKey(idValueKey) && !string.IsNullOrEmpty(srcData[idValueKey]))
            {
                result += "、" + srcData[idTypeKey] + "：" + srcData[idValueKey];
            }
            result = result.TrimStart('、');
            return result;
        }

        /// <summary>
        /// 格式化字符串数据 类似“李四、张三、王五、赵六”
        /// </summary>
        /// <param name="srcData"></param>
        protected string FormatStringInfo(Dictionary<string, string> srcData, params string[] infoKey)
        {

            // Uses "、" as the separator.
            return FormatStringInfo(srcData, '、', infoKey);
        }

        /// <summary>
        /// 格式化字符串数据 类似“李四、张三、王五、赵六”
        /// </summary>
        /// <param name="srcData"></param>
        protected string FormatStringInfo(Dictionary<string, string> srcData, char splitChar, params string[] infoKey)
        {
            // Missing and empty keys are skipped, so values "x", "" and "y" give "x、y". TrimEnd
            // also strips separator characters that end the last value itself.
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < infoKey.Length; i++)
            {
                var keyStr = infoKey[i];
                if (srcData.ContainsKey(keyStr) && !string.IsNullOrEmpty(srcData[keyStr]))
                {
                    result.Append(srcData[keyStr] + splitChar);
                }
            }

            return result.ToString().TrimEnd(splitChar);
        }

        /// <summary>
        /// 格式化字符串数据 类似“李四、张三、王五、赵六”
        /// </summary>
        /// <param name="infos"></param>
        protected string FormatStringInfo(char splitChar, params string[] infos)
        {
            // Works on the given strings directly, skipping null and empty ones; the trailing
            // separator is removed by TrimEnd.
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < infos.Length; i++)
            {
                var value = infos[i];
                if (!string.IsNullOrEmpty(value))
                {
                    result.Append(value + splitChar);
                }
            }

            return result.ToString().TrimEnd(splitChar);
        }

        /// <summary>
        /// Returns num full-width spaces (U+3000); zero or a negative num gives an empty string.
        /// </summary>
        protected string SpaceSbcCase(int num = 1)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < num; i++)
            {
                sb.Append('　');
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same as SpaceSbcCase but with ASCII spaces; BuildTailSignature uses it for padding.
        /// </summary>
        protected string Space(int num = 1)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < num; i++)
            {
                sb.Append(' ');
            }
            return sb.ToString();
        }

        /// <summary>
        /// These wrappers forward to ParagraphHelper. Note that the helper takes length before
        /// config, unlike these signatures.
        /// </summary>
        protected KeyValuePair<string, WenshuFont> BuildStaticContent(string srcString)
        {
            return ParagraphHelper.BuildStaticContent(srcString);
        }
        protected KeyValuePair<string, WenshuFont> BuildDynamicContent(string srcString, BiluPrintConfig config, int length)
        {
            return ParagraphHelper.BuildDynamicContent(srcString, length, config);
        }
        protected KeyValuePair<string, WenshuFont> BuildDynamicContent(string srcString, BiluPrintConfig config, double size, int length, bool spaceForce = true, int moreSpace = 0)
        {
            return ParagraphHelper.BuildDynamicContent(srcString, size, length, config, spaceForce, moreSpace);
        }
        protected KeyValuePair<string, WenshuFont> BuildDynamicContent(string srcString, BiluPrintConfig config)
        {
            return ParagraphHelper.BuildDynamicContent(srcString, config);
        }

        protected KeyValuePair<string, int> RebuildString(string srcString, float fontSize, KeyValuePair<double, int> standarSize, bool spaceForce = true)
        {
            return ParagraphHelper.RebuildString(srcString, fontSize, standarSize, spaceForce);
        }

        /// <summary>
        /// 快速构造
        /// </summary>
        /// <param name="result"></param>
        /// <param name="str"></param>
        /// <param name="config"></param>
        /// <param name="strikeThrough"></param>
        protected void QuickBuild(ref Queue<KeyValuePair<string, WenshuFont>> result, string str, BiluPrintConfig config, bool strikeThrough = false)
        {
            // Text is cut into runs of spaces and non-spaces. Space runs are built as dynamic
            // content with config, and other runs as static content. With strikeThrough set, every
            // run is built static and marked struck through. For example, "A  B" enqueues "A", "
            // " and "B" in that order.
            foreach (var item in SplitString(str))
            {
                KeyValuePair<string, WenshuFont> kv;
                if (item.Value && !strikeThrough)//是空格
                {
                    kv = BuildDynamicContent(item.Key, config);
                }
                else
                {
                    kv = BuildStaticContent(item.Key);
                }
                // Sets the flag on the font object held in the pair, so the returned value must
                // not be null.
                kv.Value.StrikeThrough = strikeThrough;
                result.Enqueue(kv);
            }

        }

        private List<KeyValuePair<string, bool>> SplitString(string str)
        {
            List<KeyValuePair<string, bool>> result = new List<KeyValuePair<string, bool>>();
            if (!string.IsNullOrEmpty(str) && str.Length > 0)
            {
                char tempChar = str[0];
                StringBuilder sb = new StringBuilder();
                bool currentBool = IsSpace(tempChar);
                sb.Append(tempChar);
                for (int i = 1; i < str.Length; i++)
                {
                    char ch = str[i];
                    if (IsSpace(ch) == currentBool)
                    {
                        sb.Append(ch);
                    }
                    else
                    {
                        result.Add(new KeyValuePair<string, bool>(sb.ToString(), currentBool));
                        sb = new StringBuilder();
                        currentBool = IsSpace(ch);
                        sb.Append(ch);
                    }
                }
                if (sb.Length != 0)
                {
                    result.Add(new KeyValuePair<string, bool>(sb.ToString(), currentBool));
                }
            }
            return result;
        }
        /// <summary>
        /// Only the ASCII space and the full-width space U+3000 count; tabs and newlines do not.
        /// </summary>
        private bool IsSpace(char c)
        {
            if (c == '　' || c == ' ')
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each item is wrapped in beforeSpace and afterSpace ASCII spaces, with a newline entry
        /// between items but not after the last. Items "A" and "B" with 2 and 1 give "  A ", a
        /// newline, then "  B ". The newline entries carry a null font.
        /// </summary>
        protected void BuildTailSignature(ref Queue<KeyValuePair<string, WenshuFont>> res, List<string> items, int beforeSpace, int afterSpace, bool underLine = true)
        {
            for (int i = 0; i < items.Count; i++)
            {
                var item = items[i];
                var headStr = $"{this.Space(beforeSpace)}{item}{this.Space(afterSpace)}";
                var fontInfo = new WenshuFont();
                if (underLine)
                {
                    fontInfo.Underline = Underline.Single; ;//下划线
                }
                res.Enqueue(new KeyValuePair<string, WenshuFont>(headStr, fontInfo));
                if (i != items.Count - 1)
                {
                    res.Enqueue(new KeyValuePair<string, WenshuFont>(Environment.NewLine, null));
                }
            }
        }
        /// <summary>
        /// A TailSignature of 0 removes the "结尾签名栏" paragraph; any other value fills it with the
        /// built runs. The key is added with Dictionary.Add, so it must not already be in result,
        /// and PrintConfig must not be null.
        /// </summary>
        protected void BuildTailSignature(Frx.ReportTranslateParam param, Dictionary<string, AsposeReplaceValue> result, List<string> items, int beforeSpace, int afterSpace, bool underLine = true)
        {
            if (param.PrintConfig.TailSignature == 0)//没有结尾签名
            {
                result.Add("结尾签名栏", new AsposeReplaceValue()
                {
                    ValueType = AsposeReplaceValueType.Paragraph,
                    Value = new AsposeParagraphInfo()
                    {
                        OptionType = ParagraphOptionType.RemoveParagraph
                    }
                });
            }
            else
            {
                Queue<KeyValuePair<string, WenshuFont>> res = new Queue<KeyValuePair<string, WenshuFont>>();
                BuildTailSignature(ref res, items, beforeSpace, afterSpace, underLine);
                result.Add("结尾签名栏", new AsposeReplaceValue()
                {
                    ValueType = AsposeReplaceValueType.Paragraph,
                    Value = new AsposeParagraphInfo()
                    {
                        Contents = res
                    }
                });
            }
        }
    }
}
