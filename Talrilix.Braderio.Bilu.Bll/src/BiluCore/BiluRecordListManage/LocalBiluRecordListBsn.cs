/*
 * Business logic behind the record list screen. The paged list query and the case list query go to
 * CoreDal, and the case rows are then filled with display fields. Delete and restore do not remove
 * rows: they set or clear the scbz flag on T_BL_BL, and restore also clears it on the linked
 * T_Core_AJ case. Delete, restore and the person lookup build SQL text for DbSqlite and pass each
 * value through EscapeSql first. Any exception in those three comes back as error code 997 in the
 * response instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Talrilix.braderio.Model.Bilu.DbTable;
using TalriLix.BaseBLL.Common;
using Talrilix.braderio.Model.Bilu.Entity;
using TalriLix.BaseDAL;
using Talrilix.braderio.Model.Common.Core;
using TalriLix.BaseUtils;
using Talrilix.Braderio.Bilu.Bll.BaseModule;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore.BiluRecordListManage
{
    public class LocalBiluRecordListBsn:IBiluRecordListBsn
    {
        /// <summary>
        /// 查询笔录列表页数据。
        /// </summary>
        public ResultBllResponse<List<T_BL_BL>> GetAllBlListInfo(T_BL_Search search, int pageindex, int pagesize, out int iTotalCount)
        {

            CoreDal db = new CoreDal();
            return db.GetAllBlListInfo(search, pageindex, pagesize, out iTotalCount);
        }

        /// <summary>
        /// 删除时更改删除标志
        /// </summary>
        public TalriLix.BaseBLL.Common.BllResponse DeleteBlDataByBiluId(string biluId)
        {
            BllResponse result = new BllResponse();
            try
            {
                // Marks the record deleted by setting scbz to '1'; the row itself stays in the
                // table.
                string sql = string.Format(@" update  T_BL_BL  set scbz = '1'  where id ='{0}' ", EscapeSql(biluId));
                int ret = DbSqlite.ExecuteNonQuery(sql, true);
                // A count of zero or less means no row with this id was updated, and that is
                // reported as error 997 rather than thrown.
                if (ret <= 0)
                {
                    result.ErrorCode = "997";
                    result.ErrorMsg = "表数据转换成实体类异常。";
                    result.ErrorFulMsg = "变更删除标志失败！";
                }
                return result;
            }
            catch (Exception ex)
            {
                // Any exception from the database call is returned with its message in
                // ErrorFulMsg.
                result.ErrorCode = "997";
                result.ErrorMsg = "表数据转换成实体类异常。";
                result.ErrorFulMsg = ex.Message;
                return result;
            }
        }

	    /// <summary>
	    /// 恢复时更改删除标志
	    /// </summary>
	    public TalriLix.BaseBLL.Common.BllResponse RecoveryBlDataByBiluId(string biluId)
	    {
		    var result = new BllResponse();
		    try
		    {
				var safeId = EscapeSql(biluId);
				//案件编号重新检查
			    var dysql = $"select id,ajbh from T_Core_AJ where id IN (SELECT ajid FROM T_BL_BL WHERE id = '{safeId}')";
			    // Finds the case linked to this record through T_BL_BL.ajid; if no case is found,
			    // the duplicate check is skipped and the restore goes ahead.
			    var dyDt = DbSqlite.GetDataTable(dysql, null);
			    if (dyDt != null && dyDt.Rows.Count > 0)
			    {
				    var da = dyDt.Rows[0];
				    var agId = da["id"]?.ToString();
				    var ajNo = da["ajbh"]?.ToString();
					// Passes the case number and the case's own id to CheckIfAlreadyAjbh; a true
					// result returns code 103 before anything is updated.
					if (InstanceContext<AJManageBsn>.Get().CheckIfAlreadyAjbh(ajNo,agId))
				    {
						result.ErrorCode = "103";
					    result.ErrorMsg = "已存在重新案件编号！";
					    result.ErrorFulMsg = "已存在重新案件编号！";
					    return result;
				    }
			    }
			    // Two statements run in one call: the first restores the record and the second
			    // restores its linked case, found by the same subquery.
			    var sql = $"update T_BL_BL set scbz = '0' where id ='{safeId}';update T_Core_AJ set scbz = '0' where id IN (SELECT ajid FROM T_BL_BL WHERE id = '{safeId}');";

				var ret = DbSqlite.ExecuteNonQuery(sql, true);
			    if (ret <= 0)
			    {
				    result.ErrorCode = "997";
				    result.ErrorMsg = "表数据转换成实体类异常。";
				    result.ErrorFulMsg = "变更删除标志失败！";
			    }
			    return result;
		    }
		    catch (Exception ex)
		    {
			    result.ErrorCode = "997";
			    result.ErrorMsg = "表数据转换成实体类异常。";
			    result.ErrorFulMsg = ex.Message;
			    return result;
		    }
	    }

	    /// <summary>
	    /// 加载人员实体T_Core_RY列表。
	    /// </summary>
	    public ResultBllResponse<List<T_Core_RY>> Load_Ry_Model_List(string zjhm,string ajId)
        {
            ResultBllResponse<List<T_Core_RY>> result = new ResultBllResponse<List<T_Core_RY>>();
            try
            {
                // The "1=2" base condition matches nothing, so if either argument is null or empty
                // the query returns no rows and Result is an empty list.
                string sqlwhere = "1=2";
                if (!string.IsNullOrEmpty(zjhm)&&!string.IsNullOrEmpty(ajId))
                {
                    sqlwhere += $" or (A.Zjhm='{EscapeSql(zjhm)}' and B.ajid='{EscapeSql(ajId)}')";
                }
                var sql = $" select A.* from T_Core_RY A  LEFT JOIN T_Core_AJRY B on A.id = B.ryid where ({sqlwhere})";
                DataTable dt = DbSqlite.GetDataTable(sql, null);
                // On success Result is always a list, never null, even when nothing matches.
                if (dt == null || dt.Rows.Count < 1)
                {
                    result.Result = new List<T_Core_RY>();
                    return result;
                }
                List<T_Core_RY> rets = DataConvert.ConvertObject2ModelList<T_Core_RY>(dt);
                if (rets.Count > 0)
                {
                    result.Result = rets;
                }
                else
                {
                    result.Result = new List<T_Core_RY>();
                }
                return result;
            }
            catch (Exception ex)
            {
                result.ErrorCode = "997";
                result.ErrorMsg = "表数据转换成实体类异常。";
                result.ErrorFulMsg = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// 查询案件信息列表页数据-T_Core_AJ。
        /// </summary>
        public ResultBllResponse<List<T_Core_AJ>> GetAjMsgListForAJselectForm(T_AJ_Search search)
        {
            CoreDal db = new CoreDal();
            // Only a successful result is decorated; on error the response is returned unchanged.
            var result = db.Load_AJ_Model_List(search);
            if (!result.IsError)
            {
                // XH numbers rows from 1 in the order returned, so three cases get "1", "2" and
                // "3".
                int iIndex = 1;
                foreach (T_Core_AJ model in result.Result)
                {
                    // The case-type name comes from the code in Aybh, and AfsjShow is the Afsj
                    // string converted to a date.
                    model.AYMC = DmDataTrans.GetAYName(model.Aybh);
                    model.XH = (iIndex++).ToString();
                    model.AfsjShow = DataConvert.StringToDate(model.Afsj);
                    model.LinkShow = "选择";
                }
            }
            return result;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside its quoted SQL literal (a'b becomes
        /// a''b); null stays null and is written as empty text in the SQL.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }
    }
}
