/*
 * Shared law-search constants: the input prompt text, Chinese digits indexed by value, and place
 * units indexed by power of ten.
 */
namespace Talrilix.Braderio.Bilu.Bll.LawSearch
{
    public class LawSearchTipsInfo
    {
        public static string LAW_SEARCH_KEY_TIPS = "请输入关键词，支持检索法规、法条";
        public static string[] DIGITAL_CN = { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九", "十" };

        public static string[] DIGITAL_UNIT_CN = { "", "十", "百", "千", "万" };
    }
}
