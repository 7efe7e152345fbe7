/*
 * Three display states, each with a Description text; numbering starts at 1, so 0 is not a member.
 */
namespace TalriLix.BaseUI
{
    public enum ShowMode
    {
        [System.ComponentModel.DescriptionAttribute("显示")]
        Show=1,
        [System.ComponentModel.DescriptionAttribute("隐藏")]
        Hide ,
        [System.ComponentModel.DescriptionAttribute("不可用")]
        Unable 
    }
}
