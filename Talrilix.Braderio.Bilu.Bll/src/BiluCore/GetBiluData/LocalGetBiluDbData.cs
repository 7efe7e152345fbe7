/*
 * Fills a BiluDataCache from the local database in five dependent reads. It loads the record, its
 * person links and the linked persons. It then loads the case and the case's person links, both
 * keyed by the record's case id.
 */
using System.Linq;
using TalriLix.BaseBLL.Common;
using Talrilix.braderio.Model.Bilu.Entity;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore.GetBiluData
{
    /// <summary>
    /// 局域网：从本地库读取笔录、笔录人员关系、人员、案件和案件人员关系到缓存
    /// </summary>
    public class LocalGetBiluDbData : IGetBiluDbData
    {
        public BllResponse GetBiluData(string biluId, BiluDataCache cache)
        {
            CoreDal dal = new CoreDal();
            var bl = dal.Load_Bl_Model(biluId);
            // Each read returns on its first error with that error's message; fields set by
            // earlier reads stay in the cache.
            if (bl.IsError) return new BllResponse().CopyResposeMsg(bl);
            cache.BlInfo = bl.Result;

            var blRyGx = dal.Load_Rygx_Model(biluId);
            if (blRyGx.IsError) return new BllResponse().CopyResposeMsg(blRyGx);
            cache.BlRyGx = blRyGx.Result;

            // Person ids come from the links loaded just above, so the order of these reads
            // matters.
            var ryList = dal.Load_Ry_Model_List(new T_RY_Search
            {
                Id = cache.BlRyGx.Select(x => x.Ryid).ToList(),
                BlId = biluId
            });
            if (ryList.IsError) return new BllResponse().CopyResposeMsg(ryList);
            cache.RyInfoList = ryList.Result;

            var aj = dal.Load_AJ_Model(cache.BlInfo.Ajid);
            if (aj.IsError) return new BllResponse().CopyResposeMsg(aj);
            cache.AjInfo = aj.Result;

            var ajRyGx = dal.Load_AjRygx_Model(cache.BlInfo.Ajid);
            if (ajRyGx.IsError) return new BllResponse().CopyResposeMsg(ajRyGx);
            cache.AjRyGxList = ajRyGx.Result;
            return new BllResponse();
        }
    }
}
