/*
 * Four savers turn a record cache into stored data; they differ in target and in whether the
 * record is new. The network savers fill ids, timestamps and relation rows through the base
 * builders, then send the whole cache to the server in one request. The local savers run the SQL
 * those builders collect against SQLite. The update savers first compare the cache with its backup
 * and return an empty success response when nothing changed.
 */
using System;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.Braderio.Bilu.Bll.BiluCore.SaveBiluData;
using Talrilix.Model.Bilu.Attribute;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL;
using TalriLix.BaseUtils;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore.SaveBilu
{
    public class NetSaveBiluDataNew : SaveBiluBase
    {
        /// <summary>
        /// SqlList is cleared so statements from an earlier call on the same instance are not kept.
        /// The Insert calls run in this order because each later one reads ids set earlier:
        /// relations need the record id and the person ids. The filled-in ids and relation lists
        /// reach the server inside the request; the SQL the calls collect is not sent.
        /// </summary>
        public override BllResponse DoSaveBilu(BiluDataCache dataCache, BiluDataCache dataCacheBak)
        {
            SqlList.Clear();
            LastDataCache = dataCache;
            DataCacheBak = dataCacheBak;

            try
            {
                InsertNewBl();
                InsertNewRy();
                InsertNewBlRyGx();
                InsertNewAjRyGx();
                var request = new ServRequest.BiluCore.SavaBiluDataCacheRequest
                {
                    DataCacheNew = new ServRequest.BiluCore.ServerNetBiluDataCache
                    {
                        AjInfo = dataCache.AjInfo,
                        BlInfo = dataCache.BlInfo,
                        RyInfoList = dataCache.RyInfoList,
                        BlRyGxList = dataCache.BlRyGx,
                        AjRyGxList = dataCache.AjRyGxList
                    }
                };

                // The server response is copied into a BllResponse. Any exception from building or
                // sending is logged and mapped to code 999.
                var rsp = TalriLix.BaseBLL.Common.DbServer.ApiClient.Execute<TalriLix.BaseDAL.InnerApi.BaseResponse>(request, 30);

                return new BllResponse().CopyResposeMsg(rsp);
            }
            catch (Exception exc)
            {
                Logger.Fatal("笔录保存出错：" + exc);
                return new BllResponse
                {
                    ErrorCode = "999",
                    ErrorMsg = "操作失败，请重新操作或联系管理员！",
                    ErrorFulMsg = "笔录保存出错：" + exc
                };
            }
        }
    }

    public class NetSaveBiluDataUpdate : SaveBiluBase
    {
        public override BllResponse DoSaveBilu(BiluDataCache dataCache, BiluDataCache dataCacheBak)
        {
            LastDataCache = dataCache;
            DataCacheBak = dataCacheBak;

            // Equals is true only for unchanged data, so an unchanged record skips the network
            // call entirely.
            if (dataCache.Equals(dataCacheBak))
            {
                Logger.Info("笔录数据没有修改，不用执行保存。");
                return new BllResponse();
            }

            try
            {
                UpdateBl();
                UpdateRy();
                UpdateBlRyGx();
                var request = new ServRequest.BiluCore.SavaBiluDataCacheRequest
                {
                    DataCacheNew = new ServRequest.BiluCore.ServerNetBiluDataCache
                    {
                        AjInfo = dataCache.AjInfo,
                        BlInfo = dataCache.BlInfo,
                        RyInfoList = dataCache.RyInfoList,
                        BlRyGxList = dataCache.BlRyGx
                    }
                };

                var rsp = TalriLix.BaseBLL.Common.DbServer.ApiClient.Execute<TalriLix.BaseDAL.InnerApi.BaseResponse>(request, 30);

                return new BllResponse().CopyResposeMsg(rsp);
            }
            catch (Exception exc)
            {
                Logger.Fatal("笔录保存出错：" + exc);
                return new BllResponse
                {
                    ErrorCode = "999",
                    ErrorMsg = "操作失败，请重新操作或联系管理员！",
                    ErrorFulMsg = "笔录保存出错：" + exc
                };
            }
        }
    }

    public class LocalSaveBiluDataNew : SaveBiluBase
    {
        public override BllResponse DoSaveBilu(BiluDataCache dataCache, BiluDataCache dataCacheBak)
        {
            SqlList.Clear();
            LastDataCache = dataCache;
            DataCacheBak = dataCacheBak;
            var rsp = new BllResponse();
            try
            {
                // A case that already has an id is updated only when its fields differ from the
                // backup, so DataCacheBak must be set here. Otherwise a new case id is created,
                // and InsertNewBl then copies it into the record.
                if (!string.IsNullOrEmpty(dataCache.AjInfo.Id))
                {
                    UpdateAj();
                }
                else
                {
                    InsertNewAj();
                }

                InsertNewBl();
                InsertNewRy();
                InsertNewBlRyGx();
                InsertNewAjRyGx();

                // The result is treated as an affected row count: zero or less gives code 997, and
                // an exception gives 995.
                var ret = DbSqlite.ExecuteNonQuery(SqlList);
                if (ret > 0)
                    return rsp;
                

                rsp.ErrorCode = "997";
                rsp.ErrorMsg = "新增笔录数据失败！";
                rsp.ErrorFulMsg = "LocalSaveBiluDataNew->DoSaveBilu+ 新增笔录数据失败！";
                return rsp;
            }
            catch (Exception exc)
            {
                rsp.ErrorCode = "995";
                rsp.ErrorMsg = "新增笔录数据失败！";
                rsp.ErrorFulMsg = "LocalSaveBiluDataNew->DoSaveBilu+ 新增笔录数据失败！" + exc;
                Logger.Fatal("LocalSaveBiluDataNew->DoSaveBilu-> 新增笔录数据失败" + exc);
                return rsp;
            }
        }
    }

    public class LocalSaveBiluDataUpdate : SaveBiluBase
    {
        public override BllResponse DoSaveBilu(BiluDataCache dataCache, BiluDataCache dataCacheBak)
        {
            LastDataCache = dataCache;
            DataCacheBak = dataCacheBak;
            var bllRsp = new BllResponse();
            if (dataCache.Equals(dataCacheBak))
            {
                Logger.Info("笔录数据没有修改，不用执行保存。");
                return new BllResponse();
            }

            try
            {
                // UpdateRy must precede UpdateBlRyGx, because persons missing from the backup get
                // their new ids there and the relation rows are matched by those ids. The
                // ExecuteNonQuery result is not checked; only an exception produces code 997.
                UpdateAj();
                UpdateBl();
                UpdateRy();
                UpdateBlRyGx();
                DbSqlite.ExecuteNonQuery(SqlList);
                return bllRsp;
            }
            catch (Exception exc)
            {
                bllRsp.ErrorCode = "997";
                bllRsp.ErrorFulMsg = exc.ToString();
                bllRsp.ErrorMsg = "保存笔录数据失败!";
                return bllRsp;
            }
        }
    }
}
