/*
 * Posts a string map as JSON to the center server's clientReport, clientUpgradeQuery and
 * clientStatistic endpoints and reads back the reply. PostUnitServer sends the request and hands
 * the response text to JsonToDictionary, which with JsonToList turns nested JSON into nested
 * dictionaries, lists and strings; any failure comes back as a dictionary with RESULT_CODE -1. The
 * public methods treat RESULT_CODE equal to "0" as success; InitSoft reports only true or false,
 * while the two query methods return the nested data dictionary or null.
 */
using TalriLix.BaseBLL.Common;
using TalriLix.BaseUtils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace TalriLix.BaseBLL.Update
{
    /// <summary>
    /// Static helpers that post JSON to endpoints under GlobalParam.TalrilixCenterUrl. Each public
    /// method first runs a 3000 ms reachability check and returns false or null without posting if
    /// it fails.
    /// </summary>
    public class ServerConnect
    {
        /// <summary>
        /// Returns true only when the reply has no resultCode key and its RESULT_CODE is "0"; every
        /// other outcome, including an unreachable server, is false.
        /// </summary>
        public static bool InitSoft(Dictionary<string, string> paramsMap)
        {
            string url = GlobalParam.TalrilixCenterUrl + "/API/clientReport";
            //先检测一下网络是否可用再进行上传
            TcpConnectCheck tcpConnectCheck = new TcpConnectCheck();
            var isCheck = tcpConnectCheck.InternetCheck(url, 3000);
            if (!isCheck) 
            {
                return false;
            }
            var dictionary = PostUnitServer(paramsMap, url);
            try
            {
                if (dictionary != null && dictionary.Count > 0)
                {
                    // A lowercase resultCode key is treated as a server-side error and its
                    // resultMsg logged; the failure dictionary from PostUnitServer carries
                    // RESULT_CODE instead, so it reaches the else branch and gives false through
                    // the "0" check.
                    if (dictionary.ContainsKey("resultCode"))
                    {
                        Logger.Error(dictionary["resultMsg"].ToString());
                        return false;
                    }
                    else
                    {
                        // A reply lacking RESULT_CODE makes the indexer throw
                        // KeyNotFoundException, which the catch below logs and turns into false.
                        if (dictionary["RESULT_CODE"] != null && dictionary["RESULT_CODE"].ToString().Equals("0"))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// 软件版本更新查询
        /// </summary>
        /// <param name="paramsMap"></param>
        /// <returns>response对象<!--Dictionary<string,object>--></returns>
        public static Dictionary<string, object> UpgradeQuery(Dictionary<string, string> paramsMap)
        {

            string url = GlobalParam.TalrilixCenterUrl + "/API/clientUpgradeQuery";

            //先检测一下网络是否可用再进行上传
            TcpConnectCheck tcpConnectCheck = new TcpConnectCheck();
            var isCheck = tcpConnectCheck.InternetCheck(url, 3000);
            if (!isCheck)
            {
                return null;
            }

            var dictionary = PostUnitServer(paramsMap, url);

            // A failed post also lands here, because PostUnitServer's error dictionary has
            // RESULT_CODE -1.
            if (dictionary == null || dictionary.Count <= 0 || !dictionary.ContainsKey("RESULT_CODE"))
            {
                return null;
            }

            if (dictionary["RESULT_CODE"] == null || !dictionary["RESULT_CODE"].ToString().Equals("0"))
            {
                return null;
            }

            try
            {
                if (dictionary.ContainsKey("data"))
                {
                    // The cast succeeds only when data was a JSON object, which JsonToDictionary
                    // turned into a dictionary; an array becomes a List and the cast throws,
                    // caught below, while a JSON null casts to null and is returned as null.
                    dictionary = (Dictionary<string, object>)dictionary["data"];

                    return dictionary;
                }

                return null;
            }
            catch (Exception exception)
            {
                Logger.Error("软件升级查询出错：" + exception.Message);
                return null;
            }
        }

        /// <summary>
        /// HttpWebRequest.Timeout is in milliseconds; every caller here uses the 3000 default.
        /// </summary>
        private static Dictionary<string, object> PostUnitServer(Dictionary<string, string> paramsMap, string url,int timeout = 3000)
        {
            HttpWebResponse webResponse = null;
            HttpWebRequest httpWebRequest = null;
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            try
            {
                GC.Collect();

                httpWebRequest = WebRequest.Create(url) as HttpWebRequest;
                httpWebRequest.Method = "POST";
                /* 屏蔽环境代理问题*/
                httpWebRequest.Proxy = null;
                httpWebRequest.KeepAlive = false;
                httpWebRequest.Timeout = timeout;
                httpWebRequest.ContentType = "application/json";
                string postJson = JsonConvert.SerializeObject(paramsMap);

                byte[] bodyBytes = Encoding.UTF8.GetBytes(postJson);
                // ContentLength must be the UTF-8 byte count, not the string length; a JSON value
                // with two Chinese characters adds six bytes, not two.
                httpWebRequest.ContentLength = bodyBytes.Length;

                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(bodyBytes, 0, bodyBytes.Length);
                stream.Close();

                webResponse = httpWebRequest.GetResponse() as HttpWebResponse;

                Stream stream2 = webResponse.GetResponseStream();
                StreamReader streamReader = new StreamReader(stream2, Encoding.GetEncoding("utf-8"));
                string text = streamReader.ReadToEnd();
                streamReader.Close();
                stream2.Close();

                var data = text;

                dictionary = JsonToDictionary(data);

                // Returning inside try still runs the finally block, which aborts the request and
                // closes the response.
                return dictionary;
            }
            catch (Exception ex)
            {
                // On any exception the original empty dictionary is still in place, because the
                // assignment from JsonToDictionary never completed, so these two Adds cannot
                // collide with parsed keys.
                dictionary.Add("RESULT_CODE", "-1");
                dictionary.Add("resultMsg", "请求失败,error:" + ex.Message);
            }
            finally
            {
                if (httpWebRequest != null)
                {
                    httpWebRequest.Abort();
                }
                if (webResponse != null)
                {
                    webResponse.Close();
                }
            }
            return dictionary;
        }


        private static Dictionary<string, object> JsonToDictionary(string json)
        {
            Dictionary<string, object> dictionary = new Dictionary<string, object>();
            // Text that does not start with {, such as an array or an empty body, yields an empty
            // dictionary, which the callers treat as failure.
            if (json.StartsWith("{"))
            {
                foreach (KeyValuePair<string, object> item in Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, object>>(json))
                {
                    string key = item.Key;

                    if (item.Value == null)
                    {
                        dictionary.Add(key, item.Value);
                        continue;
                    }
                    // Nested objects and arrays come back from Newtonsoft as token objects whose
                    // ToString gives JSON text, which is parsed again; scalars become strings, so
                    // a numeric 0 and a string "0" both end up as "0".
                    var value = item.Value.ToString();
                    if (value.StartsWith("{"))
                    {
                        // Only the key resultSet is read as a DataSet; every other nested object
                        // becomes another dictionary.
                        if (key.Equals("resultSet"))
                            dictionary.Add(key, Newtonsoft.Json.JsonConvert.DeserializeObject<System.Data.DataSet>(value));
                        else
                            dictionary.Add(key, JsonToDictionary(value));
                    }
                    else if (value.StartsWith("["))
                    {
                        dictionary.Add(key, JsonToList(value));
                    }
                    else
                    {
                        dictionary.Add(key, value);
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Mirrors JsonToDictionary for arrays: object elements become dictionaries and array
        /// elements lists, but scalar elements are added as deserialized, not converted to strings.
        /// </summary>
        private static List<object> JsonToList(string json)
        {
            List<object> list = new List<object>();
            if (json.StartsWith("["))
            {
                foreach (var item in Newtonsoft.Json.JsonConvert.DeserializeObject<List<object>>(json))
                {
                    var value = item.ToString();
                    if (value.StartsWith("{"))
                    {
                        list.Add(JsonToDictionary(value));
                    }
                    else if (value.StartsWith("["))
                    {
                        list.Add(JsonToList(value));
                    }
                    else
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// ClientStatistic
        /// 根据最新公告更新时间统计
        /// </summary>
        /// <param name="paramsMap"></param> 
        /// <returns>response对象<!--Dictionary<string,object>--></returns>
        public static Dictionary<string, object> ClientStatistic(Dictionary<string, string> paramsMap)
        {

            string url = GlobalParam.TalrilixCenterUrl + "/API/clientStatistic";

            //先检测一下网络是否可用再进行上传
            TcpConnectCheck tcpConnectCheck = new TcpConnectCheck();
            var isCheck = tcpConnectCheck.InternetCheck(url, 3000);
            if (!isCheck)
            {
                return null;
            }

            var dictionary = PostUnitServer(paramsMap, url);

            if (dictionary == null || dictionary.Count <= 0 || !dictionary.ContainsKey("RESULT_CODE"))
            {
                return null;
            }

            if (dictionary["RESULT_CODE"] == null || !dictionary["RESULT_CODE"].ToString().Equals("0"))
            {
                return null;
            }

            try
            {
                if (dictionary.ContainsKey("data"))
                {
                    dictionary = (Dictionary<string, object>)dictionary["data"];

                    return dictionary;
                }

                return null;
            }
            catch (Exception exception)
            {
                Logger.Error("查询总下载人次数：" + exception);
                return null;
            }
        }
    }
}
