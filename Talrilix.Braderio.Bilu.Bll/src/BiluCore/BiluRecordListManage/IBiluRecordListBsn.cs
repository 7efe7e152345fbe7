using TalriLix.BaseBLL.Common;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.braderio.Model.Bilu.Entity;
using Talrilix.braderio.Model.Common.Core;
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore.BiluRecordListManage
{
    /// <summary>
    /// Operations on record lists. Delete and recovery are separate calls, one by record id.
    /// </summary>
    public interface IBiluRecordListBsn
    {
        /// <summary>
        /// 获取所有笔录信息
        /// </summary>
        /// <param name="search"></param>
        /// <param name="pageindex"></param>
        /// <param name="pagesize"></param>
        /// <param name="iTotalCount"></param>
        /// <returns></returns>
        ResultBllResponse<List<T_BL_BL>> GetAllBlListInfo(T_BL_Search search, int pageindex, int pagesize, out int iTotalCount);

        /// <summary>
        /// 根据笔录ID删除笔录数据
        /// </summary>
        /// <param name="biluId"></param>
        /// <returns></returns>
        BllResponse DeleteBlDataByBiluId(string biluId);

        /// <summary>
        /// 根据笔录ID恢复笔录数据
        /// </summary>
        /// <param name="biluId"></param>
        /// <returns></returns>
        BllResponse RecoveryBlDataByBiluId(string biluId);

        /// <summary>
        /// 人员搜索列表
        /// </summary>
        /// <param name="zjhm"></param>
        /// <returns></returns>
        ResultBllResponse<List<T_Core_RY>> Load_Ry_Model_List(string zjhm,string ajId);
        /// <summary>
        /// 案件搜索结果列表
        /// </summary>
        /// <param name="search"></param>
        /// <returns></returns>
        ResultBllResponse<List<T_Core_AJ>> GetAjMsgListForAJselectForm(T_AJ_Search search);
    }
}
