/*
 * Builds Insert, Update and Delete SQL text from a model instance using ReflectAttributeHelper.
 * The table name comes from the class description, or from the type name when that is empty.
 * Column/value pairs come from GetFiledsByModel and key pairs from GetPrimaryKey. Values go into
 * the text through their string form, with no quoting or escaping added here, so each must already
 * be in SQL literal form. An empty field set or key set throws before any text is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Talrilix.Model.Bilu.Attribute
{
    public class SqlBuilderHelper
    {
        /// <summary>
        /// 根据Model类生成Insert SQL
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string BuildInsertSqlByModel<T>(T t)
        {
            string tableName = ReflectAttributeHelper.GetClassDescription(typeof(T));
            if (String.IsNullOrEmpty(tableName))
            {
                // An empty or null description falls back to the bare class name, for example
                // "CooperateModel" for typeof(CooperateModel).
                tableName = typeof(T).Name;
            }

            Dictionary<string, object> keyValues = ReflectAttributeHelper.GetFiledsByModel<T>(t);
            if (keyValues.Count < 1)
            {
                throw new Exception("实体缺少字段特性设置或实体缺少字段。");
            }
            StringBuilder sbKeys = new StringBuilder();
            StringBuilder sbValues = new StringBuilder();
            foreach (var keyValue in keyValues)
            {
                sbKeys.Append(keyValue.Key + ",");
                // The value is concatenated as is, so a null value leaves an empty slot between
                // commas. Fields {ID:"'1'", XM:"'a'"} give "Insert into T(ID,XM) Values('1','a')".
                sbValues.Append(keyValue.Value + ",");
            }

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // TrimEnd drops only the trailing comma left by the loop.
            sb.AppendFormat("Insert into {0}({1}) Values({2})", tableName, sbKeys.ToString().TrimEnd(','), sbValues.ToString().TrimEnd(','));
            return sb.ToString();
        }

        /// <summary>
        /// 根据Model类生成Update SQL
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string BuildUpdateSqlByModel<T>(T t)
        {
            string tableName = ReflectAttributeHelper.GetClassDescription(typeof(T));
            if (String.IsNullOrEmpty(tableName))
            {
                tableName = typeof(T).Name;
            }
            Dictionary<string, object> keyValues = ReflectAttributeHelper.GetFiledsByModel<T>(t);
            if (keyValues.Count < 1)
            {
                throw new Exception("实体缺少字段特性设置或实体缺少字段。");
            }
            Dictionary<string, object> primaryKeyValues = ReflectAttributeHelper.GetPrimaryKey<T>(t);
            if (primaryKeyValues.Count < 1)
            {
                throw new Exception("实体主键缺少主键设置 或主键值为空。");
            }
            StringBuilder sbSet = new StringBuilder();
            foreach (var keyValue in keyValues)
            {
                // Each pair becomes "col = value,"; the last comma is trimmed in the final format.
                sbSet.AppendFormat("{0} = {1},", keyValue.Key, keyValue.Value);
            }
            StringBuilder sbWhere = new StringBuilder();
            if (primaryKeyValues.Count > 0)
            {
                sbWhere.Append("Where");
                foreach (var keyValue in primaryKeyValues)
                {
                    // Each key adds " col = value And". Keys ID='1' and NO=2 give "Where ID = '1'
                    // And NO = 2 And".
                    sbWhere.AppendFormat(" {0} = {1} And", keyValue.Key, keyValue.Value);
                }
                // Removing the last three characters strips the trailing "And" and keeps the space
                // before it, so one key leaves "Where ID = '1' ".
                sbWhere.Remove(sbWhere.Length - 3, 3);
            }
            StringBuilder sb = new StringBuilder();
            // For example this produces "Update T Set XM = 'a' Where ID = '1' ".
            sb.AppendFormat("Update {0} Set {1} {2}", tableName, sbSet.ToString().TrimEnd(','), sbWhere.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// 根据Model类生成Delete SQL
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="t"></param>
        /// <returns></returns>
        public static string BuildDeleteSqlByModel<T>(T t)
        {
            string tableName = ReflectAttributeHelper.GetClassDescription(typeof(T));
            if (String.IsNullOrEmpty(tableName))
            {
                tableName = typeof(T).Name;
            }
            StringBuilder sbWhere = new StringBuilder();
            Dictionary<string, object> primaryKeyValues = ReflectAttributeHelper.GetPrimaryKey<T>(t);
            if (primaryKeyValues.Count < 1)
            {
                throw new Exception("实体主键缺少主键设置 或主键值为空。");
            }
            sbWhere.Append("Where");
            foreach (var keyValue in primaryKeyValues)
            {
                sbWhere.AppendFormat(" {0} = {1} And", keyValue.Key, keyValue.Value);
            }
            // This strips the trailing "And" the same way as the Update builder does, giving for
            // example "Delete from T Where ID = '1' ".
            sbWhere.Remove(sbWhere.Length - 3, 3);

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Delete from {0} {1}", tableName, sbWhere);
            return sb.ToString();
        }
    }
}
