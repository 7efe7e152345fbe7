/*
 * Reads record-type code tables and template configuration rows from the SQLite database through
 * DbSqlite, building each query with string formatting. Caller-supplied filter values pass through
 * EscapeSqlText before being placed inside single quotes. Each method logs a failure with the
 * table name and exception message, then rethrows so the business layer decides how to report it.
 */
using System.Collections.Generic;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.Model.DectGuid;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using TalriLix.BaseDAL;

namespace Talrilix.Braderio.Bilu.Bll.Wenshu
{
    public class BiLuTemplateDal
    {
        /// <summary>
        /// 获取笔录大类型
        /// </summary>
        /// <returns></returns>
        public List<DM_BLDLX> GetBLDLXList()
        {
            try
            {
                return DbSqlite.ConvertTable2Model<DM_BLDLX>("select * from DM_BLDLX", null);
            }
            catch (System.Exception fex)
            {
                Logger.Fatal("获取DM_BLDLX数据失败." + fex.Message);
                throw fex;
            }
        }

        /// <summary>
        /// 获取笔录类型
        /// </summary>
        /// <param name="dlx"></param>
        /// <returns></returns>
        public List<DM_BLLX> GetBLLXList(string dlx)
        {
            try
            {
                // A null dlx becomes an empty string, so the query matches rows whose dlx is an
                // empty string, not rows where dlx is NULL.
                return DbSqlite.ConvertTable2Model<DM_BLLX>(string.Format("select * from DM_BLLX where dlx = '{0}'", EscapeSqlText(dlx)), null);
            }
            catch (System.Exception fex)
            {
                Logger.Fatal("获取DM_BLLX数据失败." + fex.Message);
                throw fex;
            }
        }

        /// <summary>
        /// 获取笔录模板配置
        /// </summary>
        /// <param name="blbh"></param>
        /// <returns></returns>
        public T_WS_BiLuTemplateConfig GetBiLuBiLuTemplateConfig(string blbh)
        {
            try
            {
                var dt = DbSqlite.GetDataTable(string.Format("select * from T_WS_BiLuTemplateConfig where blbh = '{0}'", EscapeSqlText(blbh)), null);

                if(dt.Rows.Count == 0)
                {
                    return null;
                }

                // Takes the first non-null converted row; if several rows share the same blbh, the
                // later ones are ignored.
                return DataConvert.ConvertObject2ModelList<T_WS_BiLuTemplateConfig>(dt).Find(id => id != null);
            }
            catch (System.Exception fex)
            {
                Logger.Fatal("获取T_WS_BiLuTemplateConfig数据失败." + fex.Message);
                throw fex;
            }
        }

        private static string EscapeSqlText(string value)
        {
            // Doubles each single quote so the value stays inside the quoted SQL literal, e.g. a'b
            // becomes a''b; null maps to an empty string.
            return (value ?? string.Empty).Replace("'", "''");
        }
    }
}
