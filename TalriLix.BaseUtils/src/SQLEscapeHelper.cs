namespace TalriLix.BaseUtils
{
    /// <summary>
    /// SQL 字符转义
    /// </summary>
    public static class SQLEscapeHelper
    {
        /// <summary>
        /// sqlite 字符串常量中的单引号
        /// </summary>
        public static string sqliteEscape(string keyWord)
        {
            return keyWord == null ? null : keyWord.Replace("'", "''");
        }
    }
}
