/*
 * Fetches and deletes cached speech recognition results by key through the shared
 * DbServer.ApiClient, passing 30 with each call. Both methods use GetSpeechRecognitionRequest and
 * differ only in opt and count: get reads the list, and del sends the count as well. A failed call
 * is logged at fatal level with its message and code.
 */
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL.InnerApi;
using Talrilix.SpeechPlatform.Bll;
using Talrilix.SpeechPlatform.Model;
using Talrilix.SpeechPlatform.Utils;
using log4net;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Talrilix.SpeechPlatform.Bll
{
    public class NetSpeechRecognizeBsn : ISpeechRecognizeBsn
    {
        public string RedisUrl
        {
            get;set;
        }

        public List<SpeechRecognitionInfo> GetSpeechRecognizeData(string key)
        {
            var result= DbServer.ApiClient.Execute(new GetSpeechRecognitionRequest()
            {
                Key = key,Opt="get"
            },30);

            if (result.IsError)
            {
                PubMethod.Logger().Fatal("获取语音数据失败：" + result.ErrorFulMsg + result.ErrorCode);
                // A failed fetch gives null rather than an empty list, so callers must check for
                // null.
                return null;
            }
            
            return result.Result.dataList;
        }

        public void DeleteRecognizeCacheData(string key,int count)
        {
            var result = DbServer.ApiClient.Execute(new GetSpeechRecognitionRequest()
            {
                Key = key, 
                Opt="del",
                Count=count
            }, 30);

            if (result.IsError)
            {
                PubMethod.Logger().Fatal("获取语音数据失败：" + result.ErrorFulMsg + result.ErrorCode);
            }
        }
    }
}
