/*
 * Rewrites template text for the current transcript. Zfjs "1" or "2" narrows the responsibility
 * phrase, and the 我们是XXXX placeholder gets the case's unit name. A null context returns null.
 */
using TalriLix.BaseBLL.Common;
using System;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore
{
    public class ReplaceKeyWord
    {
        /// <summary>
        /// 替换（公检法）案件办案单位占位符信息
        /// </summary>
        /// <returns></returns>
        public static string ReplaceCaseUnit(string context)
        {
            if (BaseBilu.DataCache.BlInfo.Zfjs == "1")
            {
                context = context?.Replace("将要承担纪律和法律责任", "将要承担纪律责任");
            }
            else if (BaseBilu.DataCache.BlInfo.Zfjs == "2")
            {
                context = context?.Replace("将要承担纪律和法律责任", "将要承担法律责任");
            }
            return context?.Replace("我们是XXXX", "我们是" + BaseBilu.DataCache.AjInfo.Badwmc);
        }
    }
}
