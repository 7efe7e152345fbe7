/*
 * Supplies department info from a remote service as one implementation of IDeptInfoBsn. It reports
 * that no initialization is needed. GetDeptInfo runs GetDeptInfoDataRequest through ApiClient,
 * passing 30 as the second argument, and falls back to an empty DeptInfo when the call reports an
 * error or throws.
 */
using Talrilix.Braderio.Bilu.Bll.ServRequest.SystemModule;
using System;
using Talrilix.braderio.Model.Bilu.DbTable;
using static TalriLix.BaseBLL.Common.DbServer;
using TalriLix.BaseUtils;

namespace Talrilix.Braderio.Bilu.Bll.SystemModule.DeptManage
{
    /// <summary>
    /// 网络时 单位信息逻辑
    /// </summary>
    public class NetDeptInfoBsn : IDeptInfoBsn
    {
        public bool CheckIsNeedInit()
        {
            return false;
        }

        public bool DeptInfoInit(DeptInfo info)
        {
            throw new NotImplementedException();
        }

        public DeptInfo GetDeptInfo()
        {
            try
            {
                var response = ApiClient.Execute(new GetDeptInfoDataRequest(), 30);
                // An error reply is logged with its full message and yields an empty DeptInfo
                // instead of an exception.
                if (response.IsError)
                {
                    Logger.Fatal($"调用部门信息查询接口异常：{response.ErrorFulMsg}");
                    return new DeptInfo();
                }

                return response.Result.DeptInfo;

            }
            catch (Exception e)
            {
                Logger.Fatal($"获取部门信息异常，错误信息：{e.Message}");
                
            }

            return new DeptInfo();
        }

        public bool UpdateDeptInfo(DeptInfo info)
        {
            throw new NotImplementedException();
        }
    }
}
