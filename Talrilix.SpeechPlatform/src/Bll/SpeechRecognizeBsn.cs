/*
 * Fetches and deletes cached speech recognition results by calling a REST endpoint over HTTP
 * instead of the inner API client. It builds the query string from RedisUrl, key and opt, then
 * posts an empty body and passes 10 with the call. Success is judged only by whether the raw reply
 * contains 成功. Only then is the reply deserialised into ResultResponse with the nested response
 * type. Any exception is logged: fetching then returns null, and deleting returns nothing.
 */
using Talrilix.SpeechPlatform.Utils;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using Talrilix.SpeechPlatform.Bll.ServRequest;
using TalriLix.BaseDAL.InnerApi;
using Talrilix.SpeechPlatform.Model;
using HttpPost = Talrilix.SpeechPlatform.Utils.HttpPost;

namespace Talrilix.SpeechPlatform.Bll
{
    public class SpeechRecognizeBsn : ISpeechRecognizeBsn
    {
        private string _redisUrl;

        public string RedisUrl
        {
            get => _redisUrl; set => _redisUrl = value;
        }

        public List<SpeechRecognitionInfo> GetSpeechRecognizeData(string key)
        {
            try
            {
                // key is concatenated into the URL as given, and RedisUrl must already hold the
                // scheme and host.
                string url = _redisUrl + "/rest/api/getSpeechRecognitionResult?key=" + key + "&opt=get";

                string post = "";
                string rs = HttpPost.Post(url, post, 10);
                // The reply's status fields are not inspected before this text test; a reply
                // without 成功 is logged and gives null.
                if (!rs.Contains("成功"))
                {
                    TalriLix.BaseUtils.Logger.Fatal("获取语音数据失败：" + rs);
                    return null;
                }
                else
                    TalriLix.BaseUtils.Logger.Fatal("成功：" + rs);

                // This is the nested GetSpeechRecognitionResponse declared below, which shadows
                // the namespace-level class of the same name.
                return JsonConvert.DeserializeObject<ResultResponse<GetSpeechRecognitionResponse>>(rs).Result.dataList;
            }
            catch (Exception ex)
            {
                TalriLix.BaseUtils.Logger.Fatal("获取语音数据失败：" + ex);
                // Exceptions from the HTTP call and from deserialisation both end here and give
                // null.
                return null;
            }
        }

        public void DeleteRecognizeCacheData(string key,int count)
        {
            try
            {
                // This is the same endpoint as the fetch, with opt=del and the count appended as
                // its own parameter.
                string url = _redisUrl + "/rest/api/getSpeechRecognitionResult?key=" + key + "&opt=del&count=" + count;

                string post = "";
                string rs = HttpPost.Post(url, post, 10);
                if (!rs.Contains("成功"))
                {
                    PubMethod.Logger().Fatal("获取语音数据失败：" + rs);
                }
            }
            catch (Exception ex)
            {

                // Delete failures are only logged, so the caller cannot tell whether the cache was
                // cleared.
                PubMethod.Logger().Fatal("删除语音数据失败：" + ex);
            }
        }


        /// <summary>
        /// This class is declared inside SpeechRecognizeBsn, so the unqualified name in
        /// GetSpeechRecognizeData resolves here. It maps the same JSON list field to dataList.
        /// </summary>
        public class GetSpeechRecognitionResponse
        {

            [JsonProperty(PropertyName = "list")]
            public List<SpeechRecognitionInfo> dataList { get; set; }

        }
    }
}
