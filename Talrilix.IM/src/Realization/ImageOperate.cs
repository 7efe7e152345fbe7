/*
 * Converts images between files, streams, Image objects and base64 strings, and pulls embedded
 * pictures out of RTF text. ImgToBase64String re-encodes a file as JPEG, while ImageToBase64
 * re-encodes a stream in its own format at a chosen quality through CompressionImage, which finds
 * a codec with GetEncoder. Decoding goes through base64String2Byte and BytesToImage, or through
 * Base64StringToImage, which copies the pixels out. The two methods with try blocks return null on
 * any failure, and the others let exceptions reach the caller. GetImagesFromRtf turns each hex
 * picture block into bytes and scales every decoded image to one size taken from the first picw
 * and pich values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
namespace Talrilix.IM.Realization
{
    public class ImageOperate
    {
        /// <summary>
        /// 图片转base64
        /// </summary>
        /// <param name="Imagefilename"></param>
        /// <returns></returns>
        public static string ImgToBase64String(string Imagefilename)
        {
            try
            {
                // Any format GDI+ can read is accepted, but it is always saved back as JPEG.
                Bitmap bmp = new Bitmap(Imagefilename);
                MemoryStream ms = new MemoryStream();
                bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                byte[] arr = new byte[ms.Length];
                // Save leaves the position at the end, so without this reset Read would copy
                // nothing.
                ms.Position = 0;
                ms.Read(arr, 0, (int)ms.Length);
                ms.Close();
                return Convert.ToBase64String(arr);
            }
            catch (Exception)
            {
                // Covers a missing or unreadable file as well as encoding errors.
                return null;
            }
        }


        /// <summary>
        /// base64转图片
        /// </summary>
        /// <param name="strbase64"></param>
        /// <returns></returns>
        public static Image Base64StringToImage(string strbase64)
        {
            try
            {
                // Null or malformed base64 throws here and is turned into a null result below.
                byte[] arr = Convert.FromBase64String(strbase64);
                MemoryStream ms = new MemoryStream(arr);
                Bitmap bmp;
                using (Bitmap src = new Bitmap(ms))
                {
                    // Copy the pixels so the returned bitmap no longer reads from the stream.
                    bmp = new Bitmap(src);
                }
                ms.Close();
                return bmp;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// base64转为Byte[]
        /// </summary>
        /// <param name="base64Str"></param>
        /// <returns></returns>
        public static Byte[] base64String2Byte(string base64Str)
        {
            // There is no catch, so malformed input throws to the caller.
            return Convert.FromBase64String(base64Str);
        }
        /// <summary>
        /// 图片转化为64位
        /// </summary>
        /// <param name="fileStream">文件流</param>
        /// <param name="quality">压缩质量</param>
        /// <returns>64位</returns>
        public static string ImageToBase64(Stream fileStream, long quality)
        {
            return Convert.ToBase64String(CompressionImage(fileStream, quality));
        }
        /// <summary>
        /// base64转图片
        /// </summary>
        /// <param name="base64str"></param>
        /// <returns></returns>
        public static Image Base64ToImage(string base64str)
        {
            return BytesToImage(base64String2Byte(base64str));
        }
        /// <summary>
        /// byte转图片
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        private static Image BytesToImage(Byte[] buffer)
        {
            MemoryStream ms = new MemoryStream(buffer);
            // The stream is left open because an Image created by FromStream keeps reading from it
            // for its lifetime.
            Image image = System.Drawing.Image.FromStream(ms);
            return image;
        }
        /// <summary>
        /// 压缩图片
        /// </summary>
        /// <param name="fileStream">文件流</param>
        /// <param name="quality">压缩质量</param>
        /// <returns></returns>
        private static Byte[] CompressionImage(Stream fileStream, long quality)
        {
            using (var image = Image.FromStream(fileStream))
            {
                // The copy has RawFormat MemoryBmp, so the codec is chosen from the source image
                // instead.
                using (var b = new Bitmap(image))
                {
                    // The output keeps the input's format, and the quality setting applies to
                    // whatever codec that is.
                    ImageCodecInfo codecInfo = GetEncoder(image.RawFormat);
                    System.Drawing.Imaging.Encoder encoder = System.Drawing.Imaging.Encoder.Quality;
                    EncoderParameters encoderParams = new EncoderParameters(1);
                    EncoderParameter encoderParam = new EncoderParameter(encoder, quality);

                    encoderParams.Param[0] = encoderParam;
                    using (MemoryStream stream = new MemoryStream())
                    {
                        b.Save(stream, codecInfo, encoderParams);
                        encoderParams.Dispose();
                        encoderParam.Dispose();
                        // ToArray returns the whole buffer whatever the stream's current position
                        // is.
                        return stream.ToArray();
                    }
                }
            }
        }
        /// <summary>
        /// 获取指定格式的图片编码器
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        private static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();


            foreach (ImageCodecInfo codec in codecs)
            {
                // The first codec whose FormatID equals the format's Guid is returned, and null if
                // none matches.
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }
        #region 解析richTextBox的图片流
        /// <summary>
        /// 获取指定文本中的图片
        /// </summary>
        /// <param name="rtfText">原始文本</param>
        /// <returns>集合</returns>
        public static List<Image> GetImagesFromRtf(string rtfText)
        {
            List<Image> imgs = new List<Image> { };//设置初始值


            int imgw = 0;
            int imgh = 0;
            // Only the first match counts, so every image in the text gets this width. If nothing
            // matches, TryParse leaves 0. For example, 2600 becomes 100.
            int.TryParse(Regex.Match(rtfText, "(?<=picw)[\\d]+(?=\\\\pich)").Value, out imgw);
            if (imgw != 0)
            {
                imgw = imgw / 26;
            }


            // The height is read from the digits between "pich" and "\picwgoal" and scaled the
            // same way.
            int.TryParse(Regex.Match(rtfText, "(?<=pich)[\\d]+(?=\\\\picwgoal)").Value, out imgh);
            if (imgh != 0)
            {
                imgh = imgh / 26;
            }


            while (true)
            {//循环查找图片并生成


                //找出图片内容
                var contentStart = rtfText.IndexOf("pichgoal");
                if (contentStart == -1)
                {
                    break;
                }
                // This drops everything through the 8 characters of "pichgoal", so the next search
                // begins after this picture.
                rtfText = rtfText.Remove(0, contentStart + 8);
                contentStart = rtfText.IndexOf("\r\n");


                // The text up to the first CRLF must parse as an integer, or the exception leaves
                // the method.
                Convert.ToInt32(rtfText.Substring(0, contentStart));
                rtfText = rtfText.Remove(0, contentStart);
                contentStart = rtfText.IndexOf("}");
                // The hex data runs to the next "}" and has its line breaks stripped.
                var hex = rtfText.Substring(0, contentStart).Replace("\r\n", "");
                rtfText = rtfText.Remove(0, contentStart);


                //处理图片
                int byteLength = hex.Length / 2;//得到总字节数
                byte[] btArray = new byte[byteLength];//设置一个相应大小的byte值


                for (int x = 0; x != byteLength; x++)
                {
                    var valueStr = hex[x * 2].ToString() + hex[x * 2 + 1];
                    // A character that is not a hex digit throws here.
                    btArray[x] = Convert.ToByte(valueStr, 16);//转二进制
                }


                var img = Image.FromStream(new MemoryStream(btArray));
                // If picw or pich was not found, the size is 0 and this constructor throws.
                using (var b = new Bitmap(img, imgw, imgh))
                {
                    // The clone is taken so the added image outlives the disposal of b.
                    img = (Image)b.Clone();
                }


                imgs.Add(img);
            }


            // Text containing no "pichgoal" yields an empty list.
            return imgs;
        }
        #endregion
    }
}
