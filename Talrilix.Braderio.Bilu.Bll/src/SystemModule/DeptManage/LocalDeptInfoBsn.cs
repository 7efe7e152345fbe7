/*
 * Keeps the unit's information in a local SQLite table and treats the first row as the unit's
 * record. Inserts and updates are built from the DeptInfo model.
 */
using System;
using System.Linq;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.Model.Bilu.Attribute;
using TalriLix.BaseDAL;

namespace Talrilix.Braderio.Bilu.Bll.SystemModule.DeptManage
{
    /// <summary>
    /// 局域网时 单位信息逻辑：单位信息存放在本地库DeptInfo对应的表中（一行）
    /// </summary>
    public class LocalDeptInfoBsn : IDeptInfoBsn
    {
        /// <summary>
        /// The table name is read once from the DeptInfo type's class description.
        /// </summary>
        private static readonly string TableName = ReflectAttributeHelper.GetClassDescription(typeof(DeptInfo));

        /// <summary>
        /// 表中没有单位信息时需要初始化
        /// </summary>
        public bool CheckIsNeedInit()
        {
            return Convert.ToInt32(DbSqlite.ExecuteScalar("select count(*) from " + TableName)) == 0;
        }

        public bool DeptInfoInit(DeptInfo info)
        {
            // A missing id gets a new GUID formatted as 32 hex digits without hyphens.
            if (string.IsNullOrEmpty(info.Id)) info.Id = Guid.NewGuid().ToString("N");
            return DbSqlite.ExecuteNonQuery(SqlBuilderHelper.BuildInsertSqlByModel(info), true) > 0;
        }

        /// <summary>
        /// 没有单位信息时返回空的DeptInfo，不返回null
        /// </summary>
        public DeptInfo GetDeptInfo()
        {
            // Only the first row is read if more than one exists.
            return DbSqlite.ConvertTable2Model<DeptInfo>("select * from " + TableName).FirstOrDefault() ?? new DeptInfo();
        }

        public bool UpdateDeptInfo(DeptInfo info)
        {
            // True only when the statement changed at least one row.
            return DbSqlite.ExecuteNonQuery(SqlBuilderHelper.BuildUpdateSqlByModel(info), true) > 0;
        }
    }
}
