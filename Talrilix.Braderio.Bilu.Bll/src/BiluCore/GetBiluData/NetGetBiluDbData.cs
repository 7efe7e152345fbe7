/*
 * Fills a BiluDataCache from one server call that returns the record, its case, persons and both
 * link lists together.
 */
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL.InnerApi;
using Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCore;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore.GetBiluData
{
    /// <summary>
    /// 租赁模式：从服务器按笔录Id读取笔录数据集到缓存
    /// </summary>
    public class NetGetBiluDbData : IGetBiluDbData
    {
        public BllResponse GetBiluData(string biluId, BiluDataCache cache)
        {
            var rsp = DbServer.ApiClient.Execute<ResultResponse<ServerNetBiluDataCache>>(
                new GetBiluDataByIdRequest { Id = biluId }, 30);
            // On an error the cache is left unchanged and the response message is copied back.
            if (rsp.IsError) return new BllResponse().CopyResposeMsg(rsp);
            cache.AjInfo = rsp.Result.AjInfo;
            cache.BlInfo = rsp.Result.BlInfo;
            cache.RyInfoList = rsp.Result.RyInfoList;
            cache.BlRyGx = rsp.Result.BlRyGxList;
            cache.AjRyGxList = rsp.Result.AjRyGxList;
            return new BllResponse();
        }
    }
}
