/*
 * Record types, each tagged with an eight-digit BiluCode and a name read by BiluTypeExtension.
 * Many later members reuse a base member's value under another name.
 */
using System;
using Talrilix.Model.Attribute;

namespace Talrilix.braderio.Model.Bilu.Enum
{
    public enum BiluTypeEnum
    {
        /// <summary>
        /// The first two digits of the code are read as the case-type part and digits five and six
        /// as the record-type part: "15000100" gives "15" and "01".
        /// </summary>
        [BiluType(BiluCode = "15000100", BiluName = "询问笔录")]
        Xsxw2Bl = 1, 
        [BiluType(BiluCode = "15000200", BiluName = "讯问笔录")]
        Xsxw4Bl = 2,
        [BiluType(BiluCode = "15001800", BiluName = "谈话笔录")]
        ThBl = 3, 
        [BiluType(BiluCode = "15001900", BiluName = "审查谈话")]
        ScThBl = 4, 
        [BiluType(BiluCode = "15002000", BiluName = "审理谈话")]
        SlThBl = 5, 
        [BiluType(BiluCode = "15002100", BiluName = "提醒和警示\\诫勉谈话")]
        JmThBl = 6, 
        /// <summary>
        /// Codes starting with "16" form a second group next to the "15" codes.
        /// </summary>
        [BiluType(BiluCode = "16000100", BiluName = "询问笔录")]
        ScjdXwbl = 10,
        [BiluType(BiluCode = "16000600", BiluName = "现场笔录")]
        ScjdXcbl = 11,
        /// <summary>
        /// "00000000" gives "00" for both field-code slices.
        /// </summary>
        [BiluType(BiluCode = "00000000", BiluName = "空笔录")]
        BlankBl=999,
        /// <summary>
        /// Each alias repeats its base member's attribute, so lookups return the same code and name
        /// whichever member name ToString picks for a shared value.
        /// </summary>
        [BiluType(BiluCode = "15001800", BiluName = "谈话笔录")]
        讯问犯罪嫌疑人 = ThBl,
        [BiluType(BiluCode = "15001900", BiluName = "审查谈话")]
        询问被害人 = ScThBl,
        [BiluType(BiluCode = "15002000", BiluName = "审理谈话")]
        询问证人 = SlThBl,
        [BiluType(BiluCode = "15002100", BiluName = "提醒和警示\\诫勉谈话")]
        讯问鉴定人 = JmThBl,
        [BiluType(BiluCode = "15000100", BiluName = "询问笔录")]
        二人同步录制 = Xsxw2Bl,
        [BiluType(BiluCode = "15000200", BiluName = "讯问笔录")]
        四人同步录制 = Xsxw4Bl,
        [BiluType(BiluCode = "15000200", BiluName = "讯问笔录")]
        讯问 = Xsxw4Bl,
        /// <summary>
        /// This member has no BiluType attribute, so the code, name and field-code lookups return
        /// an empty string for -1.
        /// </summary>
        blError = -1,
        [BiluType(BiluCode = "15001800", BiluName = "谈话笔录")]
        Th = ThBl,
        [BiluType(BiluCode = "15001900", BiluName = "审查谈话")]
        Scth = ScThBl,
        [BiluType(BiluCode = "15002000", BiluName = "审理谈话")]
        Slth = SlThBl,
        [BiluType(BiluCode = "15002100", BiluName = "提醒和警示\\诫勉谈话")]
        Jmth = JmThBl,
        [BiluType(BiluCode = "15000100", BiluName = "询问笔录")]
        Jddhs = Xsxw2Bl,
        [BiluType(BiluCode = "15000200", BiluName = "讯问笔录")]
        Xwbl = Xsxw4Bl,
        [BiluType(BiluCode = "16000100", BiluName = "询问笔录")]
        ScJdXwbl = ScjdXwbl,
        [BiluType(BiluCode = "16000600", BiluName = "现场笔录")]
        ScJdXcbl = ScjdXcbl,
        [BiluType(BiluCode = "15000100", BiluName = "询问笔录")]
        Jjxw2 = Xsxw2Bl,
        [BiluType(BiluCode = "15000200", BiluName = "讯问笔录")]
        Jjxw4 = Xsxw4Bl,
        [BiluType(BiluCode = "15001800", BiluName = "谈话笔录")]
        JJTH = ThBl,
        [BiluType(BiluCode = "15001900", BiluName = "审查谈话")]
        SCTH = ScThBl,
        [BiluType(BiluCode = "15002000", BiluName = "审理谈话")]
        SLTH = SlThBl,
        [BiluType(BiluCode = "15002100", BiluName = "提醒和警示\\诫勉谈话")]
        JMTH = JmThBl,
    }
}
