/*
 * Holds enums and constant strings shared by the Word report code. These cover replacement value
 * kinds, named font sizes, paragraph handling options, tag kinds, and fixed markers for
 * placeholders, check boxes and the document start.
 */
using System;
using System.ComponentModel;

namespace Talrilix.Report.ReportExport.Bilu.Word.Model
{
    /// <summary>
    /// 替换 样式
    /// </summary>
    public enum AsposeReplaceValueType
    {
        /// <summary>
        /// 文字
        /// </summary>
        String=0,
        /// <summary>
        /// 图片路径
        /// </summary>
        ImagePath=1,
        ImageBase64=2,
        ImageWaterMark=3,
        Paragraph=4
    }

    /// <summary>
    /// 字号大小
    /// </summary>
    public enum FontSizes
    {
        /// <summary>
        /// Members carry explicit numbers, so casting one to int gives 16, 15, 14 or 12, not its
        /// position in the enum.
        /// </summary>
        Three=16,
        LittleThree=15,
        Four=14,
        LittleFour=12
    }



    /// <summary>
    /// 文书格式
    /// </summary>
    public enum AsposeWordFormat
    {
        [Description("公安部格式")]
        Gabgs=1, 
     
    

    }



    /// <summary>
    /// 段落级别替换方式
    /// </summary>
    public enum ParagraphOptionType
    {
        Replace = 0,
        RemoveField = 1,
        RemoveParagraph = 2
    }

    /// <summary>
    /// 替换值的类型
    /// </summary>
    public enum AsposeReplaceValueTagType
    {
        /// <summary>
        /// 设置字体大小
        /// </summary>
        FontSize = 0,
        /// <summary>
        /// 设置图片大小
        /// </summary>
        ImageSize = 1,
        /// <summary>
        /// 删除横线
        /// </summary>
        DeleteLine = 2,
        FontConfig=3
       
    }




    public static class AsposeConstant
    {
        /// <summary>
        /// This is the full-width ideographic space U+3000, as distinct from the ordinary ASCII
        /// space below.
        /// </summary>
        public const char CharSbcCase = '　';
        public const char CharSpace = ' ';
        public const string LineField = "line";
        /// <summary>
        /// Formatting a field name into this pattern wraps it in angle brackets, so "name" becomes
        /// "&lt;name&gt;".
        /// </summary>
        public const string StringmatchDefaultFormat = "<{0}>";
        public const string ContentNewLineSymbol = "\n";
        public const string BarcodeSymbol = "二维码";
        public const double MiniFontSize = 6.0;

        /// <summary>
        /// 增删线配置
        /// </summary>
        public static class DeleteLine
        {
            public const string SpliteChar = "or";
        }

        public static class CheckString
        {
            /// <summary>
            /// 是
            /// </summary>
            public const string Yes = "☑是☐否";
            /// <summary>
            /// 否
            /// </summary>
            public const string No = "☐是☑否";
            
        }

        /// <summary>
        /// 段落内容的位置（插入图片的位置添加？）
        /// </summary>
        public static class DocumentLocation
        {
            /// <summary>
            /// Uses the same angle-bracket form as the placeholder pattern above.
            /// </summary>
            public const string DocumentStart = "<start>";
        }
    }
}
