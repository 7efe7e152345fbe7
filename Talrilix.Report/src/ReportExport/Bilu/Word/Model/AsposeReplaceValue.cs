/*
 * Data types passed to the Word report code: a replacement value with its kind and tags, a generic
 * success or error result, a queue of font-tagged text runs for paragraph replacement, a run font,
 * and an image size.
 */
using System.Collections.Generic;

namespace Talrilix.Report.ReportExport.Bilu.Word.Model
{
    /// <summary>
    /// 替换值：一个占位符要填入的内容、内容类型及附加标记（字号缩放、字体配置等）
    /// </summary>
    public class AsposeReplaceValue
    {
        public object Value { get; set; }

        /// <summary>
        /// Defaults to String when the kind is not set.
        /// </summary>
        public AsposeReplaceValueType ValueType { get; set; } = AsposeReplaceValueType.String;

        /// <summary>
        /// Starts as an empty dictionary, so tags can be added without a null check.
        /// </summary>
        public Dictionary<AsposeReplaceValueTagType, object> Tag { get; set; } = new Dictionary<AsposeReplaceValueTagType, object>();
    }

    /// <summary>
    /// Word处理结果
    /// </summary>
    public class AsposeResponse<T>
    {
        /// <summary>
        /// When true, ErrorMsg and ErrorFulMsg describe the failure.
        /// </summary>
        public bool IsError { get; set; }

        public string ErrorMsg { get; set; }

        public string ErrorFulMsg { get; set; }

        public T Result { get; set; }
    }

    /// <summary>
    /// 段落级别替换：按顺序写入的文字段及其字体
    /// </summary>
    public class AsposeParagraphInfo
    {
        /// <summary>
        /// A queue, so the runs are taken out in the order they were added, each with its own font.
        /// </summary>
        public Queue<KeyValuePair<string, WenshuFont>> Contents { get; set; }

        /// <summary>
        /// Defaults to Replace.
        /// </summary>
        public ParagraphOptionType OptionType { get; set; } = ParagraphOptionType.Replace;
    }

    /// <summary>
    /// 文字段字体；Switch 为 false 时沿用占位符处的字体
    /// </summary>
    public class WenshuFont
    {
        public string Name { get; set; }

        public int Size { get; set; }

        public Aspose.Words.Underline Underline { get; set; }

        public int Scaling { get; set; }

        /// <summary>
        /// Defaults to true, so the values given here apply unless it is turned off.
        /// </summary>
        public bool Switch { get; set; } = true;

        public bool StrikeThrough { get; set; }
    }

    /// <summary>
    /// 图片大小
    /// </summary>
    public class AsposeImageDimention
    {
        public double Width { get; set; }

        public double Height { get; set; }
    }
}
