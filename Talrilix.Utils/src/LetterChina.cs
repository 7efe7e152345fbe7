using System.Text;

namespace Talrilix.Utils
{
    /// <summary>
    /// 汉字拼音首字母
    /// </summary>
    public class LetterChina
    {
        /// <summary>
        /// GB2312一级汉字按拼音排序，各首字母区段的起始区位码（最后一项为一级汉字结束码的下一位）
        /// </summary>
        private static readonly int[] _areaCodes =
        {
            45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 49062, 49324, 49896,
            50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52980, 53689, 54481, 55290
        };

        /// <summary>
        /// 与区段对应的首字母
        /// </summary>
        private const string _letters = "ABCDEFGHJKLMNOPQRSTWXYZ";

        /// <summary>
        /// 取字符串中汉字的拼音首字母（大写），其他字符原样保留
        /// </summary>
        /// <param name="str">中文字符串</param>
        /// <returns></returns>
        public string mkPinyinString(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            // On .NET Core and later this name resolves only after
            // CodePagesEncodingProvider.Instance is registered; otherwise GetEncoding throws.
            Encoding gb2312 = Encoding.GetEncoding("gb2312");
            StringBuilder result = new StringBuilder();
            foreach (char c in str)
            {
                result.Append(GetFirstLetter(gb2312, c));
            }
            return result.ToString();
        }

        /// <summary>
        /// 取单个汉字的拼音首字母，非一级汉字原样返回
        /// </summary>
        private static char GetFirstLetter(Encoding gb2312, char c)
        {
            // A GB2312 Chinese character encodes to two bytes. ASCII takes one byte, and a
            // character GB2312 lacks becomes a one-byte replacement, so both are returned
            // unchanged.
            byte[] bytes = gb2312.GetBytes(c.ToString());
            if (bytes.Length != 2)
            {
                return c;
            }

            // High byte times 256 plus low byte: bytes B0 A1 give 176 * 256 + 161 = 45217, the
            // first start code, so 'A'.
            int code = bytes[0] * 256 + bytes[1];
            // _areaCodes has one more entry than the 23 letters, so i + 1 stays in range.
            for (int i = 0; i < _letters.Length; i++)
            {
                if (code >= _areaCodes[i] && code < _areaCodes[i + 1])
                {
                    return _letters[i];
                }
            }
            return c;
        }
    }
}
