/*
 * Reads DescriptionAttribute and SqlBuilderAttribute metadata from entity classes and turns it
 * into SQL-ready pieces: the table name from the class Description, a column-to-literal map for
 * the mapped properties, and the primary-key column with its literal. String values come back in
 * single quotes with any inner quote doubled. Int values come back as plain digits. Properties
 * whose DbFiledType is any other type are left out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Talrilix.Model.Bilu.Attribute
{
    public class ReflectAttributeHelper
    {
        /// <summary>
        /// 获取类名上的Description注解（为了防止字段写错导致程序异常）
        /// </summary>
        /// <param name="T"></param>
        /// <returns></returns>

        public static string GetClassDescription(Type T)
        {
            string tableName = string.Empty;
            // Only a DescriptionAttribute declared on T itself counts, because inherit is false.
            // With none, the result is an empty string.
            object[] objs = T.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (objs.Length > 0)
            {
                tableName = ((DescriptionAttribute)objs[0]).Description;
            }
            return tableName;
        }
        /// <summary>
        /// 获取字段的集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <returns></returns>
        public static Dictionary<string, object> GetFiledsByModel<T>(T model)
        {
            var valuesDic = new Dictionary<string, object>();
            // Properties come from the compile-time T, not from model's runtime type, so a derived
            // object passed as its base type maps only the base's properties.
            Type type = typeof(T);
            PropertyInfo[] pinfos = type.GetProperties();
            foreach (PropertyInfo pinfo in pinfos)
            {
                //获取自定义特性集合
                Object[] obj = pinfo.GetCustomAttributes(typeof(SqlBuilderAttribute), false);
                if (obj.Length > 0) //如果数组的长度大于0，则默认第一个为SqlBuilderAttribute类型的。
                {
                    foreach (SqlBuilderAttribute att in obj)
                    {
                        // Ingore leaves the attribute loop at once, so the property gets no entry
                        // at all.
                        if (att.Ingore)
                        {
                            break;
                        }
                        else
                        {
                            if (att.DbFiledType == typeof(string))
                            {
                                if (pinfo.GetValue(model, null) != null)
                                {
                                    // Null values are skipped. Example: O'Neil becomes 'O''Neil'.
                                    // Two properties sharing one DbFiledName make Add throw
                                    // ArgumentException.
                                    valuesDic.Add(att.DbFiledName, string.Format("'{0}'", pinfo.GetValue(model, null).ToString().Replace("'", "''")));
                                }
                            }
                            else if (att.DbFiledType == typeof(int))
                            {
                                if (pinfo.GetValue(model, null) != null)
                                {
                                    // Int values are emitted without quotes, for example 42.
                                    valuesDic.Add(att.DbFiledName, string.Format("{0}", pinfo.GetValue(model, null)));
                                }
                            }
                        }
                    }
                }

            }
            return valuesDic;
        }

        /// <summary>
        /// 获取主键
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model"></param>
        /// <returns></returns>
        public static Dictionary<string, object> GetPrimaryKey<T>(T t)
        {
            var priKeyDic = new Dictionary<string, object>();
            Type type = typeof(T);
            PropertyInfo[] pinfos = type.GetProperties();
            foreach (PropertyInfo pinfo in pinfos)
            {
                // As soon as one key is stored, the scan stops, so only the first qualifying
                // property in GetProperties order is used, and that order is not guaranteed.
                if (priKeyDic.Count > 0)
                {
                    break;//说明找到主键了
                }
                //获取自定义特性集合
                Object[] obj = pinfo.GetCustomAttributes(typeof(SqlBuilderAttribute), false);
                if (obj.Length > 0) //如果数组的长度大于0，则默认第一个为SqlBuilderAttribute类型的。
                {
                    foreach (SqlBuilderAttribute att in obj)
                    {
                        // A null or blank PrimaryKey makes the null-conditional comparison false,
                        // and a null value also skips the property, so the result can be empty.
                        // Example: T_YY_Data with Id x1 gives {"id": "'x1'"}.
                        if (att.PrimaryKey?.Trim().Length > 0 && pinfo.GetValue(t, null) != null)
                        {
                            if (att.DbFiledType == typeof(string))
                            {
                                priKeyDic.Add(att.PrimaryKey, string.Format("'{0}'", pinfo.GetValue(t, null).ToString().Replace("'", "''")));
                                break;
                            }
                            else if (att.DbFiledType == typeof(int))
                            {
                                // For an int key the dictionary key is also the PrimaryKey
                                // name.
                                priKeyDic.Add(att.PrimaryKey, string.Format("{0}", pinfo.GetValue(t, null)));
                                break;
                            }
                        }
                    }
                }

            }
            return priKeyDic;
        }
    }
}
