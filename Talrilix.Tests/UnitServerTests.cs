using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using TalriLix.BaseDAL.InnerApi;
using Xunit;

namespace Talrilix.Tests
{
    /// <summary>The online jobs of the frame against the unit server stand-in (stubs/UnitServer) on a free loopback port.</summary>
    [Collection("DbSqlite")]
    public class UnitServerTests : IDisposable
    {
        private const string Key = UnitServer.Program.DefaultAppKey;
        private const string Secret = UnitServer.Program.DefaultAppSecret;
        private readonly UnitServer.Server _server;
        private readonly string _url;

        public UnitServerTests()
        {
            _server = StartServer(1800);
            _url = "http://127.0.0.1:" + _server.Port + "/rest/api?{0}";
        }

        public void Dispose()
        {
            _server.Stop();
        }

        private static UnitServer.Server StartServer(int sessionSeconds)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            var server = new UnitServer.Server(port, Path.Combine(dir, "seed.json"), Key, Secret, sessionSeconds,
                Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), Path.Combine(dir, "files"));
            server.Start();
            return server;
        }

        private static Dictionary<string, object> LoginParams(string password, string kickOut)
        {
            return new Dictionary<string, object> { { "ApiName", "loginPwd" }, { "loginId", "admin" }, { "password", password }, { "kickOut", kickOut } };
        }

        [Fact]
        public void WrongAppSecret_IsRefusedBySign()
        {
            var client = new InnerApiClient(_url, Key, "not-the-secret", PostUrlStyle.MethodInUrl);
            Assert.Equal("1", client.InitRequest().ErrorCode);
            Assert.Null(client.SessionId);
        }

        [Fact]
        public void EncryptedCompressedLogin_RoundTrips_AndTakeOverKicksTheOldSession()
        {
            var first = new InnerApiClient(_url, Key, Secret, PostUrlStyle.MethodInUrl);
            Assert.False(first.InitRequest().IsError);
            Assert.Equal("8", first.Execute(LoginParams("wrong", "0"), EncryptOption.Both, null, 10).ErrorCode);
            var ok = first.Execute(LoginParams("123456", "0"), EncryptOption.Both, true, null, 10);
            Assert.False(ok.IsError, ok.ErrorFulMsg);
            Assert.Equal("admin", (string)ok.Result["user"]["UserName"]);

            var second = new InnerApiClient(_url, Key, Secret, PostUrlStyle.MethodInUrl);
            second.InitRequest();
            Assert.Equal("103", second.Execute(LoginParams("123456", "0"), EncryptOption.Both, null, 10).ErrorCode);
            Assert.False(second.Execute(LoginParams("123456", "1"), EncryptOption.Both, null, 10).IsError);
            var query = new Dictionary<string, object> { { "ApiName", "queryUserUnionConfig" } };
            Assert.Equal("5", first.Execute(query, EncryptOption.Both, null, 10).ErrorCode);
            Assert.False(second.Execute(query, EncryptOption.Both, null, 10).IsError);
        }
    }
}
