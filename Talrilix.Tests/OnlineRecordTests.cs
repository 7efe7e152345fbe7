using System;
using Talrilix.Braderio.Bilu.Bll.BaseModule;
using Talrilix.braderio.Model.Bilu.Entity;
using Talrilix.braderio.Model.Common.Core;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.LoginModule;
using Xunit;

namespace Talrilix.Tests
{
    /// <summary>Part 008's record calls online: the seeded user logged in to the unit server stand-in on a free loopback port.</summary>
    [Collection("DbSqlite")]
    public class OnlineRecordTests : IDisposable
    {
        private readonly UnitServer.Server _server = UnitServerTests.StartServer(1800);
        private readonly bool _localNet = GlobalParam.IsLocalNet;

        public OnlineRecordTests()
        {
            UnitServerTests.UseClient(_server);
            Assert.False(new SystemLoginBsn().UserLogionNet("admin", "123456").IsError);
        }

        public void Dispose()
        {
            _server.Stop();
            GlobalParam.IsLocalNet = _localNet;
        }

        [Fact]
        public void Cases_SaveDuplicateNumberDeleteRestore()
        {
            var bsn = new AJManageBsn();
            Assert.True(bsn.AddAJinfo(new T_Core_AJ { Id = "a1", Ajbh = "AJ001", Ajmc = "盗窃案", Afsj = "20260101080000", Scbz = "0" }));
            var a2 = new T_Core_AJ { Id = "a2", Ajbh = "AJ002", Ajmc = "诈骗案", Afsj = "20260102080000", Scbz = "0" };
            Assert.True(bsn.AddAJinfo(a2));
            a2.Ajbh = "AJ001";
            Assert.Equal("103", bsn.UpdateAJinfo(a2));
            Assert.True(bsn.CheckIfAlreadyAjbh("AJ001", "a2"));

            Assert.True(bsn.DelAJinfo("a1"));
            Assert.Equal("0", bsn.UpdateAJinfo(a2));
            Assert.Equal("103", bsn.RestoreAJinfo("a1"));
            a2.Ajbh = "AJ002";
            Assert.Equal("0", bsn.UpdateAJinfo(a2));
            Assert.Equal("0", bsn.RestoreAJinfo("a1"));

            var page = bsn.GetAllAjInfo(2, 1, out var total, new T_AJ_Search { Scbz = "0" });
            Assert.Equal(2, total);
            Assert.Equal("AJ001", page.Rows[0]["Ajbh"]);
            Assert.Equal("盗窃案", bsn.GetAjInfo("a1").Ajmc);
        }
    }
}
