/*
 * Builds a new provider for each call and loads the key before encrypting. Input longer than the
 * modulus bytes minus 11 (117 bytes for a 1024-bit key) throws CryptographicException.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace TalriLix.Encrypt
{
    /// <summary>
    /// RSA公钥加密：公钥为.NET RSA XML（&lt;RSAKeyValue&gt;...），PKCS#1 v1.5填充，明文UTF-8，密文Base64
    /// </summary>
    public static class RSACoderHelper
    {
        public static string RSAEncrypt(string text, string publicKey)
        {
            using (var rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(publicKey);
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), false));
            }
        }
    }
}
