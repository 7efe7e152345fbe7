/*
 * Extracts sex, birth date and age from a Chinese resident ID string in its 18-character or
 * 15-character layout, using fixed character positions. It also computes an age from a
 * "yyyy-MM-dd" birthday string. Apart from `AgeAndBirthday`, each method treats any length other
 * than 18 as the 15-character layout. A short string makes `Substring` throw, and non-digit
 * characters make `int.Parse` throw, since nothing catches here.
 */
using System;

namespace TalriLix.BaseUtils
{
    public class IdCardAnalisis
    {
        /// <summary>
        /// 根据身份证号识别性别
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static string GetSex(string id)
        {
            var sex = "";
            // For 18 characters, the digit at index 16 decides the result: odd gives "男" and even
            // gives "女", so 7 gives "男".
            if (id.Length == 18)
            {
                id = id.Substring(16, 1);//取倒数第二位
                sex = int.Parse(id) % 2 == 0 ? "女" : "男";
            }
            else
            {
                // For 15 characters, index 14 is the last digit.
                id = id.Substring(14, 1);//取倒数第一位
                sex = int.Parse(id) % 2 == 0 ? "女" : "男";
            }
            return sex;
        }

        /// <summary>
        /// 从15或者18为的身份证里面获取出生日期
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static DateTime GetBirth(string id)
        {
            if (id.Length == 18)
            {
                var year = id.Substring(6, 4);//取出年 身份证取得年
                var month = id.Substring(10, 2);//提取月分
                var day = id.Substring(12, 2);
                // `DateTime.Parse` uses the current culture; an impossible date such as month 13
                // throws `FormatException`.
                return DateTime.Parse(year + "-" + month + "-" + day);
            }
            else
            {
                // The 15-character layout has a two-digit year that is always put in the 1900s, so
                // "85" becomes 1985.
                var year = id.Substring(6, 2);//取出年 身份证取得年
                year = "19" + year;
                var month = id.Substring(8, 2);//提取月分
                var day = id.Substring(10, 2);
                return DateTime.Parse(year + "-" + month + "-" + day);
            }
        }
        /// <summary>
        /// 根据身份证计算年龄
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int GetAge(string id)
        {
            if (id.Length == 18)
            {
                var year = id.Substring(6, 4);//取出年 身份证取得年
               // Only years are subtracted, so someone whose birthday has not yet come this year
               // is counted one year older.
               return DateTime.Now.Year - int.Parse(year);
            }
            else
            {
                var year = id.Substring(6, 2);//取出年 身份证取得年
                  year = "19" + year;
                 return    DateTime.Now.Year - int.Parse(year);
            }
        }

        public static int AgeCalcutate(string birthday)
        {
            var age = 0;
            // Any string not exactly 10 characters long leaves the age at 0, and positions 0-3,
            // 5-6 and 8-9 are read as year, month and day.
            if (birthday.Length == 10)
            {
                int year1 = DateTime.Now.Year;
                int month1 = DateTime.Now.Month;
                int day1 = DateTime.Now.Day;


                int year = int.Parse(birthday.Substring(0, 4));//取出年
                int month = int.Parse(birthday.Substring(5, 2));//提取月分
                int day = int.Parse(birthday.Substring(8, 2));//提取日
                if (month1 > month)//已过生日月份，就直接相减
                { age = year1 - year; }
                else if (month1 < month)//还未到生日月份
                { age = year1 - year - 1; }
                else if (month == month1)
                {//月份相等
                    // A birthday falling on today counts as reached; for example, a birthday of
                    // 6/20 checked on 6/19 subtracts one more year.
                    if (day1 >= day)
                    {
                        age = year1 - year;

                    }
                    else if (day1 < day)
                    {

                        age = year1 - year - 1;
                    }


                }
                
            }
            // A birthday in the future gives a negative difference, which is clamped to 0.
            if(age<0)
            {
                age = 0;
            }
            return age;

        }

        /// <summary>
        /// 根据身份证号码得到出生日期和性别
        /// </summary>
        /// <param name="identityid"></param>
        /// <param name="birthday"></param>
        /// <param name="sex"></param>
        public static void AgeAndBirthday(string identityid, out string birthday, out string sex)
        {
            if (identityid.Length == 18)
            {
                var year = identityid.Substring(6, 4);//取出年 身份证取得年
                var month = identityid.Substring(10, 2);//提取月分
                var day = identityid.Substring(12, 2);
                birthday = year + "-" + month + "-" + day;
                // `sex` receives the raw three-digit sequence code, not "男" or "女", and callers
                // must derive the sex from its last digit.
                sex = identityid.Substring(14, 3);
            }
            else if (identityid.Length == 15)
            {
                var year = identityid.Substring(6, 2);//取出年 身份证取得年
                year = "19" + year;
                var month = identityid.Substring(8, 2);//提取月分
                var day = identityid.Substring(10, 2);
                birthday = year + "-" + month + "-" + day;
                // In the 15-character form the sequence code sits at index 12; any other length
                // yields two empty strings instead of throwing.
                sex = identityid.Substring(12, 3);
            }
            else
            {
                birthday = "";
                sex = "";
            }
        }


    }
}
