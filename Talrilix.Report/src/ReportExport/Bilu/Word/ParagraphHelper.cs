/*
 * Fits dynamic record text into fixed-width underlined blanks of a Word template. RebuildString
 * measures text as width units times font size, where GetCharLengthInWord counts characters above
 * code 127 as 2 units and all others as 1. It then pads short text with spaces or returns a
 * horizontal scaling percent for long text. The BuildDynamicContent and BuildParagraphItem
 * overloads pair that result with a WenshuFont taken from a BiluPrintConfig, or with Switch off
 * when no config is given. BuildParagraphItem further wraps it as a single-entry Replace paragraph
 * inside an AsposeReplaceValue.
 */
using Aspose.Words;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Talrilix.Report.ReportExport.Bilu.Word.Model;
using Talrilix.Report.ReportExport.Bilu.Common;

namespace Talrilix.Report.ReportExport.Bilu.Word
{
    /// <summary>
    /// All members are static; the only shared state is MinScaling, which is read but never written
    /// in this class.
    /// </summary>
    public class ParagraphHelper
    {
        /// <summary>
        /// Lower bound for the scaling percent. A result below it is reset to 100, not clamped, so
        /// text that would have to shrink past about a third of its width is left at full width.
        /// </summary>
        private static int MinScaling = 33;

        /// <summary>
        /// Static text keeps its string unchanged and always gets the same fixed font name and size
        /// 16, with no width fitting.
        /// </summary>
        public static KeyValuePair<string, WenshuFont> BuildStaticContent(string srcString)
        {
            //静态字符切换字体，磨合阶段请勿修改
            var font = new WenshuFont()
            {
                Name = "仿宋",
                Size = 16
            };
            return new KeyValuePair<string, WenshuFont>(srcString, font);
        }

        /// <summary>
        /// 构建动态内容
        /// </summary>
        /// <param name="srcString">源字符串</param>
        /// <param name="length">标准规范长度</param>
        /// <param name="config">字体设置</param>
        /// <returns>第一个参数：新字符串，第二个参数：字体设置</returns>
        public static KeyValuePair<string, WenshuFont> BuildDynamicContent(string srcString, int length, BiluPrintConfig config = null)
        {
            // Uses 8 as the per-unit size of the standard width, so the blank is length times 8
            // wide.
            return BuildDynamicContent(srcString, 8, length, config);

        }

        public static KeyValuePair<string, WenshuFont> BuildDynamicContent(string srcString, double size, int length, BiluPrintConfig config = null, bool spaceForce = true, int moreSpace = 0)
        {
            // Without a config the text is neither measured nor padded. Only the moreSpace spaces
            // are added, and font switching is off.
            if (config == null)
            {
                WenshuFont font = new WenshuFont()
                {
                    Switch = false
                };
                return new KeyValuePair<string, WenshuFont>(srcString + Space(moreSpace), font);
            }

            KeyValuePair<string, int> pair = RebuildString(srcString, config.FontSize, new KeyValuePair<double, int>(size, length), spaceForce);
            WenshuFont Wfont = new WenshuFont()
            {
                Name = config.FontName,
                Size = (int)config.FontSize,
                Underline = Underline.Single,
                Scaling = pair.Value
            };
            // The moreSpace spaces are added after fitting, so they are not counted against the
            // standard width and can push the text past it.
            return new KeyValuePair<string, WenshuFont>(pair.Key + Space(moreSpace), Wfont);
        }

        public static KeyValuePair<string, WenshuFont> BuildDynamicContent(string srcString, BiluPrintConfig config = null)
        {
            if (config == null)
            {
                WenshuFont font = new WenshuFont()
                {
                    Switch = false
                };
                return new KeyValuePair<string, WenshuFont>(srcString, font);
            }

            // This overload never measures or pads, so the scaling is fixed at 100.
            WenshuFont Wfont = new WenshuFont()
            {
                Name = config.FontName,
                Size = (int)config.FontSize,
                Underline = Underline.Single,
                Scaling = 100
            };
            return new KeyValuePair<string, WenshuFont>(srcString, Wfont);
        }

        /// <summary>
        /// 重构字符串
        /// </summary>
        /// <param name="srcString"></param>
        /// <param name="fontSize"></param>
        /// <param name="standarSize"></param>
        /// <param name="spaceForce"></param>
        public static KeyValuePair<string, int> RebuildString(string srcString, float fontSize, KeyValuePair<double, int> standarSize, bool spaceForce = true)
        {
            return RebuildString(srcString, (double)fontSize, standarSize, spaceForce);
        }

        public static KeyValuePair<string, int> RebuildString(string srcString, double fontSize, KeyValuePair<double, int> standarSize, bool spaceForce = true)
        {
            // Worked example with fontSize 16, size 8 and length 12, where the standard width is
            // 96. "张三" measures 4 units, or 64 wide, so floor(32 / 16) = 2 spaces are added and
            // scaling stays 100. Six such characters measure 192, giving scaling floor(96 / 192 *
            // 100) = 50. Ten measure 320, giving 30, which is below MinScaling and becomes 100.
            double SrcLength = GetCharLengthInWord(srcString) * fontSize;//根据字体大小计算出显示宽度
            // The size is truncated to an integer before multiplying, so 8.5 counts as 8.
            int sLength = standarSize.Value * (int)standarSize.Key; //标准长度
            if (sLength > SrcLength)
            {
                //计算空格数
                int spText = (int)Math.Floor((sLength - SrcLength) / fontSize);
                srcString = AppendSpace(srcString, spText, spaceForce);
            }
            // Padding and scaling never both apply: padded text keeps 100, and text exactly as
            // wide as the standard comes back unchanged with 100.
            int scaling = 100;
            if (sLength < SrcLength)
            {
                scaling = (int)Math.Floor(sLength / SrcLength * 100);
                if (scaling < MinScaling)
                {
                    scaling = 100;
                }
            }
            return new KeyValuePair<string, int>(srcString, scaling);
        }

        private static string AppendSpace(string srcString, int count, bool force = true)
        {
            StringBuilder sb = new StringBuilder(srcString);
            // With force true, spaces are always added. With force false, they are added only when
            // the source is null or empty, so non-empty text stays short of the standard width.
            if (!force && string.IsNullOrEmpty(srcString) || force)
            {
                for (int i = 0; i < count; i++)
                {
                    sb.Append(' ');
                }
            }
            return sb.ToString();
        }


        
        /// <summary>
        /// 按有效单位的字节长度计算文本的实际长度
        /// </summary>
        /// <remarks>
        /// 一个汉字看作 2 个字符长度，
        /// 一个英文看作 1 个字符长度
        /// 2015-09-10 经测试，前一个算法对于不同字号出入较大，改用字节长度计算
        /// </remarks>
        /// <param name="inputString">要度量的字符串</param>
        public static int GetCharLengthInWord(string inputString)
        {
            int byteLen = 0;
            if (!string.IsNullOrEmpty(inputString))
            {
                int inputLen = inputString.Length;
                for (int i = 0; i < inputLen; i++)
                {
                    // Characters are counted per code point: a surrogate pair advances i twice and
                    // counts once, as 2 units. "A张" gives 3, and null or empty gives 0. A lone
                    // surrogate makes char.ConvertToUtf32 throw.
                    int code = char.ConvertToUtf32(inputString, i);
                    if (char.IsSurrogatePair(inputString, i)) i++;
                    // 非ASC码，100% 宽度
                    if (code > 127) byteLen += 2;
                    // ASC 码，100% 宽度
                    else byteLen += 1;
                }
            }
            return byteLen;
        }

        public static string GetDictionaryValue(Dictionary<string, string> srcData, string key, string defaultValue = "")
        {
            string rs;
            // A missing key and a null or empty value both fall back to defaultValue.
            if (!srcData.TryGetValue(key, out rs))
            {
                rs = defaultValue;
            }
            else if (string.IsNullOrEmpty(rs))
            {
                rs = defaultValue;
            }
            return rs;
        }

        /// <summary>
        /// Looks up the key, with a missing key giving "", and fits the value like
        /// BuildDynamicContent with size 8 but without moreSpace. The result is returned as a
        /// replace paragraph holding one queue entry.
        /// </summary>
        public static AsposeReplaceValue BuildParagraphItem(Dictionary<string, string> srcData, string key, int length, BiluPrintConfig config = null, bool spaceForce = true)
        {
            string dicValue = GetDictionaryValue(srcData, key, "");
            Queue<KeyValuePair<string, WenshuFont>> fontQueue = new Queue<KeyValuePair<string, WenshuFont>>();

            KeyValuePair<double, int> sizeInfo = new KeyValuePair<double, int>(8, length);
            if (config == null)
            {
                fontQueue.Enqueue(
                        new KeyValuePair<string, WenshuFont>(dicValue, new WenshuFont() { Switch = false })
                    );
            }
            else
            {
                KeyValuePair<string, int> pair = RebuildString(dicValue, config.FontSize, sizeInfo, spaceForce);
                WenshuFont Wfont = new WenshuFont()
                {
                    Name = config.FontName,
                    Size = (int)config.FontSize,
                    Underline = Underline.Single,
                    Scaling = pair.Value
                };
                fontQueue.Enqueue(new KeyValuePair<string, WenshuFont>(pair.Key, Wfont));
            }

            AsposeParagraphInfo para = new AsposeParagraphInfo()
            {
                Contents = fontQueue,
                OptionType = ParagraphOptionType.Replace
            };

            return new AsposeReplaceValue()
            {
                ValueType = AsposeReplaceValueType.Paragraph,
                Value = para
            };

        }

        /// <summary>
        /// 构建动态文本段
        /// </summary>
        /// <param name="dicValue"></param>
        /// <param name="length"></param>
        /// <param name="config"></param>
        /// <param name="spaceForce"></param>
        /// <returns></returns>
        public static AsposeReplaceValue BuildParagraphItem(string dicValue, int length, BiluPrintConfig config = null, bool spaceForce = true)
        {
            // Does the same fitting as the dictionary overload but takes the value directly. With
            // a config, a null value measures 0 units and comes back as spaces alone.
            Queue<KeyValuePair<string, WenshuFont>> fontQueue = new Queue<KeyValuePair<string, WenshuFont>>();

            KeyValuePair<double, int> sizeInfo = new KeyValuePair<double, int>(8, length);
            if (config == null)
            {
                fontQueue.Enqueue(
                        new KeyValuePair<string, WenshuFont>(dicValue, new WenshuFont() { Switch = false })
                    );
            }
            else
            {
                KeyValuePair<string, int> pair = RebuildString(dicValue, config.FontSize, sizeInfo, spaceForce);
                WenshuFont Wfont = new WenshuFont()
                {
                    Name = config.FontName,
                    Size = (int)config.FontSize,
                    Underline = Underline.Single,
                    Scaling = pair.Value
                };
                fontQueue.Enqueue(new KeyValuePair<string, WenshuFont>(pair.Key, Wfont));
            }

            AsposeParagraphInfo para = new AsposeParagraphInfo()
            {
                Contents = fontQueue,
                OptionType = ParagraphOptionType.Replace
            };

            return new AsposeReplaceValue()
            {
                ValueType = AsposeReplaceValueType.Paragraph,
                Value = para
            };

        }

        /// <summary>
        /// 构建动态文本段
        /// </summary>
        /// <param name="dicValue"></param>
        /// <param name="config"></param>
        /// <returns></returns>
        public static AsposeReplaceValue BuildParagraphItem(string dicValue, BiluPrintConfig config = null)
        {
            Queue<KeyValuePair<string, WenshuFont>> fontQueue = new Queue<KeyValuePair<string, WenshuFont>>();

            // No measuring happens here: the text is queued unchanged and, when a config is given,
            // the scaling is 100.
            var font =(config==null)?new WenshuFont() { Switch = false }: 
                new WenshuFont()
                {
                    Name = config.FontName,
                    Size = (int)config.FontSize,
                    Underline = Underline.Single,
                    Scaling = 100
                };
            fontQueue.Enqueue(new KeyValuePair<string, WenshuFont>(dicValue, font));


            AsposeParagraphInfo para = new AsposeParagraphInfo()
            {
                Contents = fontQueue,
                OptionType = ParagraphOptionType.Replace
            };

            return new AsposeReplaceValue()
            {
                ValueType = AsposeReplaceValueType.Paragraph,
                Value = para
            };

        }

        /// <summary>
        /// 空格
        /// </summary>
        /// <param name="num"></param>
        /// <returns></returns>
        public static string Space(int num = 1)
        {
            // A num of 0 or less gives an empty string.
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < num; i++)
            {
                sb.Append(' ');
            }
            return sb.ToString();
        }
    }
}
