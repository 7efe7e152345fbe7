/*
 * Reads enum members through reflection to map between member names, their Description attribute
 * texts and their values. The two listing methods produce the same name-to-description pairs, one
 * as a dictionary and one as a list for binding, and use the name when a member has no
 * Description. GetEnumByDescription goes the other way, from text to member, and GetEnumValue goes
 * from name to integer value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TalriLix.BaseUtils;


namespace Talrilix.Utils
{
    /// <summary>
    /// 枚举帮助类
    /// </summary>
    public class EnumHelper
    {
        /// <summary>
        /// 获取枚举的所有值、描述
        /// </summary>
        /// <typeparam name="T">枚举类型</typeparam>
        /// <returns></returns>
        public static Dictionary<string, string> GetEnumDescription<T>()
        {
            Dictionary<string, string> dicEnumDescription = new Dictionary<string, string>();
            Type type = typeof(T);
            FieldInfo[] fieldInfos = type.GetFields();
            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                // GetFields also returns the enum's hidden value__ instance field, whose type is
                // the underlying integer type rather than the enum, so this check keeps only the
                // members.
                if (fieldInfo.FieldType.IsEnum)
                {
                    var getAttributes = fieldInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                    string description = getAttributes.Length == 0 ? fieldInfo.Name : ((System.ComponentModel.DescriptionAttribute)getAttributes[0]).Description;
                    dicEnumDescription.Add(fieldInfo.Name, description);
                }
            }
            return dicEnumDescription;
        }

        /// <summary>
        /// 获得绑定用的枚举序列
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static List<KeyValuePair<string, string>> GetEnumDescriptionList<T>()
        {
            List<KeyValuePair<string, string>> enumList = new List<KeyValuePair<string, string>>();
            Type type = typeof(T);
            FieldInfo[] fieldInfos = type.GetFields();
            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                if (fieldInfo.FieldType.IsEnum)
                {
                    var getAttributes = fieldInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                    string description = getAttributes.Length == 0 ? fieldInfo.Name : ((System.ComponentModel.DescriptionAttribute)getAttributes[0]).Description;
                    enumList.Add(new KeyValuePair<string, string>(fieldInfo.Name, description));
                }
            }
            return enumList;
        }

        /// <summary>
        /// 通过描述名称来获得枚举项
        /// </summary>
        /// <typeparam name="T">枚举类型</typeparam>
        /// <param name="description">描述</param>
        /// <returns></returns>
        public static T GetEnumByDescription<T>(string description)
        {
            Type type = typeof(T);
            FieldInfo[] fieldInfos = type.GetFields();
            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                var getAttributes = fieldInfo.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
                // Only the first Description attribute is compared; the match is exact and
                // case-sensitive, and the first matching member wins; value__ has no Description,
                // so it is skipped without a type check.
                if (getAttributes.Length > 0 && (getAttributes[0] as System.ComponentModel.DescriptionAttribute).Description == description)
                {
                    return (T)fieldInfo.GetValue(null);
                }
            }
            Logger.Error(string.Format("{0} 未能找到对应的枚举.", description));
            // When nothing matches, the result is default(T), which for an enum is the zero value
            // whether or not a member defines it.
            return default(T);
        }

        /// <summary>
        /// 根据枚举类型获取对应的枚举值
        /// </summary>
        /// <param name="enumType">枚举类型</param>
        /// <param name="enumName">枚举名字</param>
        /// <returns>对应的枚举值</returns>
        public static int GetEnumValue(Type enumType, string enumName)
        {
            try
            {
                if (!enumType.IsEnum)
                {
                    throw new ArgumentException("enumType必须是枚举类型");
                }
                System.Collections.Hashtable hashtable = new System.Collections.Hashtable();
                foreach (string name in Enum.GetNames(enumType))
                {
                    // The unboxing cast works only for enums whose underlying type is int; for
                    // example, for { A = 1, B = 5 } the table maps A to 1 and B to 5, so the name
                    // B returns 5.
                    hashtable.Add(name, (int)Enum.Parse(enumType, name));
                }
                // Lookup is case-sensitive; an unknown name yields null from the Hashtable and the
                // cast to int throws, just as a non-enum type throws through the ArgumentException
                // above.
                return (int)hashtable[enumName];
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
    }
}
