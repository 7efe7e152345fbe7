/*
 * Thin wrappers that pass translation, speech-synthesis and transcription requests to the matching
 * HttpPost overloads, log what comes back and return it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TalriLix.BaseUtils;

namespace Talrilix.SpeechPlatform.Utils
{
    public class HttpHelper
    {
        /// <summary>
        /// 语言翻译
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static string LanguageTranslate(string url, string data)
        {
            string ret = "";
            ret = HttpPost.Post(url, data);
            Logger.Info("翻译url为：" + url + "\r\n 返回值：" + ret);
            // Every CR and LF is removed, not only trailing ones, so a multi-line reply becomes
            // one line; an error reply from HttpPost still starts with "system-error:".
            return ret.Replace("\r\n","").Replace("\r", "").Replace("\n", "").Trim();
        }

        /// <summary>
        /// 语言合成
        /// </summary>
        /// <param name="data"></param>
        public static string LanguangePlay(string url, string data)
        {
            string ret = "";
            ret =HttpPost.PlayPost(url, data);
            Logger.Info("语音合成返回值："+ret);
            return ret;
        }

        /// <summary>
        /// 语音转写
        /// </summary>
        /// <param name="stream"></param>
        public static Dictionary<string, string> LanguageTranscription(string url, MemoryStream stream, int ids, string sid, int endflag = 0)
        {
            // The whole url is used as a format string on the next line: {0} receives ids as idx
            // and {1} receives endflag as islast, so the incoming url and sid must not contain
            // braces.
            url = url + "?sid=" + sid + "&username=demo_user&auth=aaa&idx={0}&islast={1}&dtype=bbbbb&did=ccccc&rectype=1&etype=stream";
            string url2 = String.Format(url, ids, endflag);
            // A 100 ms pause precedes every chunk request.
            System.Threading.Thread.Sleep(100);
            Logger.Info("请求地址："+ url2+ ",包大小为:" + stream.ToArray().Length);
            // The result holds "result" and/or "sentence" keys parsed from the XML reply, and is
            // empty when the request or the parsing fails.
            return HttpPost.Post(url2, stream.ToArray());
        }
    }
}
