// Stand-in for the IM server: the socket side of IMService.IMOperater (one UTF-8 JSON object per
// line; requests carry "cmd", replies and notices carry "command" and the CmdType numbers) and
// the HTTP side of IMService.IMHttpOperater (POST /api/<name>, JSON body, header "token",
// reply {"resultCode","resultMsg","results"}).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IMServer
{
    public class Server
    {
        // CmdType numbers (IMService.Model.CmdType)
        private const int Login = 5, LoginReply = 6, JoinGroup = 7, JoinGroupReply = 8, JoinGroupNotify = 9, ExitGroupNotify = 10,
            Chat = 11, ChatReply = 12, JoinGroupRequest = 25, JoinGroupResponse = 26, CreateGroup = 27, CreateGroupReply = 28,
            DissolutionGroup = 29, DissolutionGroupReply = 30, DissolutionGroupNotify = 31, ExitGroup = 33, ExitGroupReply = 34,
            ApprovalJoinGroupReq = 35, ApprovalJoinGroupResp = 36, MoveOutGroupNotify = 37, Error = 153;
        // ChatType numbers: PUBLIC (group) 1, PRIVATE 2. Reply code: 1 success, 0 failure (CodeReplyType).
        private const int Public = 1;

        private readonly Store _store;
        private readonly TcpListener _listener;
        private readonly HttpListener _http = new HttpListener();
        /// <summary>Logged-in connections by user id.</summary>
        private readonly Dictionary<string, List<Session>> _online = new Dictionary<string, List<Session>>();

        public Server(int port, int httpPort, Store store)
        {
            _store = store;
            _listener = new TcpListener(IPAddress.Loopback, port);
            _http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/api/");
        }

        public void Start()
        {
            _listener.Start();
            _http.Start();
            new Thread(() => { while (true) { var tcp = _listener.AcceptTcpClient(); new Thread(() => Serve(tcp)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
            new Thread(() => { while (true) { var context = _http.GetContext(); ThreadPool.QueueUserWorkItem(_ => ServeHttp(context)); } }) { IsBackground = true }.Start();
        }

        private class Session
        {
            public string UserId;
            public StreamWriter Writer;

            public void Send(JObject message)
            {
                lock (this)
                {
                    try { Writer.WriteLine(message.ToString(Formatting.None)); } catch (IOException) { }
                }
            }
        }

        #region socket
        private void Serve(TcpClient tcp)
        {
            var stream = tcp.GetStream();
            var session = new Session { Writer = new StreamWriter(stream, new UTF8Encoding(false)) { AutoFlush = true } };
            var reader = new StreamReader(stream, Encoding.UTF8);
            try
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    lock (_store)
                    {
                        Handle(session, JObject.Parse(line));
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is JsonException)
            {
            }
            lock (_store)
            {
                if (session.UserId != null)
                {
                    _online[session.UserId].Remove(session);
                }
            }
            tcp.Close();
        }

        private static JObject Reply(int command, bool success, string msg)
        {
            return new JObject { { "command", command }, { "code", success ? 1 : 0 }, { "msg", msg } };
        }

        private static JObject Notice(int command, JToken data)
        {
            return new JObject { { "command", command }, { "data", data } };
        }

        private void SendTo(string userId, JObject message)
        {
            if (_online.TryGetValue(userId, out var sessions))
            {
                foreach (var session in sessions.ToList())
                {
                    session.Send(message);
                }
            }
        }

        private void Handle(Session session, JObject request)
        {
            var cmd = (int)request["cmd"];
            if (cmd == Login)
            {
                DoLogin(session, request);
                return;
            }
            if (session.UserId == null)
            {
                session.Send(Reply(Error, false, "未登录"));
                return;
            }
            switch (cmd)
            {
                case Chat: DoChat(session, request); break;
                case CreateGroup: DoCreateGroup(session, request); break;
                case JoinGroup: DoJoinGroup(session, request); break;
                case ApprovalJoinGroupReq: DoApproval(session, request); break;
                case ExitGroup: DoExitGroup(session, request); break;
                case DissolutionGroup: DoDropGroup(session, request); break;
                default: session.Send(Reply(Error, false, "不支持的指令:" + cmd)); break;
            }
        }

        private void DoLogin(Session session, JObject request)
        {
            var name = (string)request["loginname"];
            if (name == null || !_store.Users.TryGetValue(name, out var user) || user.Password != (string)request["password"])
            {
                session.Send(Reply(LoginReply, false, "用户名密码不匹配"));
                return;
            }
            session.UserId = user.Id;
            if (!_online.ContainsKey(user.Id))
            {
                _online[user.Id] = new List<Session>();
            }
            _online[user.Id].Add(session);
            var json = user.ToJson();
            json["status"] = "online";
            json["groups"] = new JArray(_store.GroupsOf(user.Id).Select(g => g.ToJson()));
            var reply = Reply(LoginReply, true, "登录成功");
            reply["token"] = _store.NewId("t");
            reply["data"] = new JObject { { "user", json } };
            session.Send(reply);
            foreach (var message in _store.Messages.Where(m => m.Pending.Remove(user.Id)))
            {
                session.Send(Notice(Chat, message.Chat));
            }
        }

        private void DoChat(Session session, JObject chat)
        {
            chat["from"] = session.UserId;
            if (string.IsNullOrEmpty((string)chat["createTime"]))
            {
                chat["createTime"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            List<string> to;
            if ((int)chat["chatType"] == Public)
            {
                if (!_store.Groups.TryGetValue((string)chat["groupId"] ?? "", out var group) || !group.Members.ContainsKey(session.UserId))
                {
                    session.Send(Reply(ChatReply, false, "不在该群中"));
                    return;
                }
                to = group.Members.Keys.Where(id => id != session.UserId).ToList();
            }
            else
            {
                var toId = (string)chat["to"];
                if (toId == null || !_store.Users.ContainsKey(toId))
                {
                    session.Send(Reply(ChatReply, false, "接收方不存在"));
                    return;
                }
                to = new List<string> { toId };
            }
            var message = new Message { Chat = chat };
            _store.Messages.Add(message);
            foreach (var id in to)
            {
                if (_online.TryGetValue(id, out var sessions) && sessions.Count > 0)
                {
                    SendTo(id, Notice(Chat, chat));
                }
                else
                {
                    message.Pending.Add(id);
                }
            }
            session.Send(Reply(ChatReply, true, "发送成功"));
        }

        private void DoCreateGroup(Session session, JObject request)
        {
            var group = new Group
            {
                Id = _store.NewId("g"), Name = (string)request["groupName"], GroupType = (string)request["groupType"],
                LevelType = (string)request["levelType"], Extras = request["extras"]
            };
            group.Members[session.UserId] = "0";
            _store.Groups[group.Id] = group;
            var reply = Reply(CreateGroupReply, true, "创建成功");
            reply["data"] = group.ToJson();
            session.Send(reply);
        }

        private JObject GroupNotice(Group group, string key, JToken users)
        {
            return new JObject { { "groupId", group.Id }, { "groupName", group.Name }, { key, users }, { "extras", group.Extras } };
        }

        /// <summary>Adds users to a group: by a member adding others, or by a user joining himself.
        /// Another user added to a PRIVATE group is asked first (JoinGroupRequest with an auditId).</summary>
        private void DoJoinGroup(Session session, JObject request)
        {
            var ids = request["userIds"]?.ToObject<List<string>>() ?? new List<string>();
            if (!_store.Groups.TryGetValue((string)request["groupId"] ?? "", out var group)
                || (!group.Members.ContainsKey(session.UserId) && ids.Any(id => id != session.UserId)))
            {
                session.Send(Reply(JoinGroupReply, false, "群不存在或无权限"));
                return;
            }
            var added = new List<User>();
            foreach (var id in ids.Distinct())
            {
                if (!_store.Users.TryGetValue(id, out var user) || group.Members.ContainsKey(id))
                {
                    continue;
                }
                if (id != session.UserId && group.GroupType == "PRIVATE")
                {
                    var audit = new Audit { Id = _store.NewId("a"), GroupId = group.Id, UserId = id };
                    _store.Audits[audit.Id] = audit;
                    var ask = GroupNotice(group, "user", _store.Users[session.UserId].ToJson());
                    ask["auditId"] = audit.Id;
                    SendTo(id, Notice(JoinGroupRequest, ask));
                    continue;
                }
                group.Members[id] = "1";
                added.Add(user);
                SendTo(id, Notice(JoinGroupResponse, group.ToJson()));
            }
            NotifyJoined(group, added);
            session.Send(Reply(JoinGroupReply, true, "已加入" + added.Count + "人"));
        }

        private void NotifyJoined(Group group, List<User> added)
        {
            if (added.Count == 0)
            {
                return;
            }
            var notice = Notice(JoinGroupNotify, GroupNotice(group, "users", new JArray(added.Select(u => u.ToJson()))));
            foreach (var id in group.Members.Keys)
            {
                SendTo(id, notice);
            }
        }

        private void DoApproval(Session session, JObject request)
        {
            if (!_store.Audits.TryGetValue((string)request["auditId"] ?? "", out var audit) || audit.UserId != session.UserId
                || audit.GroupId != (string)request["groupId"] || !_store.Groups.TryGetValue(audit.GroupId, out var group))
            {
                session.Send(Reply(ApprovalJoinGroupResp, false, "审核不存在"));
                return;
            }
            _store.Audits.Remove(audit.Id);
            if ((string)request["result"] == "yes")
            {
                group.Members[session.UserId] = "1";
                NotifyJoined(group, new List<User> { _store.Users[session.UserId] });
            }
            session.Send(Reply(ApprovalJoinGroupResp, true, "已处理"));
        }

        /// <summary>The owner moves members out; a member can leave himself. The owner stays.</summary>
        private void DoExitGroup(Session session, JObject request)
        {
            var ids = request["userIds"]?.ToObject<List<string>>() ?? new List<string>();
            if (!_store.Groups.TryGetValue((string)request["groupId"] ?? "", out var group)
                || (group.Members.TryGetValue(session.UserId, out var type) ? type != "0" && ids.Any(id => id != session.UserId) : true))
            {
                session.Send(Reply(ExitGroupReply, false, "群不存在或无权限"));
                return;
            }
            var removed = ids.Distinct().Where(id => group.Members.TryGetValue(id, out var t) && t != "0").ToList();
            foreach (var id in removed)
            {
                group.Members.Remove(id);
                if (id != session.UserId)
                {
                    SendTo(id, Notice(MoveOutGroupNotify, GroupNotice(group, "user", _store.Users[id].ToJson())));
                }
            }
            if (removed.Count > 0)
            {
                var notice = Notice(ExitGroupNotify, GroupNotice(group, "users", new JArray(removed.Select(id => _store.Users[id].ToJson()))));
                foreach (var id in group.Members.Keys)
                {
                    SendTo(id, notice);
                }
            }
            session.Send(Reply(ExitGroupReply, true, "已移出" + removed.Count + "人"));
        }

        private void DoDropGroup(Session session, JObject request)
        {
            if (!_store.Groups.TryGetValue((string)request["groupId"] ?? "", out var group) || !group.Members.TryGetValue(session.UserId, out var type) || type != "0")
            {
                session.Send(Reply(DissolutionGroupReply, false, "群不存在或不是群主"));
                return;
            }
            _store.Groups.Remove(group.Id);
            var notice = Notice(DissolutionGroupNotify, new JObject { { "groupId", group.Id }, { "groupName", group.Name }, { "extras", group.Extras } });
            foreach (var id in group.Members.Keys)
            {
                SendTo(id, notice);
            }
            session.Send(Reply(DissolutionGroupReply, true, "已解散"));
        }
        #endregion

        #region HTTP
        private void ServeHttp(HttpListenerContext context)
        {
            JObject reply;
            try
            {
                var name = context.Request.Url.AbsolutePath.Substring("/api/".Length);
                var body = JObject.Parse(new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd());
                lock (_store)
                {
                    reply = Api(name, body, context.Request.Headers["token"]);
                }
            }
            catch (JsonException e)
            {
                reply = new JObject { { "resultCode", "3" }, { "resultMsg", e.Message } };
            }
            var bytes = Encoding.UTF8.GetBytes(reply.ToString(Formatting.None));
            context.Response.ContentType = "application/json;charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private static JObject Result(JToken results)
        {
            return new JObject { { "resultCode", "0" }, { "resultMsg", "" }, { "results", results } };
        }

        private static JObject Fail(string code, string msg)
        {
            return new JObject { { "resultCode", code }, { "resultMsg", msg } };
        }

        private JObject Api(string name, JObject body, string token)
        {
            if (name == "getToken")
            {
                if (!_store.Users.TryGetValue((string)body["loginname"] ?? "", out var user) || user.Password != (string)body["password"])
                {
                    return Fail("9", "用户名密码不匹配");
                }
                var newToken = _store.NewId("h");
                _store.Tokens[newToken] = user.Id;
                return Result(new JObject { { "token", newToken } });
            }
            if (token == null || !_store.Tokens.ContainsKey(token))
            {
                return Fail("6", "Token失效");
            }
            switch (name)
            {
                case "getUserById":
                    return _store.Users.TryGetValue((string)body["id"] ?? "", out var found) ? Result(found.ToJson()) : Fail("100", "用户不存在");
                case "findUserByGroupId":
                    if (!_store.Groups.TryGetValue((string)body["groupId"] ?? "", out var group))
                    {
                        return Fail("101", "群不存在");
                    }
                    var users = group.Members.Select(m => { var json = _store.Users[m.Key].ToJson(); json["type"] = m.Value; return json; });
                    return Result(new JObject { { "imUserList", new JArray(users) } });
                case "findByParams":
                    var field = (string)body["extendField1"];
                    var groups = _store.Groups.Values.Where(g => g.Extras is JObject extras && (string)extras["extendField1"] == field);
                    return Result(new JObject { { "groupList", new JArray(groups.Select(g => g.ToJson())) } });
                default:
                    return Fail("4", "无此接口:" + name);
            }
        }
        #endregion
    }
}
