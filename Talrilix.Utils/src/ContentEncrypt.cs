/*
 * Encrypts and decrypts strings, byte arrays and file names with DES, and reads and writes whole
 * files as byte arrays. Every cipher method derives its 8-byte key from the given secret the same
 * way and uses the same bytes as the IV, so data round-trips between Encrypt and Decrypt, or
 * EncryptBytes and DecryptBytes, only when the same secret is passed. Strings travel as uppercase
 * hex. EncryptPath encrypts just the name part of a path, and ReadEncryptFile chains File2Bytes
 * into DecryptBytes.
 */
using System;
using System.Linq;
using System.Web;
using System.Security.Cryptography;
using System.IO;
using TalriLix.BaseUtils;
using System.Web.Security;

namespace Talrilix.Utils
{
    /// <summary>
    /// 内容加密类
    /// </summary>
    public class ContentEncrypt
    {
        /// <summary>
        /// 对文件名进行加密
        /// </summary>
        /// <param name="strPath">文件路径</param>
        /// <returns></returns>
        public static string EncryptPath(string strPath, string reportSecret)
        {
            // Expects a path whose last segment has an extension: for C:\r\a.pdf, fileName is
            // a.pdf, the extension is pdf and the directory part C:\r\ is kept, so only a is
            // encrypted and the result is C:\r\<hex>.pdf.
            string fileName = strPath.Substring(strPath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            string filePath = strPath.Substring(strPath.LastIndexOf(".") + 1);
            string strNewPath = strPath.Replace(fileName, "");
            // An empty name or secret makes Encrypt return an empty string, leaving just the
            // directory, a dot and the extension.
            string encryptFileName = Encrypt(fileName.Replace("." + filePath, ""), reportSecret);
            return strNewPath + encryptFileName + "." + filePath;
        }
        /// <summary>
        /// 读取文件，对内容进行解密返回
        /// </summary>
        /// <param name="path"></param>
        /// <param name="reportSecret"></param>
        /// <returns></returns>
        public static byte[] ReadEncryptFile(string path, string reportSecret)
        {
            // A missing file reads as an empty array, which DecryptBytes returns as empty without
            // running the decryptor.
            return DecryptBytes(File2Bytes(path), reportSecret);
        }
        /// <summary>
        /// 将文件转化为byte[]
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static byte[] File2Bytes(string path)
        {
            if (!File.Exists(path))
                return new byte[0];
            FileInfo fi = new FileInfo(path);
            // The whole file is read in one call into a buffer sized from its length, so a file
            // too large for an int-sized array fails here.
            byte[] buff = new byte[fi.Length];
            FileStream fs = fi.OpenRead();
            fs.Read(buff, 0, Convert.ToInt32(fs.Length));
            fs.Close();
            return buff;
        }
        /// <summary>
        /// 将byte[]转化为文件并保存到指定地点
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="savepath">保存路径</param>
        public static void Bytes2File(byte[] buff, string savepath)
        {
            // The existing file is deleted first because FileMode.CreateNew below throws if the
            // target already exists.
            if (File.Exists(savepath))
            {
                File.Delete(savepath);
            }
            // The directory is everything before the last slash or backslash; it is created when
            // missing, so save paths into new folders work.
            string fileName = savepath.Substring(savepath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            string strNewPath = savepath.Replace(fileName, "");
            if (!Directory.Exists(strNewPath))
            {
                Directory.CreateDirectory(strNewPath);
            }
            FileStream fs = new FileStream(savepath, FileMode.CreateNew);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(buff, 0, buff.Length);
            bw.Close();
            fs.Close();
        }
        /// <summary>
        /// 字符串加密
        /// </summary>
        /// <param name="strContent">待加密的字符串</param>
        /// <param name="strKey">密钥</param>
        /// <returns></returns>
        public static string Encrypt(string strContent, string strKey)
        {
            try
            {
                // A null or empty secret or content short-circuits to an empty string without
                // touching the cipher.
                if (string.IsNullOrEmpty(strKey) || string.IsNullOrEmpty(strContent))
                {
                    return "";
                }
                string pToEncrypt = strKey;
                string sourceString = strContent; //报告标题
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();

                byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(sourceString);
                // The secret is hashed with MD5 into 32 hex characters, and the first 8, taken as
                // ASCII, form the 8-byte DES key; the IV below is built from the identical bytes.
                des.Key = System.Text.Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(pToEncrypt, "md5").Substring(0, 8));

                des.IV = System.Text.Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(pToEncrypt, "md5").Substring(0, 8));
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);

                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock writes the padded last block; with the default PKCS7 padding, a
                // 5-byte input yields 8 cipher bytes and an 8-byte input yields 16.
                cs.FlushFinalBlock();

                System.Text.StringBuilder ret = new System.Text.StringBuilder();

                foreach (byte b in ms.ToArray())
                {
                    // Each cipher byte becomes two uppercase hex digits, so the text is twice the
                    // cipher length, which Decrypt relies on when it pairs characters.
                    ret.AppendFormat("{0:X2}", b);
                }
                string strResult = ret.ToString();
                ms.Close();
                ms.Dispose();
                cs.Close();
                cs.Dispose();
                return strResult;
            }
            catch (Exception ex)
            {
                // The content is logged with the exception, and the exception is then rethrown, so
                // callers still see the failure.
                Logger.Fatal(ex + strContent);
                throw;
            }
        }

        /// <summary>
        /// 字符串解密
        /// </summary>
        /// <param name="strContent">带解密的字符串</param>
        /// <param name="strKey">密钥</param>
        /// <returns></returns>
        public static string Decrypt(string strContent, string strKey)
        {
            if (string.IsNullOrEmpty(strContent))
            {
                return string.Empty;
            }
            string strResult = string.Empty;
            try
            {
                string pToDecrypt = strKey;
                string sourceString = strContent;
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                // Hex is decoded two characters at a time; an odd trailing character is dropped by
                // the integer division.
                byte[] inputByteArray = new byte[sourceString.Length / 2];

                for (int x = 0; x < sourceString.Length / 2; x++)
                {
                    int i = (Convert.ToInt32(sourceString.Substring(x * 2, 2), 16));
                    inputByteArray[x] = (byte)i;
                }

                des.Key = System.Text.Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(pToDecrypt, "md5").Substring(0, 8));
                des.IV = System.Text.Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(pToDecrypt, "md5").Substring(0, 8));
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write);

                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                strResult = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                ms.Close();
                ms.Dispose();
                cs.Close();
                cs.Dispose();
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex + strContent);
                // Any failure, such as invalid hex or a decryptor error, returns this fixed
                // message instead of throwing, so callers receive it in place of the plain text.
                strResult = "密文与密钥不符，无法解密！";
            }
            return strResult;
        }
        /// <summary>
        /// 对字节数组内容进行解密
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="strKey"></param>
        /// <returns></returns>
        public static byte[] DecryptBytes(byte[] bytes, string strKey)
        {
            // Empty input returns an empty array; unlike Decrypt, decryptor errors are not caught
            // here and reach the caller.
            if (bytes.Length < 1)
            {
                return new byte[0];
            }
            string pToDecrypt = strKey;
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = bytes;

            des.Key = System.Text.Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(pToDecrypt, "md5").Substring(0, 8));
            des.IV = System.Text.Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(pToDecrypt, "md5").Substring(0, 8));
            using (MemoryStream ms = new MemoryStream())
            {
                using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();
                    byte[] result = ms.ToArray();
                    return result;
                }
            }
        }
        /// <summary>
        /// 对字节数组进行加密
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="strKey"></param>
        /// <returns></returns>
        public static byte[] EncryptBytes(byte[] bytes, string strKey)
        {
            // No empty check: an empty input still produces one full 8-byte padding block, which
            // DecryptBytes turns back into an empty array.
            string pToDecrypt = strKey;
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = bytes;

            des.Key = System.Text.Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(pToDecrypt, "md5").Substring(0, 8));
            des.IV = System.Text.Encoding.ASCII.GetBytes(FormsAuthentication.HashPasswordForStoringInConfigFile(pToDecrypt, "md5").Substring(0, 8));
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);

            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();

            byte[] result = ms.ToArray();
            return result;
        }
        /// <summary>
        /// 将byte[]转化为文件并保存到指定地点
        /// </summary>
        /// <param name="buff"></param>
        /// <param name="savepath">保存路径</param>
        /// <param name="oldPath">原路径[用于将原来文件删除]</param>
        public static void Bytes2File(byte[] buff, string savepath, string oldPath)
        {
            if (File.Exists(savepath))
            {
                File.Delete(savepath);
            }
            // The old file is deleted before the new one is written, so it is already gone if the
            // write then fails; when oldPath equals savepath, this second delete finds nothing.
            if (File.Exists(oldPath))
            {
                File.Delete(oldPath);
            }
            string fileName = savepath.Substring(savepath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            string strNewPath = savepath.Replace(fileName, "");
            if (!Directory.Exists(strNewPath))
            {
                Directory.CreateDirectory(strNewPath);
            }
            FileStream fs = new FileStream(savepath, FileMode.CreateNew);
            BinaryWriter bw = new BinaryWriter(fs);
            bw.Write(buff, 0, buff.Length);
            bw.Close();
            fs.Close();
        }
    }
}
