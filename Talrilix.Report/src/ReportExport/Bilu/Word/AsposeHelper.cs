/*
 * Static helpers for filling Word templates. They read per-value tags from a dictionary keyed by
 * AsposeReplaceValueTagType to choose font size, font name, image size and whether a line is
 * deleted. They also fit text to a preset character count and turn Base64 image strings into
 * bitmaps. The tag helpers return the given default, or null, when a tag is absent.
 */
using Aspose.Words;
using Talrilix.Report.ReportExport.Bilu.Word.Model;
using Font = Aspose.Words.Font;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Talrilix.Report.ReportExport.Bilu.Common;

namespace Talrilix.Report.ReportExport.Bilu.Word
{
    /// <summary>
    /// 笔录Word文书处理辅助类
    /// </summary>
    internal static class AsposeHelper
    {
        /// <summary>
        /// 计算文字缩放系数
        /// </summary>
        /// <param name="item"></param>
        /// <param name="setLenth">预设长度</param>
        /// <param name="appendSpace"></param>
        /// <param name="charSpace">添补字符，默认为空格</param>
        /// <returns></returns>
        public static double GetFontSizeZoom(AsposeReplaceValue item, int setLenth, bool appendSpace = true,char charSpace =' ')
        {
            // Returns how far the value overruns setLenth and, as a side effect, right-pads
            // shorter values in place. For example, setLenth 10 and a 15-character value give 1.5
            // with no padding, while "ab" with setLenth 5 becomes "ab   " and gives 1. A setLenth
            // of 0 or less returns 1 and leaves the value untouched.
            double rate = 1;
            if (setLenth > 0)
            {
                int length = item.Value == null ? 0 : item.Value.ToString().Length;
                if (length > setLenth)
                {
                    rate = (1.0 * length / setLenth);
                }
                if (appendSpace && length < setLenth)
                {
                    if (item.Value == null)
                    {
                        item.Value = string.Empty.PadRight(setLenth, charSpace);
                    }
                    else
                    {
                        item.Value = item.Value.ToString().PadRight(setLenth, charSpace);
                    }
                }
            }
            return rate;
        }

        /// <summary>
        /// 内容标记自缩放字体
        /// </summary>
        /// <param name="currentSize"></param>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static double FontSize(double currentSize,Dictionary<AsposeReplaceValueTagType,object> tag)
        {
            double result = currentSize;
            // The tag holds a divisor, not a size. A current size of 16 with a tag of 2 gives 8,
            // while 16 with a tag of 4 gives 4, which is raised to the floor of 6. With no tag,
            // currentSize is kept.
            if (tag.TryGetValue(AsposeReplaceValueTagType.FontSize, out object fontModel))
            {
                double fs = Convert.ToDouble(fontModel);
                result = currentSize / fs;
                if (result<6)
                {
                    result = 6;
                }
            }
            return result;
        }


        public static AsposeImageDimention ImageSize(Dictionary<AsposeReplaceValueTagType, object> tag)
        {
            if (tag.TryGetValue(AsposeReplaceValueTagType.ImageSize, out object imageSize))
            {
                // The as cast gives null when the tag holds some other type, the same result as a
                // missing tag.
                return imageSize as AsposeImageDimention;
            }
            return null;
        }

        /// <summary>
        /// 是否删除掉整行
        /// 删除掉整行的功能是-- 显示的内容为标记空行时删除该行
        /// 主要是因为空行的行距比有字符的行距大
        /// </summary>
        /// <param name="tag"></param>
        /// <returns></returns>
        public static bool DeleteLine(Dictionary<AsposeReplaceValueTagType, object> tag)
            => tag.TryGetValue(AsposeReplaceValueTagType.DeleteLine, out object val) && Convert.ToBoolean(val);

        /// <summary>
        /// 添补字符至具体长度
        /// </summary>
        /// <param name="source"></param>
        /// <param name="mchar"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static string PadRightChar(string source, char mchar, int count)
        {
            // Appends count characters whatever the source length, unlike string.PadRight, which
            // pads to a total width: ("ab", '_', 3) gives "ab___".
            StringBuilder resultSB = new StringBuilder();
            resultSB.Append(source);
            for (int i = 0; i < count; i++)
            {
                resultSB.Append(mchar);
            }
            return resultSB.ToString();
        }

        /// <summary>
        /// 根据传入的配置设置字体及大小
        /// </summary>
        /// <param name="font"></param>
        /// <param name="tag"></param>
        public static void FontConfig(Font font, Dictionary<AsposeReplaceValueTagType, object> tag)
        {
            // A font name is applied only when it is non-empty, but the size is always overwritten
            // from config.FontSize once a BiluPrintConfig is present. Other value types stored
            // under the tag are ignored.
            if (tag.TryGetValue(AsposeReplaceValueTagType.FontConfig, out object fontModel))
            {
                BiluPrintConfig config = fontModel as BiluPrintConfig;
                if (config != null)
                {
                    if (!string.IsNullOrEmpty(config.FontName))
                    {
                        font.Name = config.FontName;
                    }
                    font.Size = Convert.ToDouble(config.FontSize);
                }
            }
        }

        /// <summary>
        /// 将图片的Base64字符串转换为Image
        /// </summary>
        /// <param name="strbase64"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap Base64StringToImage(string strbase64)
        {
            try
            {
                // The Bitmap is created from a stream that stays open for the Bitmap's lifetime.
                System.IO.MemoryStream ms = new System.IO.MemoryStream(Convert.FromBase64String(strbase64));
                return new System.Drawing.Bitmap(ms);
            }
            catch (Exception ex)
            {
                // Malformed Base64 and bytes that are not an image both end up here, wrapped in
                // one exception that keeps the cause as its inner exception.
                throw new Exception("Word文书处理中图片BASE64转换异常", ex);
            }
        }
    }
}
