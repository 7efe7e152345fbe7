/*
 * Reads and updates local settings in T_SYS_SETTING_LOCAL through a static in-memory list that
 * GetLocalSettings fills on first use and UpdateLocalSettings keeps in step, reads T_SYS_SETTING
 * directly, and produces one update statement as text.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseDAL;

namespace TalriLix.BaseBLL.LocalRequest
{
    public class SysSettingDao
    {
        public  List<SysSetting> GetLocalSettings()
        {
            // The cache is filled once and never reloaded; if the table is empty the list stays
            // empty and the table is queried again on every call.
            if (LocalSettings.Count > 0)
            {
                return LocalSettings;
            }
            var table = DbSqlite.GetDataTable("select * from T_SYS_SETTING_LOCAL");
            foreach (DataRow row in table.Rows)
            {
                LocalSettings.Add(new SysSetting()
                {
                    Id = row["id"].ToString(),
                    ProKey = row["pro_key"].ToString(),
                    ProValue = row["pro_value"].ToString(),
                    SoftType = row["soft_type"].ToString()
                });
            }
            return LocalSettings;
        }

        public int UpdateLocalSettings(string softType, string proKey, string proValue)
        {
            var resultCnt= DbSqlite.ExecuteNonQuery($"update T_SYS_SETTING_LOCAL set pro_value = '{EscapeSql(proValue)}' where soft_type = '{EscapeSql(softType)}' and pro_key = '{EscapeSql(proKey)}'", true);
            // The cached entry changes only when exactly one row was updated; if the cache was
            // never loaded, Find returns null and nothing changes.
            if (resultCnt == 1)
            {
                var local = LocalSettings.Find(c => c.SoftType == softType && c.ProKey == proKey);
                if (local != null)
                {
                    local.ProValue = proValue;
                }
            }
            return resultCnt;
        }

        /// <summary>
        /// 文书改为前端生成，后台进行移除处理
        /// </summary>
        /// <returns></returns>
        public string UpdateWenshuToLocalStatus()
        {
            // Only returns the SQL text; the caller must execute it.
            return $"update T_SYS_SETTING set PRO_VALUE = '-1' where SOFT_TYPE = 'InitConfigData' and PRO_KEY = 'Wenshu' and PRO_VALUE != '-1'";
        }

        /// <summary>
        /// 获取系统设置
        /// </summary>
        /// <returns></returns>
        public DataTable GetSetting()
        {
            DataTable dataTable = DbSqlite.GetDataTable($"select * from T_SYS_SETTING");
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                return dataTable;
            }
            // A null result and an empty one both come back as null.
            return null;
        }

        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Static, so shared by every SysSettingDao instance.
        /// </summary>
        private static readonly List<SysSetting> LocalSettings = new List<SysSetting>();


    }
}
