/*
 * Interview-subject kinds with a code and a name each; Thr and Xyr share XwdxCode "01".
 */
using System;
using Talrilix.Model.Bilu.Attribute;

namespace Talrilix.Model.Bilu.Enum
{
    public enum BiluXwdxEnum
    {
        [BiluXwdx(XwdxCode = "01", XwdxName = "谈话人")]
        Thr = 1,
        [BiluXwdx(XwdxCode = "02", XwdxName = "证人")]
        Zr = 2,
        [BiluXwdx(XwdxCode = "01", XwdxName = "被调查人")]
        Xyr = 3,
    }
}
