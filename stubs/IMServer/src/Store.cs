// Stand-in for the IM server: what it keeps in memory (users from the seed file, the groups and
// audits it is sent, every chat message), and the JSON shapes the client reads them in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace IMServer
{
    public class User
    {
        public string Id;
        public string Password;
        public string Nick;
        public string Sign;

        /// <summary>IMUserModel / GroupUserModel ({"id","nick","avatar","sign"}).</summary>
        public JObject ToJson()
        {
            return new JObject { { "id", Id }, { "nick", Nick }, { "avatar", "" }, { "sign", Sign ?? "" } };
        }
    }

    public class Group
    {
        public string Id;
        public string Name;
        public string GroupType;
        public string LevelType;
        public JToken Extras;
        /// <summary>Member id → type: "0" the owner (who created it), "1" a member.</summary>
        public readonly Dictionary<string, string> Members = new Dictionary<string, string>();

        /// <summary>IMGroupModel ({"groupId","groupName","groupType","levelType"}).</summary>
        public JObject ToJson()
        {
            return new JObject { { "groupId", Id }, { "groupName", Name }, { "groupType", GroupType }, { "levelType", LevelType }, { "online", 0 } };
        }
    }

    /// <summary>A join that waits for the invited user's consent (groups of type PRIVATE).</summary>
    public class Audit
    {
        public string Id;
        public string GroupId;
        public string UserId;
    }

    /// <summary>A chat message and the users it has not reached yet (they get it when they log in).</summary>
    public class Message
    {
        public JObject Chat;
        public readonly HashSet<string> Pending = new HashSet<string>();
    }

    public class Store
    {
        public readonly Dictionary<string, User> Users = new Dictionary<string, User>();
        public readonly Dictionary<string, Group> Groups = new Dictionary<string, Group>();
        public readonly Dictionary<string, Audit> Audits = new Dictionary<string, Audit>();
        public readonly List<Message> Messages = new List<Message>();
        /// <summary>HTTP token (getToken) → user id.</summary>
        public readonly Dictionary<string, string> Tokens = new Dictionary<string, string>();

        public static Store Load(string seedFile)
        {
            var store = new Store();
            foreach (var user in JObject.Parse(File.ReadAllText(seedFile))["users"])
            {
                store.Users[(string)user["id"]] = new User { Id = (string)user["id"], Password = (string)user["password"], Nick = (string)user["nick"], Sign = (string)user["sign"] };
            }
            return store;
        }

        public string NewId(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        public IEnumerable<Group> GroupsOf(string userId)
        {
            return Groups.Values.Where(g => g.Members.ContainsKey(userId));
        }
    }
}
