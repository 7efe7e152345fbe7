/*
 * Provides static helpers: a log4net logger named YuYin, and a timestamp as whole seconds since
 * 1970.
 */
using TalriLix.BaseUtils;
using System;

namespace Talrilix.SpeechPlatform.Bll
{
    public class PubMethod
    {
        public static log4net.ILog Logger()
        {
            return TalriLix.BaseUtils.Logger.GetCustomLogger("YuYin");
        }
        public static string GetTimeStamp()
        {
            // DateTime.Now is measured against an unspecified-kind epoch, so the count follows the
            // local clock. Convert.ToInt64 rounds to even, so 10.5 gives 10 and 10.6 gives 11.
            return Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds).ToString();
        }
    }
}
