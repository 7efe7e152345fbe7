// Stand-in for the unit server: the voice records of bilu records (saveVoiceData,
// getVoiceDataByBiluId), held in Store.Online.cs as the T_YY_Data objects the client sends.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class ApiHandlers
    {
        #region 语音记录
        /// <summary>voiceData (T_YY_Data, Blid required): a new Id is added, a held one replaced; Ownner defaults to the logged-in user, Zhgxsj is now.</summary>
        public object saveVoiceData()
        {
            var userId = _call.UserId;
            if (!(_call.Params["voiceData"] is JObject voice) || Str(voice, "Blid") == null) throw new ApiError("8", "语音数据或笔录ID为空");
            lock (Store.Lock)
            {
                voice["Id"] = Str(voice, "Id") ?? NewId();
                voice["Ownner"] = Str(voice, "Ownner") ?? userId;
                voice["Zhgxsj"] = DateTime.Now.ToString("yyyyMMddHHmmss");
                var held = BlFind(Store.VoiceData, (string)voice["Id"]);
                if (held == null) Store.VoiceData.Add(voice);
                else Store.VoiceData[Store.VoiceData.IndexOf(held)] = voice;
            }
            return null;
        }

        /// <summary>blid, curPage, pageSize → the record's voice records in the order saved: totalSize, voiceDataList.</summary>
        public object getVoiceDataByBiluId()
        {
            var userId = _call.UserId;
            var blid = _call.Param("blid");
            if (string.IsNullOrEmpty(blid)) throw new ApiError("8", "笔录ID为空");
            lock (Store.Lock)
            {
                var rows = Store.VoiceData.Where(v => Str(v, "Blid") == blid).Select(v => (JObject)v.DeepClone()).ToList();
                return new JObject { { "totalSize", rows.Count }, { "voiceDataList", new JArray(Page(rows)) } };
            }
        }
        #endregion
    }
}
