/*
 * Provides three static helpers: an MD5 hex digest, a password-based DES encryption of the user
 * name and a Base64-to-text decode. Each works on UTF-8 bytes and keeps no state between calls.
 * Each call creates and disposes its own hash and cipher objects.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace TalriLix.BaseBLL
{
    /// <summary>
    /// 密码摘要与编码（本地登录校验、版本文件读取）
    /// </summary>
    public static class Encrypt
    {
        /// <summary>
        /// UTF-8 文本的 MD5 摘要，32 位十六进制；upper 为 true 时大写
        /// </summary>
        public static string MD5(string text, bool upper)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                // Null text hashes as the empty string; the 16-byte digest becomes 32 hex
                // characters, two per byte, so byte 0x0A gives "0a", or "0A" when upper is true.
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""));
                var sb = new StringBuilder();
                foreach (var b in hash)
                {
                    sb.Append(b.ToString(upper ? "X2" : "x2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// PBE 口令加密（PBEWithMD5AndDES）：以密码为口令、用户名的 MD5 前 8 字节为盐、迭代 1000 次
        /// 导出 DES 密钥与向量，加密用户名，结果为 Base64
        /// </summary>
        public static string PBEEncrypt(string userName, string pwd)
        {
            byte[] salt = new byte[8];
            using (var md5 = System.Security.Cryptography.MD5.Create())
            {
                // The salt is the first 8 of the 16 MD5 bytes of the user name; the password bytes
                // followed by that salt seed the hashing below.
                Array.Copy(md5.ComputeHash(Encoding.UTF8.GetBytes(userName ?? "")), salt, 8);
                byte[] secret = Encoding.UTF8.GetBytes(pwd ?? "");
                byte[] derived = new byte[secret.Length + 8];
                Array.Copy(secret, derived, secret.Length);
                Array.Copy(salt, 0, derived, secret.Length, 8);
                // The first round hashes password plus salt, and each later round rehashes the
                // previous digest, so after 1000 rounds derived is 16 bytes.
                for (int i = 0; i < 1000; i++)
                {
                    derived = md5.ComputeHash(derived);
                }
                byte[] key = new byte[8];
                byte[] iv = new byte[8];
                // Bytes 0 to 7 become the DES key and bytes 8 to 15 the IV, using all 16 digest
                // bytes.
                Array.Copy(derived, 0, key, 0, 8);
                Array.Copy(derived, 8, iv, 0, 8);
                using (var des = new DESCryptoServiceProvider { Mode = CipherMode.CBC, Padding = PaddingMode.PKCS7 })
                using (var encryptor = des.CreateEncryptor(key, iv))
                {
                    byte[] plain = Encoding.UTF8.GetBytes(userName ?? "");
                    return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
                }
            }
        }

        /// <summary>
        /// Base64 解码为 UTF-8 文本
        /// </summary>
        public static string Base64Decode(string text)
        {
            // Surrounding whitespace is trimmed first; null text throws on Trim, and text that is
            // not Base64 throws FormatException.
            return Encoding.UTF8.GetString(Convert.FromBase64String(text.Trim()));
        }
    }
}
