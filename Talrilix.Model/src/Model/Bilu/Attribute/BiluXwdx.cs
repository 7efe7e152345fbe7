/*
 * Lets code attach a name and a code to BiluXwdxEnum members through BiluXwdxAttribute, and read
 * the name back with an extension method. Only XwdxName is read here.
 */
using Talrilix.Model.Bilu.Enum;
using System;
using System.Reflection;

namespace Talrilix.Model.Bilu.Attribute
{
    /// <summary>
    /// 笔录讯问对象
    /// </summary>
    public class BiluXwdxAttribute : System.Attribute
    {
        /// <summary>
        /// 讯问对象 名称
        /// </summary>
        public string XwdxName { get; set; }

        /// <summary>
        /// 讯问对象 编码
        /// </summary>
        public string XwdxCode { get; set; }
    }

    public static class BiluXwdxExtension
    {

        /// <summary>
        /// 获取讯问对象 名称
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string GetXwdxName(this BiluXwdxEnum val)
        {
            FieldInfo info = val.GetType().GetField(val.ToString());
            // A value with no named member, such as an integer cast to the enum, has no field, so
            // its ToString text is returned instead.
            if (info == null)
            {
                return val.ToString();
            }
            Object[] obj = info.GetCustomAttributes(typeof(BiluXwdxAttribute), false);
            string name = string.Empty;
            if (obj.Length > 0)
            {
                foreach (BiluXwdxAttribute att in obj)
                {
                    name = att.XwdxName;
                }
            }
            // If the member has no BiluXwdxAttribute, the result is an empty string, not the
            // member name.
            return name;
        }
    }
}
