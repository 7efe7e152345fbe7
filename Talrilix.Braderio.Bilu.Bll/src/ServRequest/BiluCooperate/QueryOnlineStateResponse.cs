using System.Collections.Generic;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.ServRequest.BiluCooperate
{
	/// <summary>
	/// 带路协同用户在线状态
	/// </summary>
	public class QueryOnlineStateResponse
    {
        /// <summary>
        /// 在线数量
        /// </summary>
        [JsonProperty("onlineNum")]
        public int onlineNum { get; set; }

        /// <summary>
        /// 用户在线状态列表
        /// </summary>
        [JsonProperty("onlineList")]
        public List<OnileState> onlineList { get; set; }
    }

    /// <summary>
    /// 每个用户的状态
    /// </summary>
    public struct OnileState
    {
        /// <summary>
        /// 用户id
        /// </summary>
	    [JsonProperty("userId")]
        public string userId { get; set; }

        /// <summary>
        /// 用户姓名
        /// </summary>
        [JsonProperty("userName")]
        public string userName { get; set; }

        /// <summary>
        /// 在线状态
        /// </summary>
        [JsonProperty("online")]
        public string state { get; set; }
    }
}
