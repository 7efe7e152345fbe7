/*
 * Provides GZip compression and decompression of byte arrays, plus string wrappers that go through
 * UTF-8 and Base64 so that compressed data can travel as text. CompressString and DecompressString
 * are inverses: a string compressed by one is restored by the other. Failures inside the byte
 * methods are rethrown as a plain Exception that carries only the original message.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.IO.Compression;

namespace Talrilix.Utils
{
    public  class StringHelper
    {
        /// <summary>
        /// GZip压缩
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] Compress(byte[] data)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                // leaveOpen is true so that closing the GZip stream writes its final block without
                // closing ms. ms is then rewound and read whole.
                GZipStream zip = new GZipStream(ms, CompressionMode.Compress, true);
                zip.Write(data, 0, data.Length);
                zip.Close();
                byte[] buffer = new byte[ms.Length];
                ms.Position = 0;
                ms.Read(buffer, 0, buffer.Length);
                ms.Close();
                return buffer;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// GZip解压
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] Decompress(byte[] data)
        {
            try
            {
                MemoryStream ms = new MemoryStream(data);
                GZipStream zip = new GZipStream(ms, CompressionMode.Decompress, true);
                MemoryStream msreader = new MemoryStream();
                byte[] buffer = new byte[0x1000];
                while (true)
                {
                    // Decompressed data is copied in 4096-byte chunks until Read returns zero, so
                    // the output size need not be known in advance.
                    int reader = zip.Read(buffer, 0, buffer.Length);
                    if (reader <= 0)
                    {
                        break;
                    }
                    msreader.Write(buffer, 0, reader);
                }
                zip.Close();
                ms.Close();
                msreader.Position = 0;
                buffer = msreader.ToArray();
                msreader.Close();
                return buffer;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// GZip压缩
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string CompressString(string str)
        {
            // The result is the Base64 text of the GZip bytes, about a third longer than the
            // compressed bytes themselves.
            return Convert.ToBase64String(Compress(Encoding.GetEncoding("UTF-8").GetBytes(str)));
        }


        /// <summary>
        /// GZip解压
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string DecompressString(string str)
        {
            // Invalid Base64 throws FormatException here, outside Decompress's try block, so it
            // reaches the caller without being rewrapped.
            byte[] compressBeforeByte = Convert.FromBase64String(str);
            byte[] compressAfterByte = Decompress(compressBeforeByte);
            str = Encoding.GetEncoding("UTF-8").GetString(compressAfterByte);
            return str;
        }
    }
}
