/*
 * Escapes LIKE pattern characters with '/' in local-net mode and returns the text unchanged
 * otherwise; a null keyWord throws in local-net mode.
 */
using TalriLix.BaseBLL.Common;
using System;

namespace Talrilix.Braderio.Bilu.Bll.Common
{
    /// <summary>
    /// sql转义
    /// </summary>
    public class SQLEscapeHelperEx
    {
        /// <summary>
        /// sqlite
        /// </summary>
        public static string sqliteEscape(string keyWord)
        {
            if (GlobalParam.IsLocalNet)
            {
                // '/' is doubled first so that the escape characters added below are not doubled
                // again; a_b/c becomes a/_b//c. Single quotes are doubled instead of being
                // slash-escaped.
                keyWord = keyWord.Replace("/", "//");
                keyWord = keyWord.Replace("'", "''");
                keyWord = keyWord.Replace("[", "/[");
                keyWord = keyWord.Replace("]", "/]");
                keyWord = keyWord.Replace("%", "/%");
                keyWord = keyWord.Replace("&", "/&");
                keyWord = keyWord.Replace("_", "/_");
                keyWord = keyWord.Replace("(", "/(");
                keyWord = keyWord.Replace(")", "/)");
                return keyWord;
            }
            else
            {
                return keyWord;
            }
        }
    }
}
