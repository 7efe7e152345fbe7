/*
 * Drives the client's IM layer end to end against a local IM server process and raw socket peers.
 * IMFixture is shared by all tests in the class: it builds the server if needed, starts it under
 * mono with a three-user seed file, and logs "admin" in through the IMInitialization singleton
 * before any test runs. Peer logs another seeded user in over the line-based TCP protocol, so a
 * test can create groups, invite and message admin, and read the pushes admin sends back. WaitFor
 * polls a condition while pumping Windows Forms messages, because the client's replies and
 * notifications arrive asynchronously; HTTP queries through IMHttpOperater confirm the state on
 * the server.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IMService;
using IMService.Model;
using IMService.Model.Http;
using IMService.Model.Notify;
using Newtonsoft.Json.Linq;
using Talrilix.IM.Realization;
using Talrilix.IM.UI;
using Xunit;

namespace Talrilix.Tests
{
    /// <summary>The IM stand-in (stubs/IMServer, built if missing) on free loopback ports, "admin" logged in through IMInitialization.</summary>
    public class IMFixture : IDisposable
    {
        /// <summary>
        /// Port serves the line-based socket protocol; HttpPort serves the HTTP queries used by
        /// Members and GroupsOf.
        /// </summary>
        public readonly int Port = LoopbackPort.Free(), HttpPort = LoopbackPort.Free();
        private readonly Process _server;

        public IMFixture()
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test output folder to the folder holding Talrilix.sln, the base
            // for the server's project paths.
            while (!File.Exists(Path.Combine(root, "Talrilix.sln")))
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            var exe = Path.Combine(root, "stubs", "IMServer", "bin", "Debug", "IMServer.exe");
            // The server project is built only when its executable is absent, and the fixture
            // waits for that build to finish.
            if (!File.Exists(exe))
                Process.Start("dotnet", "build \"" + Path.Combine(root, "stubs", "IMServer", "IMServer.csproj") + "\"").WaitForExit();
            var seed = Path.GetTempFileName();
            // admin logs in through the client; zhangsan and lisi, both with password "1", are the
            // users Peer logs in as.
            File.WriteAllText(seed, "{\"users\":[{\"id\":\"admin\",\"password\":\"123456\",\"nick\":\"管理员\"},{\"id\":\"zhangsan\",\"password\":\"1\",\"nick\":\"张三\"},{\"id\":\"lisi\",\"password\":\"1\",\"nick\":\"李四\"}]}");
            _server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" --port {Port} --http-port {HttpPort} --seed \"{seed}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server prints its first line before any client connects.
            _server.StandardOutput.ReadLine();
            // No synchronization context: the IM callbacks run on the socket thread (the program posts them to its UI thread).
            var login = new Thread(() => IMInitialization.Instance.Initialization("admin", "123456", "127.0.0.1", "管理员-&-刑侦大队", Port, HttpPort, 1));
            // Join only waits for Initialization to return; the fixture then polls ConnectState
            // until it reads Connected.
            login.Start();
            login.Join();
            IMTests.WaitFor(() => IMInitialization.Instance.ConnectState == Talrilix.IM.Model.ConnectState.Connected);
        }


        public void Dispose()
        {
            // Closes the client's IM connection before the server process is killed.
            IMOperater.Close();
            _server.Kill();
        }
    }

    /// <summary>
    /// Joining the DbSqlite collection keeps these tests from running alongside the database tests.
    /// </summary>
    [Collection("DbSqlite")]
    public class IMTests : IClassFixture<IMFixture>
    {
        private readonly IMFixture _im;

        public IMTests(IMFixture im)
        {
            _im = im;
        }

        private static IMInitialization Im => IMInitialization.Instance;

        /// <summary>
        /// Polls every 20 ms and fails after 10 seconds; Application.DoEvents lets queued Windows
        /// Forms messages run between checks.
        /// </summary>
        internal static void WaitFor(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.ElapsedMilliseconds < 10000, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Another user on the IM socket, speaking the wire protocol (one JSON object per line).</summary>
        private sealed class Peer : IDisposable
        {
            private readonly TcpClient _tcp;
            private readonly StreamReader _reader;
            private readonly StreamWriter _writer;

            public Peer(int port, string user)
            {
                _tcp = new TcpClient("127.0.0.1", port);
                _reader = new StreamReader(_tcp.GetStream(), Encoding.UTF8);
                // UTF8Encoding(false) writes no byte-order mark, so the first JSON line is not
                // prefixed with one; AutoFlush sends each line at once.
                _writer = new StreamWriter(_tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
                // A ReadLine that receives nothing for 10 seconds throws instead of hanging the
                // test.
                _tcp.ReceiveTimeout = 10000;
                // Login is command 5; its reply is command 6, with code 1 on success.
                Assert.Equal(1, (int)Send(new JObject { { "cmd", 5 }, { "loginname", user }, { "password", "1" } }, 6)["code"]);
            }

            /// <summary>
            /// Writes the request as one compact JSON line and returns the first later message
            /// whose command equals replyCommand.
            /// </summary>
            public JObject Send(JObject request, int replyCommand)
            {
                _writer.WriteLine(request.ToString(Newtonsoft.Json.Formatting.None));
                return Next(replyCommand);
            }

            public JObject Next(int command)
            {
                JObject message;
                // Messages with any other command, such as pushes meant for other steps, are read
                // and discarded.
                while ((int)(message = JObject.Parse(_reader.ReadLine()))["command"] != command)
                {
                }
                return message;
            }

            public void Dispose() => _tcp.Close();
        }

        /// <summary>
        /// Returns an empty list when Result is null, so callers can always count members.
        /// </summary>
        private static List<GroupUserModel> Members(string groupId) =>
            IMHttpOperater.Execute(new GetGroupUserInfoRequest { groupId = groupId }, 30).Result?.imUserList ?? new List<GroupUserModel>();

        /// <summary>
        /// Looks groups up by their extendField1 value, which the cooperation test sets to a
        /// cooperation id.
        /// </summary>
        private static List<IMGroupModel> GroupsOf(string cooperateId) =>
            IMHttpOperater.Execute(new GetGroupInfoByParamRequest { extendField1 = cooperateId }, 30).Result.groupList;

        [Fact]
        public void Login_ContactListWithGroupsAndPrivateChats_Search()
        {
            using (var zhang = new Peer(_im.Port, "zhangsan"))
            {
                // Commands used here: 27 creates a group (reply 28, carrying the new groupId), 7
                // adds members (reply 8), and 11 sends a chat (reply 12), where chatType 2
                // addresses a user through "to".
                var groupId = (string)zhang.Send(new JObject { { "cmd", 27 }, { "groupName", "专案组甲" }, { "groupType", "PUBLIC" } }, 28)["data"]["groupId"];
                zhang.Send(new JObject { { "cmd", 7 }, { "groupId", groupId }, { "userIds", new JArray("admin") } }, 8);
                zhang.Send(new JObject { { "cmd", 11 }, { "from", "zhangsan" }, { "chatType", 2 }, { "to", "admin" }, { "content", "在吗" } }, 12);
                // Waits until the private message counts as one unread from zhangsan and the group
                // is among admin's contacts.
                WaitFor(() => Im.MessageCentre.MessageCount("zhangsan") == 1 && Im.GetContacts().Any(c => c.Ower.Code == groupId));

                using (var view = new IMMainView(Im.Contacts))
                {
                    view.Show(Im.MessageCentre);
                    // The contact panel is a private field, so reflection reads it; the search
                    // handler below is reached the same way.
                    var body = (Panel)typeof(IMMainView).GetField("pnl_body", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);
                    var names = body.Controls.OfType<ContactsControl>().Select(c => c.NikeName).ToList();
                    Assert.Contains("专案组甲", names);
                    Assert.Contains("张三", names); // the private conversation, its nick from getUserById

                    // The surrounding spaces are ignored, and this text matches only the group,
                    // not the private chat.
                    view.Controls.Find("txtSearch", true)[0].Text = " 专案 ";
                    typeof(IMMainView).GetMethod("TxtSearch_OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, null);
                    Assert.Equal(new[] { "专案组甲" }, body.Controls.OfType<ContactsControl>().Select(c => c.NikeName));
                }
            }
        }

        [Fact]
        public void GroupAndPrivateChat_SendReceive_UnreadMarks()
        {
            using (var zhang = new Peer(_im.Port, "zhangsan"))
            {
                var groupId = (string)zhang.Send(new JObject { { "cmd", 27 }, { "groupName", "专案组乙" }, { "groupType", "PUBLIC" } }, 28)["data"]["groupId"];
                zhang.Send(new JObject { { "cmd", 7 }, { "groupId", groupId }, { "userIds", new JArray("admin") } }, 8);
                WaitFor(() => Im.GetContacts().Any(c => c.Ower.Code == groupId));

                // A GroupChat with a groupId reaches zhangsan as a command 11 message carrying
                // sender and content.
                Assert.True(IMOperater.Send(new ChatModel { from = "admin", chatType = ChatType.GroupChat, groupId = groupId, content = "集合" }));
                var received = zhang.Next(11)["data"];
                Assert.Equal(new[] { "admin", "集合" }, new[] { (string)received["from"], (string)received["content"] });

                // On the wire, chatType 1 addresses a group through groupId.
                zhang.Send(new JObject { { "cmd", 11 }, { "from", "zhangsan" }, { "chatType", 1 }, { "groupId", groupId }, { "content", "收到" } }, 12);
                WaitFor(() => Im.MessageCentre.MessageCount(groupId) == 1);
                // Opening the chat hands the stored unread messages to the window and clears the
                // count.
                Im.StartChat("专案组乙", groupId, ChatType.GroupChat);
                Assert.Equal(0, Im.MessageCentre.MessageCount(groupId)); // read: handed to the window
                var window = (GroupChatView)OpenFormsHelper.FindOpenForm(typeof(GroupChatView), groupId);
                zhang.Send(new JObject { { "cmd", 11 }, { "from", "zhangsan" }, { "chatType", 1 }, { "groupId", groupId }, { "content", "第二条" } }, 12);
                // While the window is open, a new group message goes into its RichTextBox instead
                // of the unread store.
                WaitFor(() => window.Controls.OfType<RichTextBox>().Any(r => r.Text.Contains("第二条")));
                Assert.Equal(0, Im.MessageCentre.MessageCount(groupId)); // an open window takes it, nothing unread
                window.Close();
            }
        }

        [Fact]
        public void CooperationGroup_Create_Update_Join_Signs_StartChat_Drop()
        {
            // The event handlers fill these locals, and the waits below poll them.
            string created = null, dropped = null;
            Im.OnCreateGroupReply += m => created = m.group.groupId;
            Im.OnDropGroupNotify += id => dropped = id;
            // extendField1 carries the cooperation id "coop-c"; admin creates the group, so it
            // counts three members including admin.
            var model = new FileProtocolCreateGroupModel { groupName = "协同笔录丙", groupType = "PUBLIC", levelType = "GENERAL", extras = new GroupExtras { extendField1 = "coop-c" }, userIds = "zhangsan,lisi" };
            Im.CreateGroupOrUpdateChat(model);
            WaitFor(() => created != null && Members(created).Count == 3);
            Assert.Equal(created, GroupsOf("coop-c").Single().groupId);
            Assert.Equal("0", Members(created).Single(u => u.id == "admin").type); // the creator is the owner

            // Resubmitting with the same extendField1 changes the existing group's members: lisi,
            // no longer listed, is removed.
            model.userIds = "zhangsan";
            Im.CreateGroupOrUpdateChat(model); // same cooperation: no new group, lisi leaves
            WaitFor(() => Members(created).Count == 2);
            Assert.Single(GroupsOf("coop-c"));
            // JoinGroup finds the group by its cooperation id.
            Im.JoinGroup("coop-c", "lisi");
            WaitFor(() => Members(created).Count == 3);

            // Signs are matched to group members by user id and show on the contact's member list.
            Im.AddUserSign(new List<UserSignModel> { new UserSignModel { id = "zhangsan", sign = "值班中" } });
            Assert.Equal("值班中", Im.GetContact(created).MeMember.Single(m => m.UserName == "zhangsan").Sign);
            // StartGroupChat opens the group's window when a group carries the cooperation id and
            // returns false when none does.
            Assert.True(Im.StartGroupChat("coop-c", null));
            OpenFormsHelper.FindOpenForm(typeof(GroupChatView), created).Close();
            Assert.False(Im.StartGroupChat("coop-none", null));

            // The drop reaches the client as OnDropGroupNotify, and the group leaves the server
            // and admin's contacts.
            Im.DropGroup("coop-c");
            WaitFor(() => dropped == created);
            Assert.Empty(GroupsOf("coop-c"));
            Assert.DoesNotContain(Im.GetContacts(), c => c.Ower.Code == created);
        }

        [Fact]
        public void PrivateGroupInvitation_Approve_ThenMovedOut()
        {
            GroupNotifyModel asked = null;
            string movedOut = null;
            Im.OnJoinGroupReqNotify += m => asked = m;
            Im.OnMoveOutGroupNotify += id => movedOut = id;
            using (var zhang = new Peer(_im.Port, "zhangsan"))
            {
                // In a PRIVATE group, adding admin raises a join request on the client instead of
                // making admin a member.
                var groupId = (string)zhang.Send(new JObject { { "cmd", 27 }, { "groupName", "内部群" }, { "groupType", "PRIVATE" } }, 28)["data"]["groupId"];
                zhang.Send(new JObject { { "cmd", 7 }, { "groupId", groupId }, { "userIds", new JArray("admin") } }, 8);
                WaitFor(() => asked != null && asked.groupId == groupId);
                Assert.Single(Members(groupId)); // not in before consent

                // Approving with "yes" completes the join, after which the group appears among the
                // contacts.
                Assert.True(Im.ApprovalJoinGroup(asked, "yes"));
                WaitFor(() => Members(groupId).Count == 2);
                Assert.Contains(Im.GetContacts(), c => c.Ower.Code == groupId);

                // Command 33 (reply 34) removes admin; the client hears it as OnMoveOutGroupNotify
                // and drops the contact.
                zhang.Send(new JObject { { "cmd", 33 }, { "groupId", groupId }, { "userIds", new JArray("admin") } }, 34);
                WaitFor(() => movedOut == groupId);
                Assert.DoesNotContain(Im.GetContacts(), c => c.Ower.Code == groupId);
            }
        }

        [Fact]
        public void InvalidRequests_AreRefusedBeforeSending()
        {
            string error = null;
            IMOperater.OnErrorMessage += m => error = m;
            // A friend chat without "to" is rejected on the client, reported through
            // OnErrorMessage, and Send returns false.
            Assert.False(IMOperater.Send(new ChatModel { from = "admin", chatType = ChatType.FriendChat, content = "x" }));
            Assert.Contains("消息接收方不可为空", error);
            // A member query without groupId fails with RequestParamError, and an unknown user id
            // comes back with error code "100".
            Assert.Equal(ResponseCode.RequestParamError, IMHttpOperater.Execute(new GetGroupUserInfoRequest(), 30).ErrorCode);
            Assert.Equal("100", IMHttpOperater.Execute(new GetIMUserInfoRequest { userID = "nobody" }, 30).ErrorCode);
        }
    }
}
