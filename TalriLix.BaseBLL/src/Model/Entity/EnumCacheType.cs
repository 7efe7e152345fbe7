/*
 * Identifies which cached enumeration list a record belongs to, numbered from one to four.
 */
namespace TalriLix.BaseBLL.Model.Entity
{
    /// <summary>
    /// [TalriLix.BaseBLL.Model.Entity]
    /// 枚举类型缓存表字段名称    
    /// </summary>
    public enum EnumCacheType
    {
        笔录类型 = 1,
        到案方式 = 2,
        当前案由 = 3,
        辨认类型 = 4
    }
}
