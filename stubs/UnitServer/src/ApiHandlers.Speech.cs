// Stand-in for the unit server: the speech recognition results it holds (getSpeechRecognitionResult).
// The recognition service sends results with opt "add" (list of {lineId, result, uid, finish}) under a
// key; clients read them with opt "get" and remove the first count of them with opt "del".
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class ApiHandlers
    {
        #region 语音识别结果
        /// <summary>key, opt get / del (count) / add (list) → results.list: the results held under key.</summary>
        public object getSpeechRecognitionResult()
        {
            var key = _call.Param("key");
            if (string.IsNullOrEmpty(key)) throw new ApiError("8", "key为空");
            var held = Store.SpeechResults;
            lock (Store.Lock)
            {
                if (!held.TryGetValue(key, out var list))
                {
                    held[key] = list = new List<JObject>();
                }
                switch (_call.Param("opt"))
                {
                    case "get":
                        break;
                    case "del":
                        int.TryParse(_call.Param("count"), out var count);
                        list.RemoveRange(0, System.Math.Max(0, System.Math.Min(count, list.Count)));
                        break;
                    case "add":
                        list.AddRange((_call.Params["list"] as JArray ?? new JArray()).OfType<JObject>());
                        break;
                    default:
                        throw new ApiError("8", "opt无效：" + _call.Param("opt"));
                }
                return new JObject { { "list", new JArray(list.Select(r => r.DeepClone())) } };
            }
        }
        #endregion
    }
}
