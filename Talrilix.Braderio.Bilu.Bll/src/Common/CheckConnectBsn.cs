/*
 * Keeps GlobalParam.ConnectStatus current by polling the server from a System.Threading.Timer.
 * BeginCheckConnect must run first: it stores the client and starts the timer once. Each tick
 * sends the check request on a background thread bounded by a timeout and retries up to a
 * configured count. When the outcome differs from the stored status, the tick updates the status,
 * raises ConnectCheckEvent and switches the timer between the normal and failure periods. The
 * static _isConnect is written by the worker thread and read by the tick.
 */
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.EventCenter;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseDAL.InnerApi.Request;
using TalriLix.BaseUtils;
using log4net;
using static Talrilix.Braderio.Bilu.Bll.Common.GlobalParamChildren;
using Talrilix.Braderio.Bilu.Bll.UserEvent;
using System.Collections.Generic;
using System.Threading;

namespace Talrilix.Braderio.Bilu.Bll.Common
{
    public class CheckConnectBsn
    {
        private static readonly ILog MyLogger = Logger.GetCustomLogger("CheckConnectBsn");

        private static IServerClient _client;
        private static Timer _timer;
        private static bool _isConnect;

        public static void BeginCheckConnect(IServerClient client,bool initStatus)
        {
            // Only the first call starts polling; later calls, including ones with a different
            // client or status, are ignored.
            if (_timer == null)
            {
                GlobalParam.ConnectStatus = initStatus;
                _client = client;

                // EchoSetting periods and timeouts are in seconds and are scaled to milliseconds
                // here.
                int timerPeriod = (initStatus ? EchoSetting.RequestPeriodNormal : EchoSetting.RequestPeriodFail) * 1000;
                //1秒后开始首次检查，之后按检查频率定时执行
                _timer = new Timer(new TimerCallback(CheckConnection), null, 1000, timerPeriod);
            }
        }

        private static void CheckConnection(object state)
        {
            int tryCount = 0;
            while (true)
            {
                var timeoutNormal =  (GlobalParam.ConnectStatus ? EchoSetting.RequestTimeoutNormal : EchoSetting.RequestTimeoutFail) * 1000;
                //在后台线程中检查连接，超时未返回则认为本次连接失败
                Thread checkThread = new Thread(new ParameterizedThreadStart(CheckConnectGThread)) { IsBackground = true };
                checkThread.Start(timeoutNormal);
                // Join returns after the timeout even if the request is still running. The worker
                // clears _isConnect before sending, so a request still pending at that point
                // counts as a failed attempt.
                checkThread.Join(timeoutNormal);
                // The loop stops on success, or once tryCount reaches the limit for the current
                // status. For example, TryCountNormal = 2 allows three attempts one second apart.
                if(_isConnect || (!GlobalParam.ConnectStatus && EchoSetting.TryCountFail <= tryCount)
                    || (GlobalParam.ConnectStatus && EchoSetting.TryCountNormal <= tryCount))
                    break;

                tryCount++;
                Thread.Sleep(1000);
            }

            // Only a change of state raises the event and retunes the timer, so repeated identical
            // results stay silent.
            if (GlobalParam.ConnectStatus != _isConnect)
            {
                GlobalParam.ConnectStatus = _isConnect;

                EventFactory.GetEvent<ConnectCheckEvent>().Notisfy();

                //设置检查频率
                int timerPeriod = (_isConnect ? EchoSetting.RequestPeriodNormal : EchoSetting.RequestPeriodFail) * 1000;
                // The due time and the period are both set to the new period, so the next check
                // waits a full interval.
                _timer.Change(timerPeriod, timerPeriod);
            }
        }

        /// <summary>
        /// 检查连接状态-立即返回状态
        /// </summary>
        /// <param name="timeout"></param>
        private static void CheckConnectGThread(object timeout)
        {
            _isConnect = false;
            var result = _client.Execute<ResultResponse<Dictionary<string, string>>>(
                    new ConnectCheckRequest(), (int)timeout);
            // A response whose IsError is false is the only outcome that marks the connection as
            // up.
            _isConnect = !result.IsError;
            string success = _isConnect ? "T" : "F";
            // Logs "T" or "F" followed by the request's TimeConsume.
            MyLogger.Info($"{success} {result.TimeConsume}");
        }
    }
}
