/*
 * Fills a DataTable with placeholder test values, driven by the field settings read from
 * T_WS_AdpterWordField. PerfectTable picks the settings whose table and field name match the
 * table. GetTestDataFieldValue turns each setting's MaxLength and a rate into a length, and its
 * FieldType code into a choice of generator. Text comes from a fixed pool of characters, digits
 * come from a fixed pool of digits, and every date code yields one constant string. Random sources
 * are seeded from cryptographic bytes or with the default seed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using TalriLix.BaseUtils;
using Talrilix.Model.Wenshu;

namespace Talrilix.Report.DataAdapter4BusinessConfig
{
    /// <summary>
    /// 测试数据处理程序
    /// </summary>
  public  class TestDataAutoCompute
    {
       
        /// <summary>
        /// GetRadomString reads only indices 0 to 149, so this pool must keep at least 150
        /// characters.
        /// </summary>
        private const string RadomWord = "连峰去天不盈尺枯松倒挂倚绝壁飞湍瀑流争喧豗砯崖转石万壑雷其险也如此嗟尔远道之人胡为乎来哉剑阁峥嵘而崔嵬盈尺枯松倒挂倚绝壁飞湍瀑流争喧豗砯崖转石万壑雷其险也如此嗟尔远道之人胡为乎来哉剑阁峥嵘而崔嵬一夫当关万夫莫开所守或匪亲化为狼与豺朝避猛虎夕避长蛇磨牙吮血杀人如麻锦城虽云乐不如早还家蜀道之难难于上青天侧身西望长咨嗟盈尺枯松倒挂倚绝壁飞湍瀑流争喧豗砯崖转石万壑雷其险也如此嗟尔远道之人胡为乎来哉剑阁峥嵘而崔嵬连峰去天不盈尺枯松倒挂倚绝壁飞湍瀑流争喧豗砯崖转石万壑雷其险也如此嗟尔远道之人胡为乎来哉剑阁峥嵘而崔嵬盈尺枯松倒挂倚绝壁飞湍瀑流争喧豗砯崖转石万壑雷其险也如此嗟尔远道之人胡为乎来哉剑阁峥嵘而崔嵬";
        /// <summary>
        /// GetRadomNumber reads only indices 0 to 99, so this pool must keep at least 100
        /// characters.
        /// </summary>
        private const string RadomNum = "201909202198309081983090812345678908123456789081234567883090819830908123456789081234568309081983090830908198309081234567881234567878908123456789";
        /// <summary>
        /// 测试数据自动填充
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="config"></param>
        /// <param name="rate">
        /// 字符使用的比例 -1 表示 取随机值
        /// </param>
        /// <returns></returns>
        public  static DataTable PerfectTable(DataTable dt, List<WenshuAdapterFiledConfig> config, int rate)
        {
            // A null or empty config returns a new empty table instead of dt, so the caller's
            // table is left untouched.
            if (config == null || config.Count < 1)
            {
                return new DataTable();
            }
            foreach (var item in config)
            {
                string tableNameStr = item.ReportTableName;
                string fieldNameStr = item.ReportFieldName;

                // A setting applies only when its ReportTableName equals dt.TableName and the
                // column exists; other settings are ignored without error.
                if (dt.TableName == tableNameStr && dt.Columns.Contains(fieldNameStr))
                {
                    // Only the first row is filled, and when dt has no rows an empty row is added
                    // first. When several settings target the same column, each overwrites the
                    // previous one and the last wins.
                    if (dt.Rows.Count > 0)
                    {
                        dt.Rows[0][fieldNameStr] = GetTestDataFieldValue(item, rate);
                    }
                    else
                    {
                        dt.Rows.Add();
                        dt.Rows[0][fieldNameStr] = GetTestDataFieldValue(item, rate); 
                    }
                    
                }
                
            }
            // Returns the same instance that was passed in, now modified.
            return dt;
        }

        private static string GetTestDataFieldValue(WenshuAdapterFiledConfig config,int rate)
        {
            if (config == null)
            {
                return "";
            }
            int length = 0;
            length = 0;
            // rate is on a tenths scale: length is MaxLength times rate divided by ten, rounded
            // down. For example, MaxLength 20 and rate 5 give 10, and rate 10 gives the full 20. A
            // rate of 0, or any negative value other than -1, leaves length at 0, and every
            // generator then returns an empty string.
            if (rate > 0)
            {
                length = Convert.ToInt32(Math.Floor(config.MaxLength * rate * 0.1));
            }

            else if (rate == -1)
            {
                // With -1 the length is random between 1 and MaxLength minus 1, because
                // Random.Next excludes its upper bound. A MaxLength of 0 or 1 leaves the upper
                // bound at 1, and Next then returns 1.
                var ran = new Random(GetRandomSeed());
                length = config.MaxLength;
                if (length == 0)
                {
                    length = 1;
                }
                length = ran.Next(1, length);
            }
            // FieldType holds the codes from AdapterPubMethod.GetDataFieldType; any unknown or
            // null code yields an empty string.
            string type = config.FieldType;
            switch (type)
            {
                case "A1":
                    return GetRadomString(length);
                case "A2":
                    return GetRadomNumber(length);
                case "A4":
                case "A3":
                case "A5":
                case "A6":
                case "A7":
                case "A8":
                case "A9":
                case "A10":
                case "A11":
                case "A12":
                    return GetStrDate(length);
                default:
                    return "";
            }
        }


        /// <summary>
        /// 生成指定长度的字符串
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string GetRadomString(int length)
        {
            try
            {
                // A zero length returns early. A negative length would make PadRight throw, and
                // the exception is logged and rethrown.
                if (length == 0)
                {
                    return "";
                }
                var r = new System.Random(GetRandomSeed());
                // One character is drawn once and repeated, so length 3 gives the same character
                // three times rather than three different characters.
                return "".PadRight(length, (RadomWord[r.Next(0, 150)]));
            }
            catch (Exception e)
            {
                Logger.Error(e);
                throw;
            }
        }

        /// <summary>
        /// 获取随机种子
        /// </summary>
        /// <returns></returns>
        public static int GetRandomSeed()
        {
            // Four bytes from the cryptographic generator become an Int32 that may be negative;
            // Random accepts any int as a seed.
            byte[] bytes = new byte[4];
            RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
            rng.GetBytes(bytes);
            return BitConverter.ToInt32(bytes, 0);
        }

        /// <summary>
        /// 生成指定长度的字符串
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string GetRadomNumber(int length)
        {
            try
            {
                if (length == 0)
                {
                    return "";
                }
                var sb = new StringBuilder();
                // Unlike GetRadomString, this Random uses the default seed rather than
                // GetRandomSeed, and it draws a new index from 0 to 99 for each position.
                var r = new System.Random();
                for (var i = 0; i < length; i++)
                {
                    //随机产生一个索引值
                    sb.Append(RadomNum[r.Next(0, 100)]);
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                Logger.Error(e);
                throw;
            }
        }

        /// <summary>
        /// Any nonzero length, even a negative one, gives the same fixed 14-digit string whatever
        /// the date code is; the length only decides between that string and an empty one.
        /// </summary>
        public static  string GetStrDate(int length)
        {
            if (length == 0)
            {
                return "";
            }
            return "20190808000000";
           
        }
    }
}
