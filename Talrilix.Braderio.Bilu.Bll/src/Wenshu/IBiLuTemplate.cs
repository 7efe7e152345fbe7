using TalriLix.BaseBLL.Common;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.braderio.Model.Common.Core;
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.Wenshu
{
    /// <summary>
    /// Record-type lookups: major types, minor types within a major type, and the configuration for
    /// one record type.
    /// </summary>
    public interface IBiLuTemplate
    {
        /// <summary>
        /// 获取笔录大类型
        /// </summary>
        /// <returns></returns>
        ResultBllResponse<List<DM_BLDLX>> GetBLDLX();
        /// <summary>
        /// 获取笔录小类型
        /// </summary>
        /// <param name="dlx">笔录大类型编号</param>
        /// <returns></returns>
        ResultBllResponse<List<DM_BLLX>> GetBLLX(string dlx);
        /// <summary>
        /// 获取笔录配置
        /// </summary>
        /// <param name="blbh">笔录编号</param>
        /// <returns></returns>
        T_WS_BiLuTemplateConfig GetBiLuBiLuTemplateConfig(string blbh);
    }
}
