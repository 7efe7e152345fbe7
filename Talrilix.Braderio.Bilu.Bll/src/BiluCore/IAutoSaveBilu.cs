using TalriLix.BaseBLL.Common;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore
{
    /// <summary>
    /// Per-account temporary storage for records in progress, keyed by account.
    /// </summary>
    public interface IAutoSaveBilu
    {
        /// <summary>
        /// 保存笔录过程数据
        /// </summary>
        /// <param name="account"></param>
        /// <param name="info"></param>
        /// <returns></returns>
        BllResponse SaveTempBilu(string account, BiluDataCache info);

        /// <summary>
        /// 读取笔录过程数据
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        ResultBllResponse<BiluDataCache> GetTempBilu(string account);

        /// <summary>
        /// 清楚登录用户所有的过程数据
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        BllResponse ClearTempBilu(string account);

    }

}
