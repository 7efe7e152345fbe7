/*
 * Record source kinds numbered from 1, so the default 0 matches no member.
 */
namespace Talrilix.Model.Bilu.Enum
{
    /// <summary>
    /// 笔录来源
    /// </summary>
   public enum BiluSourceTypeEnum
    {
        BaseCase=1,
        TempCase=2,
        MeiyaCase=3,
    }
}
