using System;
using Talrilix.Model.Attribute;

namespace Talrilix.braderio.Model.Bilu.Enum
{
    public enum BiluTypeEnum
    {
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
        [BiluType(BiluCode = "16000100", BiluName = "询问笔录")]
        ScjdXwbl = 10,
        [BiluType(BiluCode = "16000600", BiluName = "现场笔录")]
        ScjdXcbl = 11,
        [BiluType(BiluCode = "00000000", BiluName = "空笔录")]
        BlankBl=999,
    }
}
