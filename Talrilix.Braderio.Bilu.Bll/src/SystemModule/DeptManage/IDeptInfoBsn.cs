using Talrilix.braderio.Model.Bilu.DbTable;

namespace Talrilix.Braderio.Bilu.Bll.SystemModule.DeptManage
{
    /// <summary>
    /// 单位信息业务类型
    /// </summary>
     public  interface IDeptInfoBsn
    {
        /// <summary>
        /// 查询是否需要初始化单位信息
        /// </summary>
        /// <returns></returns>
         bool CheckIsNeedInit();
        /// <summary>
        /// 单位信息初始化
        /// </summary>
        /// <returns></returns>
        bool DeptInfoInit(DeptInfo info);
        /// <summary>
        /// 获取单位信息
        /// </summary>
        /// <returns></returns>
         DeptInfo GetDeptInfo();
        /// <summary>
        /// 修改单位信息
        /// </summary>
        /// <returns></returns>
         bool UpdateDeptInfo(DeptInfo info);
    }
}
