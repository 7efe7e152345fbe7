/*
 * Line styles in a record: Question 0, Answer 1, Blank 2.
 */
using System;

namespace Talrilix.braderio.Model.Bilu.Enum
{
    /// <summary>
    /// 笔录里显示的风格
    /// </summary>
    public enum TemplateStyle
    {
        Question=0,
        Answer=1,
        Blank=2,
    }
}
