/*
 * Brings local base-information tables up to date from the unit server. DoSync reads per-table
 * version values from the local version table. It then asks the server, in one call, for the
 * current configs of the tables it keeps in sync. Each table whose returned MD5 value differs is
 * rewritten through SysTableDao.UpdateLocalData. GetLocalVerInfo wraps the DAO read so that a
 * thrown exception becomes an error response with code 997.
 */
using System.Collections.Generic;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.LocalRequest;
using TalriLix.BaseBLL.Model;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseBLL.Model.Entity.SysTable;
using TalriLix.BaseBLL.ServRequest.SysTable;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;

namespace TalriLix.BaseBLL.SysTableSync
{
    /// <summary>
    /// 系统基础信息表同步业务
    /// </summary>
    public class SysTableBsn
    {
        readonly SysTableDao _dao;

        /// <summary>
        /// 构造
        /// </summary>
        public SysTableBsn()
        {
            _dao = new SysTableDao();
        }

        /// <summary>
        /// 同步数据库表由各个业务系统参数指定的数据表 以保证相关业务在联网环境下正常使用远程数据库数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public BllResponse DoSync(List<string> tableName = null)
        {
            //获取本地配置的数据库信息
            var reqs = new List<ConfigRequestItem>();
            var localVers = GetLocalVerInfo();
            // A failed version read is logged and passed on with all three error fields.
            if (localVers.IsError)
            {
                Logger.Error(localVers.ErrorFulMsg);
                return new BllResponse { ErrorCode = localVers.ErrorCode, ErrorFulMsg = localVers.ErrorFulMsg, ErrorMsg = localVers.ErrorMsg };
            }
            // An empty version table yields code 997 with no message, and no request is sent.
            if (localVers.Result.Count == 0)
            {
                Logger.Error("本地数据库表t_dm_version记录被清空，无法同步基础信息表数据.");
                return new BllResponse { ErrorCode = "997" };
            }
            //仅支持更新配置表里的多个表
            foreach (var localVer in localVers.Result)
            {
                // Example: versions A=x1, B=-1 and C=y2 with tableName [A] give a request for A
                // only. A null tableName would request A and C.
                if (localVer.Ver == "-1") continue;//表示不需要更新
                if (tableName != null && !tableName.Contains(localVer.TableName)) continue;
                reqs.Add(new ConfigRequestItem
                {
                    ConfigId = localVer.TableName,
                    ConfigMd5 = localVer.Ver
                });
            }

            //通过API调用远程服务提供的API从而获取远程数据
            var response = DbServer.ApiClient.Execute<ResultResponse<ConfigSyncResponse>>(new ConfigRequest { Configs = reqs });

            // All tables go in one request, so a server error aborts before any local table is
            // changed.
            if (response.IsError)
            {
                Logger.Error("获取基础信息表数据报错：" + response.ErrorCode + response.ErrorFulMsg);
                return new BllResponse { ErrorCode = response.ErrorCode, ErrorFulMsg = response.ErrorFulMsg, ErrorMsg = response.ErrorMsg };
            }
            //直接拼写SQL并更新至本地数据
            foreach (var req in reqs)
            {
                // Matches the server item to the request by ConfigId. A table the server did not
                // return is treated as unchanged.
                var rItem = response.Result.Configs.Find(c => c.ConfigId == req.ConfigId);
                //1.若该记录不存在或者MD5校验值一样则不需要更新，只需要记录日志
                if (rItem == null || rItem.ConfigMd5 == req.ConfigMd5)
                {
                    Logger.Info("信息表无更新:" + req.ConfigId);
                    continue;
                }
                //2.若MD5校验值不一样则需要更新
                rItem.TableName = req.ConfigId;
                // rItem.TableName was just set from ConfigId, so the DAO receives the local table
                // name with the new data.
                Logger.Info("信息表需更新:" + req.ConfigId);
                var updateResp = _dao.UpdateLocalData(rItem);
                // The first failed update returns at once. Tables updated earlier in the loop keep
                // their new data, and later ones are not attempted.
                if (updateResp.IsError)
                {
                    Logger.Error($"更新本地基础信息表数据报错：{updateResp.ErrorCode}{updateResp.ErrorFulMsg}");
                    return new BllResponse { ErrorCode = updateResp.ErrorCode, ErrorFulMsg = updateResp.ErrorFulMsg, ErrorMsg = updateResp.ErrorMsg };
                }
            }

            return new BllResponse();
        }

        /// <summary>
        /// 获取本地版本信息
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        ResultResponse<List<DmVersion>> GetLocalVerInfo(string tableName = null)
        {
            try
            {
                // tableName is passed through unchanged; DoSync calls this method with null.
                var data = _dao.GetDmVersionData(tableName);
                return new ResultResponse<List<DmVersion>>
                {
                    Result = data
                };
            }
            catch (System.Exception ex)
            {
                // The exception text appears only in ErrorFulMsg, after the fixed message.
                var errMsg = "获取本地基础信息版本数据失败";
                return new ResultResponse<List<DmVersion>>
                {
                    ErrorCode = "997",
                    ErrorMsg = errMsg,
                    ErrorFulMsg = errMsg + "：" + ex
                };
            }
        }
    }
}
