/*
 * Encrypts and decrypts strings: both public methods get a configured DES object from CreateDes
 * and push the input through a CryptoStream into a MemoryStream.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace TalriLix.Encrypt
{
    /// <summary>
    /// DES加解密：CBC、PKCS7填充；密钥取UTF-8字节的前8位（不足8位以'0'补齐），IV与密钥相同；
    /// 明文UTF-8，密文Base64
    /// </summary>
    public static class DESCoderHelper
    {
        public static string DESEncrypt(string text, string key)
        {
            using (var des = CreateDes(key))
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    var bytes = Encoding.UTF8.GetBytes(text);
                    cs.Write(bytes, 0, bytes.Length);
                }
                // The CryptoStream is disposed before the buffer is read because disposal writes
                // the final padded block. Output is a multiple of 8 bytes, so 5 bytes of text give
                // 8 bytes (12 Base64 characters) and 8 bytes give 16 (24 characters).
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static string DESDecrypt(string base64, string key)
        {
            using (var des = CreateDes(key))
            using (var ms = new MemoryStream())
            {
                using (var cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    var bytes = Convert.FromBase64String(base64);
                    cs.Write(bytes, 0, bytes.Length);
                }
                // Disposing the decrypting stream checks and removes the PKCS7 padding before the
                // bytes are read.
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        private static DES CreateDes(string key)
        {
            var keyBytes = new byte[8];
            for (var i = 0; i < keyBytes.Length; i++)
            {
                keyBytes[i] = (byte)'0';
            }
            var src = Encoding.UTF8.GetBytes(key);
            // Example: key 'abc' yields bytes a, b, c followed by five '0' bytes. Keys longer than
            // 8 UTF-8 bytes are cut, which can split a multi-byte character.
            Array.Copy(src, keyBytes, Math.Min(src.Length, keyBytes.Length));
            var des = new DESCryptoServiceProvider();
            des.Mode = CipherMode.CBC;
            des.Padding = PaddingMode.PKCS7;
            des.Key = keyBytes;
            des.IV = keyBytes;
            return des;
        }
    }
}
