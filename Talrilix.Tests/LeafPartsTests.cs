/*
 * Exercises small standalone helpers: password zipping, keyed string and file encryption,
 * ID-number parsing, a birthday input that repairs an out-of-range month and day, and a TCP
 * reachability check. Tests that touch disk work inside a fresh folder from NewTempDir, so runs
 * never see each other's files; those folders are not removed afterwards. The tests share no state
 * and can run in any order.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Talrilix.DefControl;
using Talrilix.Utils;
using TalriLix.BaseUtils;
using Xunit;

namespace Talrilix.Tests
{
    public class LeafPartsTests
    {
        /// <summary>
        /// The GUID in "N" format is 32 hex digits with no dashes, which gives every call its own
        /// folder.
        /// </summary>
        private static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "talrilix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void FilesToZip_ZipsAndUnzipsWithPassword()
        {
            string dir = NewTempDir();
            string src = Path.Combine(dir, "src");
            Directory.CreateDirectory(src);
            File.WriteAllText(Path.Combine(src, "log.txt"), "日志内容");
            string zip = Path.Combine(dir, "log.zip");

            Assert.True(FilesToZip.ZipFile(src, zip, "pw1", out string err));
            Assert.Equal("", err);

            // A wrong password must return false and set a non-empty error; badPath is not
            // checked.
            Assert.False(FilesToZip.UnZipFile(zip, Path.Combine(dir, "bad"), "wrong", out string badPath, out err));
            Assert.NotEqual("", err);

            // UnZipFile reports the extracted file through path, which is read back to show that
            // the non-ASCII text survived.
            Assert.True(FilesToZip.UnZipFile(zip, Path.Combine(dir, "out"), "pw1", out string path, out err));
            Assert.Equal("", err);
            Assert.Equal("日志内容", File.ReadAllText(path));
        }

        [Fact]
        public void ContentEncrypt_TextRoundTrip()
        {
            string cipher = ContentEncrypt.Encrypt("问：姓名？答：张三", "key1");
            // The cipher is upper-case hex only, which keeps it usable as a file name in
            // EncryptPath below.
            Assert.Matches("^[0-9A-F]+$", cipher);
            Assert.Equal("问：姓名？答：张三", ContentEncrypt.Decrypt(cipher, "key1"));
            // Another key must not give back the text, but the test does not require Decrypt to
            // throw.
            Assert.NotEqual("问：姓名？答：张三", ContentEncrypt.Decrypt(cipher, "key2"));
            Assert.Equal("", ContentEncrypt.Encrypt("", "key1"));
        }

        [Fact]
        public void ContentEncrypt_FileNameAndContentRoundTrip()
        {
            string dir = NewTempDir();
            // EncryptPath keeps the folder and the extension and replaces only the base name with
            // its cipher, as the next three asserts check.
            string encPath = ContentEncrypt.EncryptPath(Path.Combine(dir, "询问笔录.frx"), "ZNBL");
            Assert.Equal(dir, Path.GetDirectoryName(encPath));
            Assert.Equal(".frx", Path.GetExtension(encPath));
            Assert.Equal("询问笔录", ContentEncrypt.Decrypt(Path.GetFileNameWithoutExtension(encPath), "ZNBL"));

            byte[] data = Encoding.UTF8.GetBytes("<Report/>");
            ContentEncrypt.Bytes2File(ContentEncrypt.EncryptBytes(data, "ZNBL"), encPath);
            Assert.Equal(data, ContentEncrypt.ReadEncryptFile(encPath, "ZNBL"));
            // A missing encrypted file yields an empty array, not an exception.
            Assert.Empty(ContentEncrypt.ReadEncryptFile(Path.Combine(dir, "missing.frx"), "ZNBL"));
        }

        [Fact]
        public void IdCardAnalisis_ReadsBirthSexAndAge()
        {
            // Both the 18-digit and the 15-digit number forms are accepted, and the 15-digit one's
            // two-digit year "90" must come out as 1990.
            Assert.Equal(new DateTime(1990, 3, 7), IdCardAnalisis.GetBirth("110105199003071234"));
            Assert.Equal(new DateTime(1990, 3, 7), IdCardAnalisis.GetBirth("110105900307123"));
            Assert.Equal("男", IdCardAnalisis.GetSex("110105199003071234"));
            Assert.Equal("女", IdCardAnalisis.GetSex("110105900307122"));

            // The out parameter named sex receives the three digits "123" that follow the birth
            // date. An input too short to hold a date gives an empty birthday.
            IdCardAnalisis.AgeAndBirthday("110105199003071234", out string birthday, out string sex);
            Assert.Equal("1990-03-07", birthday);
            Assert.Equal("123", sex);
            IdCardAnalisis.AgeAndBirthday("1234", out birthday, out sex);
            Assert.Equal("", birthday);

            // Age is counted from today. Exactly ten years back gives 10. One day later gives 9,
            // because that birthday has not yet come this year. A future date gives 0.
            DateTime tenYearsAgo = DateTime.Today.AddYears(-10);
            Assert.Equal(10, IdCardAnalisis.AgeCalcutate(tenYearsAgo.ToString("yyyy-MM-dd")));
            Assert.Equal(9, IdCardAnalisis.AgeCalcutate(tenYearsAgo.AddDays(1).ToString("yyyy-MM-dd")));
            Assert.Equal(0, IdCardAnalisis.AgeCalcutate(DateTime.Today.AddYears(1).ToString("yyyy-MM-dd")));
        }

        [Fact]
        public void BirthdayInput_CorrectsMonthAndDay()
        {
            using (var input = new BirthdayInput())
            {
                // Month 13 becomes 03 and day 35 becomes 05, and the value still counts as
                // validated.
                input.Value = "1990-13-05";
                Assert.Equal("1990-03-05", input.Value);
                Assert.True(input.Validated);

                input.Value = "1990-02-35";
                Assert.Equal("1990-02-05", input.Value);
                Assert.Equal(new DateTime(1990, 2, 5), input.DTValue);
            }
        }

        [Fact]
        public void TcpConnectCheck_ListeningAndClosedPort()
        {
            // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint so the
            // URLs below can target it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            try
            {
                // Both the http and the https URL succeed against a bare listener, and the port is
                // taken from the URL.
                Assert.True(new TcpConnectCheck().InternetCheck("http://127.0.0.1:" + port + "/api", 3000));
                Assert.True(new TcpConnectCheck().InternetCheck("https://127.0.0.1:" + port + "/api", 3000));
            }
            finally
            {
                listener.Stop();
            }
            // After Stop nothing listens on the port, so a bare host:port must give false.
            Assert.False(new TcpConnectCheck().InternetCheck("127.0.0.1:" + port, 3000));
        }
    }
}
