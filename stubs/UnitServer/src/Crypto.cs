// Stand-in for the unit server: the server side of the client's crypto (InnerApiClient sign rule,
// DES session key, RSA key exchange).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Text;

namespace UnitServer
{
    public static class Crypto
    {
        /// <summary>MD5 (upper hex) of secret + key1value1key2value2... (ordinal key order, empty values left out) + secret.</summary>
        public static string Sign(IDictionary<string, string> fields, string secret)
        {
            var sb = new StringBuilder(secret);
            foreach (var pair in new SortedDictionary<string, string>(new Dictionary<string, string>(fields), StringComparer.Ordinal))
            {
                if (pair.Key != "sign" && !string.IsNullOrEmpty(pair.Key) && !string.IsNullOrEmpty(pair.Value))
                {
                    sb.Append(pair.Key).Append(pair.Value);
                }
            }
            sb.Append(secret);
            return Md5(sb.ToString());
        }

        public static string Md5(string text)
        {
            using (var md5 = MD5.Create())
            {
                var sb = new StringBuilder();
                foreach (var b in md5.ComputeHash(Encoding.UTF8.GetBytes(text)))
                {
                    sb.Append(b.ToString("X2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>DES-CBC, PKCS7; key = UTF-8 bytes of the key cut or '0'-padded to 8, IV = key; Base64.</summary>
        public static string DesEncrypt(string text, string key)
        {
            using (var des = CreateDes(key))
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        public static string DesDecrypt(string base64, string key)
        {
            using (var des = CreateDes(key))
            {
                var bytes = Convert.FromBase64String(base64);
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(bytes, 0, bytes.Length));
            }
        }

        private static DES CreateDes(string key)
        {
            var keyBytes = new byte[8];
            var src = Encoding.UTF8.GetBytes(key);
            for (var i = 0; i < 8; i++)
            {
                keyBytes[i] = i < src.Length ? src[i] : (byte)'0';
            }
            var des = new DESCryptoServiceProvider { Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 };
            des.Key = keyBytes;
            des.IV = keyBytes;
            return des;
        }

        /// <summary>gzip of the UTF-8 text, Base64 (what the client's DecompressString reverses).</summary>
        public static string Compress(string text)
        {
            var ms = new MemoryStream();
            using (var gz = new GZipStream(ms, CompressionMode.Compress, true))
            {
                var bytes = Encoding.UTF8.GetBytes(text);
                gz.Write(bytes, 0, bytes.Length);
            }
            return Convert.ToBase64String(ms.ToArray());
        }
    }

    /// <summary>The server's RSA key pair: the public half goes out as .NET RSA XML, PKCS#1 v1.5 decryption.</summary>
    public class RsaKey
    {
        private readonly RSACryptoServiceProvider _rsa = new RSACryptoServiceProvider(1024);

        public string PublicXml => _rsa.ToXmlString(false);

        public string Decrypt(string base64)
        {
            lock (_rsa)
            {
                return Encoding.UTF8.GetString(_rsa.Decrypt(Convert.FromBase64String(base64), false));
            }
        }
    }
}
