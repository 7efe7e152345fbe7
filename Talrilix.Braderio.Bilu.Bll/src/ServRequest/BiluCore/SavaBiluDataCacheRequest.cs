/*
 * Saves a record's whole data set in one request: the case, the record, the people, and the
 * record-person and case-person links travel together inside ServerNetBiluDataCache under the key
 * DataCacheNew.
 */
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.braderio.Model.Common.Core;
using TalriLix.BaseDAL.InnerApi;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCore
{
    /// <summary>
    /// 保存笔录数据集请求
    /// </summary>
    public class SavaBiluDataCacheRequest : IRequest<BaseResponse>
    {
        /// <summary>
        /// 笔录数据集
        /// </summary>
        [JsonProperty("DataCacheNew")]
        public ServerNetBiluDataCache DataCacheNew;

        public string GetApiName()
        {
            return "saveBiluData";
        }

        public void Validate()
        {
            // Only a null container is rejected, with code 900; a container whose members are all
            // null still passes.
            if (this.DataCacheNew==null)
            {
                throw new TalrilixException("900", "保存笔录数据集，DataCacheNew不可为空！");
            }
        }
    }

    /// <summary>
    /// Its members carry no JsonProperty attributes, so they serialize under their C# names such as
    /// AjInfo and BlInfo, and renaming one changes the JSON key.
    /// </summary>
    public class ServerNetBiluDataCache
    {
        /// <summary>
        /// 案件数据
        /// </summary>
        public T_Core_AJ AjInfo { get; set; }

        /// <summary>
        /// 笔录数据
        /// </summary>
        public T_BL_BL BlInfo { get; set; }

        /// <summary>
        /// 人员信息数据
        /// </summary>
        public List<T_Core_RY> RyInfoList { get; set; }

        /// <summary>
        /// 笔录-讯问对象关系
        /// </summary>
        public List<T_BL_RY_GX> BlRyGxList { get; set; }

        /// <summary>
        /// 案件-讯问对象关系
        /// </summary>
        public List<T_AJ_RY_GX> AjRyGxList { get; set; }

    }
}
