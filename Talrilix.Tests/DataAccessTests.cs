/*
 * Exercises the data layer against real resources: the static DbSqlite helper on a temporary
 * SQLite file, the attribute-driven SQL text from SqlBuilderHelper, and InnerApiClient talking to
 * an in-process HTTP listener. Serve binds a loopback HttpListener, answers a fixed number of form
 * POSTs from a callback, and records each parsed form in a shared list that the tests read after
 * the client call returns. Sign recomputes the request signature from a recorded form, so the
 * client's sign field is checked independently. The handshake test keeps the exchanged DES key in
 * a captured variable that the server callback and the assertions share.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Newtonsoft.Json.Linq;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.Model.Bilu.Attribute;
using TalriLix.BaseDAL;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseDAL.InnerApi.Request;
using Xunit;

namespace Talrilix.Tests
{
    /// <summary>
    /// xUnit runs classes in the same collection one after another; DbSqlite is used through static
    /// calls that each test re-points, so these tests must not overlap.
    /// </summary>
    [Collection("DbSqlite")]
    public class DataAccessTests
    {
        [Fact]
        public void DbSqlite_ReadsWritesAndRollsBackFailedTransaction()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
            try
            {
                // Every later DbSqlite call in this test goes to the fresh temporary file.
                DbSqlite.InitDb(file, "");
                DbSqlite.ExecuteNonQuery("create table T_BL_BL(id text primary key, ajid text, bllx text)");
                // Bllx is left null, so the generated insert names only id and ajid.
                DbSqlite.ExecuteNonQuery(SqlBuilderHelper.BuildInsertSqlByModel(new T_BL_BL { Id = "b1", Ajid = "a1" }));

                // Each dictionary key becomes a table name in the DataSet; the "skip" entry with
                // empty SQL produces no table, so "cnt" lands at index 1.
                var ds = DbSqlite.GetDataSet(new Dictionary<string, string> { { "bl", "select * from T_BL_BL" }, { "skip", "" }, { "cnt", "select count(*) c from T_BL_BL" } });
                Assert.Equal(new[] { "bl", "cnt" }, new[] { ds.Tables[0].TableName, ds.Tables[1].TableName });

                var list = DbSqlite.ConvertTable2Model<T_BL_BL>("select * from T_BL_BL");
                Assert.Equal("a1", Assert.Single(list).Ajid);

                // The list runs as one transaction: the second statement fails on a missing table,
                // so the first insert of 'b2' is rolled back as well, as the next two asserts
                // confirm (no b2, still one row).
                Assert.ThrowsAny<Exception>(() => DbSqlite.ExecuteNonQuery(new List<string> { "insert into T_BL_BL(id) values('b2')", "insert into NoTable values(1)" }));
                Assert.False(DbSqlite.ExecuteExist("select id from T_BL_BL where id = 'b2'"));
                Assert.Equal(1L, DbSqlite.ExecuteScalar("select count(*) from T_BL_BL"));
            }
            finally
            {
                // Re-points DbSqlite at an in-memory database before the file is deleted, so later
                // tests in the collection never reach the removed file.
                DbSqlite.InitDb(":memory:", null);
                File.Delete(file);
            }
        }

        [Fact]
        public void SqlBuilderHelper_BuildsSqlFromAttributes()
        {
            var bl = new T_BL_BL { Id = "b'1", Ajid = "a1" };
            // Single quotes inside values are doubled ('b''1'), and only set properties appear:
            // the null Bllx is left out of both the column list and the value list.
            Assert.Equal("Insert into T_BL_BL(id,ajid) Values('b''1','a1')", SqlBuilderHelper.BuildInsertSqlByModel(bl));
            // Update and delete key their Where clause on id, the primary key, and end with a
            // trailing space.
            Assert.Equal("Update T_BL_BL Set id = 'b''1',ajid = 'a1' Where id = 'b''1' ", SqlBuilderHelper.BuildUpdateSqlByModel(bl));
            Assert.Equal("Delete from T_BL_BL Where id = 'b''1' ", SqlBuilderHelper.BuildDeleteSqlByModel(bl));
            // Without an Id there is no key for the Where clause; Assert.Throws requires exactly
            // System.Exception, not a subclass.
            Assert.Throws<Exception>(() => SqlBuilderHelper.BuildDeleteSqlByModel(new T_BL_BL { Ajid = "a1" }));
        }

        /// <summary>Loopback server: answers each form POST with reply(form).</summary>
        private static string Serve(Func<NameValueCollection, string> reply, int count, List<NameValueCollection> seen)
        {
            // Binding to port 0 makes the OS choose a free port; the listener is stopped at once
            // so HttpListener can take that port.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            var port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            var url = "http://127.0.0.1:" + port + "/api/";
            var listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            // The accept loop runs in the background so the caller can send its requests; it
            // serves exactly count requests and then stops the listener.
            Task.Run(() =>
            {
                for (var i = 0; i < count; i++)
                {
                    var ctx = listener.GetContext();
                    string body;
                    using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
                    // The body is parsed as url-encoded form data and recorded before reply
                    // computes the answer.
                    var form = HttpUtility.ParseQueryString(body, Encoding.UTF8);
                    seen.Add(form);
                    var bytes = Encoding.UTF8.GetBytes(reply(form));
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
                listener.Stop();
            });
            return url;
        }

        /// <summary>
        /// Example: form function=echo, app_key=app1 with secret sec1 signs
        /// "sec1app_keyapp1functionechosec1"; keys are sorted ordinally, sign itself and empty
        /// values are skipped, and the MD5 digest comes back as uppercase hex without dashes.
        /// </summary>
        private static string Sign(NameValueCollection form, string secret)
        {
            var sorted = new SortedDictionary<string, string>(StringComparer.Ordinal);
            foreach (string key in form.Keys) if (key != "sign" && !string.IsNullOrEmpty(form[key])) sorted[key] = form[key];
            var sb = new StringBuilder(secret);
            foreach (var pair in sorted) sb.Append(pair.Key).Append(pair.Value);
            sb.Append(secret);
            using (var md5 = MD5.Create())
                return BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString()))).Replace("-", "");
        }

        [Fact]
        public void InnerApiClient_SendsSignedFormAndReadsResult()
        {
            var seen = new List<NameValueCollection>();
            var url = Serve(f => "{\"resultCode\":\"0\",\"resultMsg\":\"ok\",\"results\":{\"echo\":\"yes\"}}", 1, seen);
            var client = new InnerApiClient(url, "app1", "sec1", new ArgsEntity { ClientVersion = "1.2" });
            var logs = new List<ActionLogInfo> { new ActionLogInfo { OperType = "1", OperDesc = "d" } };

            var res = client.Execute(new ConnectCheckRequest(), logs, 5);

            Assert.False(res.IsError, res.ErrorFulMsg);
            Assert.Equal("yes", res.Result["echo"]);
            Assert.Equal("echo", res.LogInfo.ApiName);
            var form = seen[0];
            // Plain mode: encrypt and compress are "0", and a request without parameters sends
            // params as "{}".
            Assert.Equal(new[] { "echo", "0", "app1", "0", "1.2", "{}" }, new[] { form["function"], form["encrypt"], form["app_key"], form["compress"], form["clientVersion"], form["params"] });
            Assert.Matches("^[0-9]{14}$", form["timestamp"]);
            Assert.Equal("d", JArray.Parse(form["opLog"])[0]["OperDesc"].ToString());
            // The client must use the same secret-wrapped, key-sorted MD5 scheme that Sign
            // reproduces.
            Assert.Equal(Sign(form, "sec1"), form["sign"]);
        }

        [Fact]
        public void InnerApiClient_HandshakeThenEncryptedCall()
        {
            using (var rsa = new RSACryptoServiceProvider(1024))
            {
                string secret = null;
                // The exchanged key's UTF-8 bytes serve as both DES key and IV, so the key string
                // must be 8 bytes long.
                Func<string, DES> des = key => new DESCryptoServiceProvider { Key = Encoding.UTF8.GetBytes(key), IV = Encoding.UTF8.GetBytes(key) };
                var seen = new List<NameValueCollection>();
                var url = Serve(f =>
                {
                    switch (f["function"])
                    {
                        case "loadRSAPublicKey":
                            return new JObject { ["resultCode"] = "0", ["results"] = new JObject { ["rsaPublicKey"] = rsa.ToXmlString(false) } }.ToString();
                        case "exchangeKey":
                            // randomKey arrives as Base64 ciphertext under the public key from the
                            // first call, with PKCS#1 v1.5 padding (false disables OAEP);
                            // decrypting it recovers the key the client picked.
                            secret = Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String((string)JObject.Parse(f["params"])["randomKey"]), false));
                            return "{\"resultCode\":\"0\",\"results\":{\"sid\":\"S1\"}}";
                        default:
                            // For the third call, params are Base64 DES ciphertext; the reply
                            // envelope is DES-encrypted and Base64-encoded the same way, so "got"
                            // echoes the decrypted params.
                            var plain = des(secret).CreateDecryptor().TransformFinalBlock(Convert.FromBase64String(f["params"]), 0, Convert.FromBase64String(f["params"]).Length);
                            var reply = Encoding.UTF8.GetBytes(new JObject { ["resultCode"] = "0", ["results"] = new JObject { ["got"] = Encoding.UTF8.GetString(plain) } }.ToString());
                            return Convert.ToBase64String(des(secret).CreateEncryptor().TransformFinalBlock(reply, 0, reply.Length));
                    }
                }, 3, seen);
                var client = new InnerApiClient(url, "app1", "sec1");

                // InitRequest performs the first two exchanges, fetching the RSA key and sending
                // the random key, which sets SessionId and DESSecret.
                Assert.False(client.InitRequest().IsError);
                var res = client.Execute(new ConnectCheckRequest(), EncryptOption.EncAndSign, 5);

                Assert.Equal("S1", client.SessionId);
                Assert.Equal(secret, client.DESSecret);
                Assert.False(res.IsError, res.ErrorFulMsg);
                Assert.Equal("{}", res.Result["got"]);
                // seen[2] is the encrypted call: it carries the sid from the key exchange, and "3"
                // is the encrypt value EncAndSign puts on the wire.
                Assert.Equal(new[] { "S1", "3" }, new[] { seen[2]["sid"], seen[2]["encrypt"] });
            }
        }

        [Fact]
        public void InnerApiClient_UnreachableServerGivesNetworkError()
        {
            // Same free-port trick as in Serve, but nothing listens afterwards, so the connection
            // fails and Execute reports WebError in the response instead of throwing.
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            var port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            var res = new InnerApiClient("http://127.0.0.1:" + port + "/", "app1", "sec1").Execute(new ConnectCheckRequest(), 5);
            Assert.Equal(ResponseCode.WebError, res.ErrorCode);
        }
    }
}
