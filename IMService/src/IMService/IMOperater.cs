/*
 * Keeps one TCP connection to the IM server, on which every message is one UTF-8 JSON line. InitIM
 * drops any earlier connection, records the caller's synchronization context and starts a
 * background thread that connects, publishes the writer and reads lines until the stream ends.
 * Each line goes to Dispatch, which reads its command field and raises the matching event, posted
 * to the recorded context when there is one. Send writes under the same lock that guards client
 * and writer. Close or a lost connection clears the writer, and that is what Connected reports.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using IMService.Model;
using IMService.Model.Notify;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IMService
{
    /// <summary>
    /// IM长连接：TCP上每行一条UTF-8 JSON。发出的是IMBaseModel（cmd），收到的回复与通知带command，
    /// 按command交给对应的回调。
    /// </summary>
    public static class IMOperater
    {
        public static event LoginMessage OnLoginReply;
        public static event ErrorMessage OnErrorMessage;
        public static event ChatReplyMessage OnChatReply;
        public static event ChatMessage OnChatMessage;
        public static event JoinGroupNotifyMessage OnJoinGroupNotify;
        public static event CreatGroupReplyMessage OnCreatGroupReplyMessage;
        public static event JoinGroupReqNotifyMessage OnJoinGroupReqNotify;
        public static event JoinGroupRespNotifyMessage OnJoinGroupRespNotify;
        public static event DissolutionGroupNotifyMessage OnDissolutionGroupNotifyMessage;
        public static event MoveOutGroupMessage OnMoveOutGroupNotify;

        /// <summary>
        /// Guards client and writer, which the calling thread, the receive thread and Close all
        /// touch.
        /// </summary>
        private static readonly object SynObject = new object();
        private static TcpClient client;
        private static StreamWriter writer;
        /// <summary>
        /// When set, dispatches and error callbacks are posted to it; when null they run on
        /// whichever thread raised them.
        /// </summary>
        private static SynchronizationContext context;

        /// <summary>
        /// 是否已连接
        /// </summary>
        public static bool Connected
        {
            get
            {
                lock (SynObject)
                {
                    return writer != null;
                }
            }
        }

        /// <summary>
        /// 连接IM服务（后台线程连接并接收消息）；回调在调用线程的同步上下文（界面线程）上执行
        /// </summary>
        public static void InitIM(string host, int port)
        {
            Close();
            // Captured on the calling thread, so a call from a UI thread routes every callback
            // back to that thread; a thread without a context leaves it null.
            context = SynchronizationContext.Current;
            TcpClient tcp = new TcpClient();
            lock (SynObject)
            {
                // Recorded before the thread starts, so Close and the ownership check at the end
                // of Receive see this client at once.
                client = tcp;
            }
            // A background thread does not keep the process alive while it blocks in connect or
            // read; the tcp instance is passed in rather than read from the field.
            new Thread(() => Receive(tcp, host, port)) { IsBackground = true }.Start();
        }

        private static void Receive(TcpClient tcp, string host, int port)
        {
            bool connected = false;
            try
            {
                tcp.Connect(host, port);
                NetworkStream stream = tcp.GetStream();
                lock (SynObject)
                {
                    // Connected turns true only here, after the connect succeeded; no byte-order
                    // mark is written, so the server's first line starts with JSON, and AutoFlush
                    // sends each WriteLine at once.
                    writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true };
                }
                connected = true;
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Copied on each pass because line is reused by the loop, and each posted
                    // callback must dispatch its own text.
                    string message = line;
                    if (context != null)
                    {
                        // Post queues the dispatch and returns, so the reader moves on to the next
                        // line without waiting for the handlers.
                        context.Post(state => Dispatch(message), null);
                    }
                    else
                    {
                        Dispatch(message);
                    }
                }
            }
            catch (Exception e)
            {
                // Only failures before the connection was up are reported here; a read that ends
                // later is reported below as a disconnect.
                if (!connected)
                {
                    Error("IM连接初始化异常:" + e.Message);
                }
            }
            lock (SynObject)
            {
                // If Close or a newer InitIM has replaced this client, the writer is no longer
                // this thread's, so it leaves without clearing it or raising a disconnect error.
                if (client != tcp)
                {
                    return;
                }
                writer = null;
            }
            if (connected)
            {
                Error("IM连接已断开");
            }
        }

        private static void Dispatch(string line)
        {
            try
            {
                JObject message = JObject.Parse(line);
                // A line without command throws here and, like malformed JSON or a throwing
                // handler, ends in the catch as a processing error; commands not listed are
                // ignored.
                switch (message["command"].ToObject<CmdType>())
                {
                    case CmdType.LoginReply:
                        OnLoginReply?.Invoke(message.ToObject<LoginReplyModel>());
                        break;
                    case CmdType.Chat:
                        // Notifications pass only their data payload to the handler, while replies
                        // such as LoginReply and ChatReply pass the whole model.
                        OnChatMessage?.Invoke(message.ToObject<ReceiveChatModel>().data);
                        break;
                    case CmdType.ChatReply:
                        OnChatReply?.Invoke(message.ToObject<ChatReplyModel>());
                        break;
                    case CmdType.CreateGroupReply:
                        OnCreatGroupReplyMessage?.Invoke(message.ToObject<CreateGroupReplyModel>());
                        break;
                    case CmdType.JoinGroupNotify:
                        OnJoinGroupNotify?.Invoke(message.ToObject<IMJoinGroupNotifyModel>().data);
                        break;
                    case CmdType.JoinGroupRequest:
                        OnJoinGroupReqNotify?.Invoke(message.ToObject<IMJoinGroupRequestModel>().data);
                        break;
                    case CmdType.JoinGroupResponse:
                        OnJoinGroupRespNotify?.Invoke(message.ToObject<IMJoinGroupResponseModel>().data);
                        break;
                    case CmdType.DissolutionGroupNotify:
                        OnDissolutionGroupNotifyMessage?.Invoke(message.ToObject<IMGroupNotifyModel>().data);
                        break;
                    case CmdType.MoveOutGroupNofity:
                        OnMoveOutGroupNotify?.Invoke(message.ToObject<IMMoveOutGroupNotify>().data);
                        break;
                    case CmdType.Error:
                        Error(message.ToObject<IMReplyBaseModel>().msg);
                        break;
                }
            }
            catch (Exception e)
            {
                Error("IM消息处理异常:" + e.Message);
            }
        }

        private static void Error(string msg)
        {
            if (context != null)
            {
                // Called from Dispatch, which already runs on the context, this posts once more,
                // so the error handler runs later rather than inline.
                context.Post(state => OnErrorMessage?.Invoke(msg), null);
            }
            else
            {
                OnErrorMessage?.Invoke(msg);
            }
        }

        /// <summary>
        /// 发送指令，校验不通过或未连接时经错误回调报告并返回false
        /// </summary>
        public static bool Send(IMBaseModel model)
        {
            try
            {
                // Validation errors, a missing writer and write failures all end in the catch, so
                // callers only get false plus an error callback.
                model.Validate();
                string json = JsonConvert.SerializeObject(model);
                // Serialization stays outside the lock and only the write is serialized, so lines
                // from different threads never interleave.
                lock (SynObject)
                {
                    if (writer == null)
                    {
                        throw new Exception("IM未连接");
                    }
                    writer.WriteLine(json);
                }
                return true;
            }
            catch (Exception e)
            {
                Error("IM发送失败:" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// 断开连接
        /// </summary>
        public static void Close()
        {
            // Setting client to null makes this connection's receive thread skip its cleanup and
            // disconnect report; closing the socket ends its blocking read.
            lock (SynObject)
            {
                if (client != null)
                {
                    client.Close();
                }
                client = null;
                writer = null;
            }
        }
    }
}
