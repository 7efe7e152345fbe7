/*
 * Converts between compact 14-digit timestamp text and display formats, and between objects
 * through Json.NET round trips. FourtToDate is the shared step: StringToDate shortens its output
 * and TryToDateTime parses it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Newtonsoft.Json;

namespace TalriLix.BaseUtils
{
    /// <summary>
    /// 数据转换: 14位时间串(yyyyMMddHHmmss)与显示格式, 数据表与模型
    /// </summary>
    public static class DataConvert
    {
        private const string Fourt = "yyyyMMddHHmmss";

        public static string DateToFourt(DateTime time)
        {
            return time.ToString(Fourt);
        }

        /// <summary>
        /// yyyyMMddHHmmss / yyyyMMdd → yyyy-MM-dd HH:mm:ss / yyyy-MM-dd; 其他格式原样返回
        /// </summary>
        public static string FourtToDate(string value)
        {
            // Null or empty input is returned as is. Text already in display form matches neither
            // pattern and also passes through, so calling this twice is harmless.
            if (string.IsNullOrEmpty(value)) return value;
            DateTime time;
            if (DateTime.TryParseExact(value, Fourt, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                return time.ToString("yyyy-MM-dd HH:mm:ss");
            if (DateTime.TryParseExact(value, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                return time.ToString("yyyy-MM-dd");
            return value;
        }

        /// <summary>
        /// 时间串 → yyyy-MM-dd
        /// </summary>
        public static string StringToDate(string value)
        {
            string text = FourtToDate(value);
            // Anything over 10 characters is cut, including text that was not a date: 'hello
            // world!' becomes 'hello worl'.
            return text != null && text.Length > 10 ? text.Substring(0, 10) : text;
        }

        public static DateTime TryToDateTime(object value)
        {
            DateTime time;
            // After reformatting, the text is parsed with the current culture; null or unparseable
            // values give DateTime.MinValue instead of an exception.
            return value != null && DateTime.TryParse(FourtToDate(value.ToString()), out time) ? time : DateTime.MinValue;
        }

        /// <summary>
        /// 对象间转换(经JSON): DataTable → List&lt;T&gt;, JArray/列表 → DataTable
        /// </summary>
        public static T ConvertObject2Model<T>(object value)
        {
            if (value == null) return default(T);
            // A string is taken as JSON text and parsed directly. Anything else is serialized
            // first, so a DataTable becomes an array of row objects keyed by column name.
            string json = value as string ?? JsonConvert.SerializeObject(value);
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static List<T> ConvertObject2ModelList<T>(DataTable table)
        {
            return table == null ? new List<T>() : ConvertObject2Model<List<T>>(table);
        }

        public static string ConvertObject2JsonText(object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static T ConvertJsonText2ModelObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
