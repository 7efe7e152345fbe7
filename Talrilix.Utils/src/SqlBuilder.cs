/*
 * Builds Insert, Update and Delete statement text for one table from two maps: column values
 * filled by the Set methods, and conditions filled by the AddWhere methods and joined with And.
 * String values are wrapped in single quotes with embedded quotes doubled. Numbers are checked to
 * parse and then stored as plain text. Each map therefore holds ready-to-print SQL literals. The
 * Build methods only read the maps, so they can be called in any order and repeatedly, and the
 * maps are never cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Text;

namespace Talrilix.Utils
{
    public class SqlBuilder
    {
        /// <summary>
        /// 表名
        /// </summary>
        private readonly string _tableName;

        /// <summary>
        /// 字段字典
        /// </summary>
        private readonly Dictionary<string, object> _valueDictionary;

        /// <summary>
        /// where查询字典，这里只支持where条件的AND查询
        /// </summary>
        private readonly Dictionary<string, object> _whereDictionary;


        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="tableName"></param>
        public SqlBuilder(string tableName)
        {
            this._tableName = tableName;
            _valueDictionary = new Dictionary<string, object>();
            _whereDictionary = new Dictionary<string, object>();
        }

        /// <summary>
        /// Set方式，插入日期、文本等需要符号包围的字符串
        /// </summary>
        public void SetString(string fieldName, object fieldValue)
        {
            if (string.IsNullOrEmpty(fieldName)) return;
            // Dictionary.Add throws ArgumentException if the same field is set twice. A null value
            // becomes '' because Convert.ToString returns an empty string for a null object, and
            // O'Brien becomes 'O''Brien'.
            _valueDictionary.Add(fieldName, string.Format("'{0}'", Convert.ToString(fieldValue).Replace("'", "''")));
        }

        /// <summary>
        /// Set方式，插入数字，无需符号包围
        /// </summary>
        public void SetNumber(string fieldName, object fieldValue)
        {
            if (string.IsNullOrEmpty(fieldName)) return;
            _valueDictionary.Add(fieldName, FormatNumber(fieldValue));
        }

        /// <summary>
        /// 格式化数字，非数字则抛出异常
        /// </summary>
        private static string FormatNumber(object fieldValue)
        {
            // The value is turned to text with the current culture, and that same text is returned
            // unchanged, so 1e3 stays "1e3". The invariant-culture parse only checks it, and a
            // null value gives "", which fails the parse and throws.
            string text = string.Format("{0}", fieldValue);
            double number;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                throw new ArgumentException("fieldValue must be a number.", "fieldValue");
            return text;
        }


        /// <summary>
        /// where条件，多个条件以AND连接
        /// </summary>
        public void AddWhereString(string fieldName, object fieldValue)
        {
            if (string.IsNullOrEmpty(fieldName)) return;
            // Conditions live in their own map, so a field may both be set and be used as a
            // condition; repeating a condition field throws from Dictionary.Add.
            _whereDictionary.Add(fieldName, string.Format("'{0}'", Convert.ToString(fieldValue).Replace("'", "''")));
        }
        /// <summary>
        /// where条件，多个条件以AND连接
        /// </summary>
        public void AddWhereNumber(string fieldName, object fieldValue)
        {
            if (string.IsNullOrEmpty(fieldName)) return;
            _whereDictionary.Add(fieldName, FormatNumber(fieldValue));
        }

        /// <summary>
        /// 创建插入语句
        /// </summary>
        public string BuildInsertSql()
        {
            StringBuilder keys = new StringBuilder();
            StringBuilder values = new StringBuilder();
            // Keys and values come from one enumeration of the same map, so the column and value
            // lists stay paired; SetString("Name","Tom") and SetNumber("Age",3) give Insert into
            // T(Name,Age) Values('Tom',3).
            foreach (KeyValuePair<string, object> pair in _valueDictionary)
            {
                keys.Append(pair.Key + ",");
                values.Append(pair.Value + ",");
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Insert into {0}({1}) Values({2})", _tableName, keys.ToString().TrimEnd(','), values.ToString().TrimEnd(','));

            return sb.ToString();
        }

        /// <summary>
        /// 创建更新语句
        /// </summary>
        public string BuildUpdateSql()
        {
            StringBuilder setter = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in _valueDictionary)
            {
                setter.AppendFormat("{0} = {1},", pair.Key, pair.Value);
            }

            StringBuilder whereBuilder = new StringBuilder();
            if (_whereDictionary.Count > 0)
            {
                whereBuilder.Append("Where");
                foreach (KeyValuePair<string, object> pair in _whereDictionary)
                {
                    whereBuilder.AppendFormat(" {0} = {1} And", pair.Key, pair.Value);
                }
                // Each condition ends in " And", so dropping the last three characters removes the
                // final And and leaves a trailing space, as in Where Id = 5. With no conditions
                // the statement has no Where clause at all.
                whereBuilder.Remove(whereBuilder.Length - 3, 3);
            }

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Update {0} Set {1} {2}", _tableName, setter.ToString().TrimEnd(','), whereBuilder);

            return sb.ToString();
        }

        /// <summary>
        /// 创建移除语句
        /// </summary>
        public string BuildDeleteSql()
        {
            StringBuilder whereBuilder = new StringBuilder();
            if (_whereDictionary.Count > 0)
            {
                whereBuilder.Append("Where");
                foreach (KeyValuePair<string, object> pair in _whereDictionary)
                {
                    whereBuilder.AppendFormat(" {0} = {1} And", pair.Key, pair.Value);
                }
                // Trimmed as in BuildUpdateSql; with no conditions the output is Delete from T
                // followed by a space and no Where clause.
                whereBuilder.Remove(whereBuilder.Length - 3, 3);
            }
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Delete from {0} {1}", _tableName, whereBuilder);

            return sb.ToString();
        }
    }
}
