// Stand-in for the unit server: what it holds for cooperative bilu (笔录协同): the cooperations, their
// notices, shared files and invitations, kept in memory as JSON objects (shared files also on disk
// under the data folder).
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace UnitServer
{
    public partial class Store
    {
        /// <summary>saveOrUpdateBlxt: {id, cooperateName, caseId, caseName, caseNumber, director {id, xm}, participants [{id, xm}], creator {id, xm}, createTime, updateTime}.</summary>
        public readonly List<JObject> Cooperations = new List<JObject>();
        /// <summary>publishXtNotice: {id, xtId, content, createTime, createBy} in the order sent.</summary>
        public readonly List<JObject> CooperateNotices = new List<JObject>();
        /// <summary>saveXtShareFile: {id, xtId, fileName, uploader, createBy, createTime, path}.</summary>
        public readonly List<JObject> CooperateFiles = new List<JObject>();
        /// <summary>One per participant of a cooperation: {xtId, id (user id), xm, state}.</summary>
        public readonly List<JObject> CooperateInvitations = new List<JObject>();
    }
}
