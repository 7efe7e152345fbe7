/*
 * Manages person records and their links to cases and items. Every method except the table
 * formatter branches on GlobalParam.IsLocalNet. The local branch builds SQL text, passes
 * interpolated values through EscapeSqlValue, and runs it on SQLite through DbSqlite. The other
 * branch sends a request object through DbServer.ApiClient with a timeout argument of 30, and on
 * an error response logs at Fatal level and returns false, null or "-1". Deletions are soft and
 * set scbz to '1', while link and listing queries keep only rows whose scbz is '0'. AddRYInfo,
 * DelAJRYInfo and CheckIfAlreadyBL have no remote branch and return false without a call.
 * AdaptRYTable2Dgv only reshapes a DataTable for display.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using TalriLix.BaseUtils;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL.InnerApi;

using Talrilix.braderio.Model.Common.Core;
using Talrilix.Model.Bilu.Attribute;
using Talrilix.Braderio.Bilu.Bll.ServRequest.AJModule;

namespace Talrilix.Braderio.Bilu.Bll.BaseModule
{
    public class RYManageBsn
    {
        /// <summary>
        /// 新增人员（不关联案件和物品）
        /// </summary>
        /// <param name="ryInfo"></param>
        /// <returns></returns>
        public bool AddRYInfo(T_Core_RY ryInfo)
        {
            // Only the local branch inserts; otherwise the method returns false without contacting
            // the server.
            if (GlobalParam.IsLocalNet)
            {
                string sql = SqlBuilderHelper.BuildInsertSqlByModel<T_Core_RY>(ryInfo);
                // Success means ExecuteNonQuery reported at least one affected row.
                if (TalriLix.BaseDAL.DbSqlite.ExecuteNonQuery(sql.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 新增人员，并关联案件
        /// </summary>
        /// <param name="ajid">案件ID</param>
        /// <param name="ryInfo">人员信息</param>
        /// <returns></returns>
        public bool AddAJRyInfo(string ajid, T_Core_RY ryInfo)
        {
            if (GlobalParam.IsLocalNet)
            {
                string sql = SqlBuilderHelper.BuildInsertSqlByModel<T_Core_RY>(ryInfo);
                StringBuilder ajArySql = new StringBuilder();
                // The link id is a GUID with its hyphens removed, which leaves 32 hex characters.
                // zhgxsj is a 14-digit local timestamp.
                string id = System.Guid.NewGuid().ToString().Replace("-", "");
                string zhgxsj = DateTime.Now.ToString("yyyyMMddHHmmss");
                // The link row uses ryInfo.Id, so the model must already carry the person's Id
                // before this call.
                ajArySql.AppendFormat(";insert into T_Core_AJRY(id, ajid, ryid, zhgxsj) values('{0}','{1}','{2}','{3}')", id, EscapeSqlValue(ajid), EscapeSqlValue(ryInfo.Id), zhgxsj);

                // The person insert and the link insert are joined with ';' and sent as one
                // command.
                sql = sql + ajArySql;
                if (TalriLix.BaseDAL.DbSqlite.ExecuteNonQuery(sql.ToString()) > 0)
                {
                    return true;
                }
            }
            else
            {
                // On the remote path one request carries both the case id and the person, and no
                // link row is built on the client.
                SaveOrUpdateRyDataRequest request = new SaveOrUpdateRyDataRequest();
                request.Ajid = ajid;
                request.RyInfo = ryInfo;
                var responseM = DbServer.ApiClient.Execute(request, 30);
                if (responseM.IsError)
                {
                    Logger.Fatal("调用人员新增接口异常：" + responseM.ErrorFulMsg);
                    return false;
                }
                return true;
            }
            // The local path ends here when no rows were reported as affected.
            return false;
        }

        /// <summary>
        /// 修改人员
        /// </summary>
        /// <param name="ryInfo"></param>
        /// <returns></returns>
        public bool UpdateRYInfo(T_Core_RY ryInfo)
        {
            if (GlobalParam.IsLocalNet)
            {
                string sql = SqlBuilderHelper.BuildUpdateSqlByModel<T_Core_RY>(ryInfo);
                if (TalriLix.BaseDAL.DbSqlite.ExecuteNonQuery(sql.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            else
            {
                // Updates reuse the add request type with Ajid left unset.
                SaveOrUpdateRyDataRequest request = new SaveOrUpdateRyDataRequest();
                request.RyInfo = ryInfo;
                var responseM = DbServer.ApiClient.Execute(request, 30);
                if (responseM.IsError)
                {
                    Logger.Fatal("调用人员更新接口异常：" + responseM.ErrorFulMsg);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 获取人员
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public T_Core_RY GetRYInfo(string id)
        {
            if (GlobalParam.IsLocalNet)
            {
                StringBuilder sql = new StringBuilder();
                // The id is escaped and matched exactly. The query has no scbz filter, so
                // soft-deleted persons are still returned.
                sql.AppendFormat("select * from T_Core_RY where id='{0}';", EscapeSqlValue(id));
                DataTable dt = TalriLix.BaseDAL.DbSqlite.GetDataTable(sql.ToString());
                // When no row is found, the method returns null.
                if (dt.Rows.Count <= 0)
                {
                    return null;
                }
                List<T_Core_RY> ryInfoList = DataConvert.ConvertObject2ModelList<T_Core_RY>(dt);
                return ryInfoList.Find(delegate (T_Core_RY Id) { return id != null; });
            }
            else
            {
                GetRyDataByIdRequest request = new GetRyDataByIdRequest();
                request.Id = id;
                var response = DbServer.ApiClient.Execute<ResultResponse<RyDataResponse>>(request, 30);
                if (response.IsError)
                {
                    Logger.Fatal("调用人员接口异常：" + response.ErrorFulMsg);
                    return null;
                }
                // The remote path returns the person object from the response as is.
                return response.Result.RyData;
            }
        }
        /// <summary>
        /// 获取物品关联人员
        /// </summary>
        /// <param name="wpid">物品ID</param>
        /// <returns></returns>
        public List<T_Core_RY> GetWpRYInfo(string wpid)
        {
            if (GlobalParam.IsLocalNet)
            {
                StringBuilder sql = new StringBuilder();
                // The WHERE clause tests columns of T_Core_RYWP, so persons without a live link to
                // this item are dropped even though the join is a LEFT JOIN.
                sql.AppendFormat("select r.* from T_Core_RY r LEFT JOIN T_Core_RYWP rw ON r.id = rw.ryid  where rw.scbz='0' and r.scbz='0' and rw.wpid='{0}'", EscapeSqlValue(wpid));
                DataTable dt = TalriLix.BaseDAL.DbSqlite.GetDataTable(sql.ToString());
                // An empty result gives null, not an empty list, so callers must check for null.
                if (dt.Rows.Count <= 0)
                {
                    return null;
                }
                List<T_Core_RY> ryInfoList = DataConvert.ConvertObject2Model<List<T_Core_RY>>(dt);
                return ryInfoList;
            }
            else
            {
                GetWpRyDataListRequest request = new GetWpRyDataListRequest();
                request.Wpid = wpid;
                var response = DbServer.ApiClient.Execute<ResultResponse<RyDataListResponse>>(request, 30);
                if (response.IsError)
                {
                    Logger.Fatal("调用案件人员查询接口异常：" + response.ErrorFulMsg);
                    return null;
                }
                return response.Result.RyDataList;
            }
        }

        /// <summary>
        /// 获取案件关联人员
        /// </summary>
        /// <param name="ajid">案件ID</param>
        /// <returns></returns>
        public List<T_Core_RY> GetAJRYInfo(string ajid)
        {
            if (GlobalParam.IsLocalNet)
            {
                StringBuilder sql = new StringBuilder();
                // select * returns the columns of both joined tables, and the mapping below turns
                // them into T_Core_RY objects.
                sql.AppendFormat("select * from T_Core_RY r LEFT JOIN T_Core_AJRY ar ON r.id = ar.ryid  where ar.scbz='0' and r.scbz='0' and ar.ajid='{0}'", EscapeSqlValue(ajid));
                DataTable dt = TalriLix.BaseDAL.DbSqlite.GetDataTable(sql.ToString());
                if (dt.Rows.Count <= 0)
                {
                    return null;
                }
                List<T_Core_RY> ryInfoList = DataConvert.ConvertObject2Model<List<T_Core_RY>>(dt);
                return ryInfoList;
            }
            else
            {
                GetAjRyDataListRequest request = new GetAjRyDataListRequest();
                request.Ajid = ajid;
                // The remote path asks for page 1 with a page size of 1000, so it returns at most
                // 1000 persons.
                request.CurPage = "1";
                request.PageSize = "1000";
                var response = DbServer.ApiClient.Execute<ResultResponse<RyDataListResponse>>(request, 30);
                if (response.IsError)
                {
                    Logger.Fatal("调用案件人员查询接口异常：" + response.ErrorFulMsg);
                    return null;
                }
                return response.Result.RyDataList;
            }
        }

        /// <summary>
        /// 获取案件关联人员
        /// </summary>
        /// <param name="ajid">案件ID</param>
        /// <param name="rylx">人员类型</param>
        /// <returns></returns>
        public List<T_Core_RY> GetAJRYInfo(int pageIndex, int pageSize, out int iTotalCount, string ajid, string rylx = null)
        {
            // The total stays 0 until rows are read. Both paths use pageIndex (1-based) and
            // pageSize.
            iTotalCount = 0;
            if (GlobalParam.IsLocalNet)
            {
                StringBuilder sql = new StringBuilder();
                sql.AppendFormat("select * from T_Core_RY r LEFT JOIN T_Core_AJRY ar ON r.id = ar.ryid  where ar.scbz='0' and r.scbz='0' and ar.ajid='{0}'", EscapeSqlValue(ajid));
                // A null or empty rylx skips the type filter and lists persons of every type.
                if (!string.IsNullOrEmpty(rylx))
                {
                    sql.AppendFormat(" and rylx = '{0}'", EscapeSqlValue(rylx));
                }
                DataTable dt = TalriLix.BaseDAL.DbSqlite.GetDataTable(sql.ToString());
                if (dt.Rows.Count <= 0)
                {
                    // With no rows, iTotalCount stays 0 and the method returns null.
                    return null;
                }
                List<T_Core_RY> ryInfoList = DataConvert.ConvertObject2Model<List<T_Core_RY>>(dt);
                // The total counts every matching row before paging. With 25 rows and pageSize 10,
                // pageIndex 2 skips 10 and takes rows 11 to 20, and pageIndex 3 returns the last
                // 5.
                iTotalCount = dt.Rows.Count;
                return ryInfoList.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
            }
            else
            {
                GetAjRyDataListRequest request = new GetAjRyDataListRequest();
                request.Ajid = ajid;
                request.Rylx = rylx;
                request.CurPage = pageIndex.ToString();
                request.PageSize = pageSize.ToString();
                var response = DbServer.ApiClient.Execute<ResultResponse<RyDataListResponse>>(request, 30);
                if (response.IsError)
                {
                    Logger.Fatal("调用案件人员查询接口异常：" + response.ErrorFulMsg);
                    return null;
                }
                // On the remote path the server does the paging and reports the total.
                iTotalCount = response.Result.TotalSize;
                return response.Result.RyDataList;
            }
        }

        /// <summary>
        /// 删除人员
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool DelRYInfo(string id)
        {
            if (GlobalParam.IsLocalNet)
            {
                StringBuilder sql = new StringBuilder();
                // Soft-deletes every item linked to the person, including items that other persons
                // may also be linked to, then the person-item links, then the person. The one
                // escaped id fills all three {0} placeholders.
                sql.AppendFormat("update T_Core_WP set scbz='1' where id IN (select wpid from T_Core_RYWP where ryid='{0}');" +
                    "update T_Core_RYWP set scbz='1' where ryid='{0}';" +
                    "update T_Core_RY set scbz='1' where id='{0}';", EscapeSqlValue(id));
                // The result is true when ExecuteNonQuery reports a count above zero for the
                // batch.
                if (TalriLix.BaseDAL.DbSqlite.ExecuteNonQuery(sql.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            else
            {
                DeleteRyDataByIdRequest request = new DeleteRyDataByIdRequest();
                request.Id = id;
                var responseM = DbServer.ApiClient.Execute(request, 30);
                if (responseM.IsError)
                {
                    Logger.Fatal("调用人员删除接口异常：" + responseM.ErrorFulMsg);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 删除在案件环节添加的人员
        /// </summary>
        /// <param name="ajid"></param>
        /// <returns></returns>
        public bool DelAJRYInfo(string ajid)
        {
            if (GlobalParam.IsLocalNet)
            {
                // The id is escaped once and passed for all four placeholders.
                string safeAjid = EscapeSqlValue(ajid);
                StringBuilder sql = new StringBuilder();
                // Soft-deletes, in this order, the items of every person linked to the case, those
                // persons' item links, the persons themselves and finally the case-person links. A
                // person who is also linked to other cases is soft-deleted too.
                sql.AppendFormat("update T_Core_WP set scbz='1' where id IN (SELECT wpid from T_Core_RYWP where ryid IN (SELECT ryid from T_Core_AJRY where ajid='{0}'));" +
                    "update T_Core_RYWP set scbz='1' where ryid IN (select ryid from T_Core_AJRY where ajid='{1}');" +
                    "update T_Core_RY set scbz='1' where id IN (select ryid from T_Core_AJRY where ajid='{2}');" +
                    "update T_Core_AJRY set scbz='1' where ajid='{3}';", safeAjid, safeAjid, safeAjid, safeAjid);
                if (TalriLix.BaseDAL.DbSqlite.ExecuteNonQuery(sql.ToString()) > 0)
                {
                    return true;
                }
                return false;
            }
            // There is no remote branch, so the method returns false without a call.
            return false;
        }
        /// <summary>
        /// 检查人员信息是否已经关联了笔录
        /// </summary>
        /// <param name="ryid"></param>
        /// <returns></returns>
        public bool CheckIfAlreadyBL(string ryid)
        {
            if (GlobalParam.IsLocalNet)
            {
                // Any T_BL_RY row counts as a link, because this query has no scbz filter. A null
                // ryid is concatenated as an empty string.
                string sql = "select id,ryid from T_BL_RY where ryid='" + EscapeSqlValue(ryid) + "';";
                DataTable dt = TalriLix.BaseDAL.DbSqlite.GetDataTable(sql);
                if (dt.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// 检查人员信息是否已经关联了笔录,文书,物品
        /// </summary>
        /// <param name="id">人员ID</param>
        /// <returns>0-未关联，1-笔录关联，2-文书关联，3-物品关联</returns>
        public string CheckIfAlreadyRY(string id)
        {
            if (GlobalParam.IsLocalNet)
            {
                string safeId = EscapeSqlValue(id);
                // The checks run in order and the first hit wins. A person linked to both a live
                // record and an item gets "1", a person with only a document gets "2", only items
                // gives "3", and no link gives "0".
                string sql = string.Format("select * from T_BL_RY r LEFT JOIN T_BL_BL b ON r.blid = b.id  where b.scbz = '0' and r.ryid='{0}';", safeId);
                if (TalriLix.BaseDAL.DbSqlite.ExecuteExist(sql))
                {
                    return "1";
                }
                sql = string.Format("select ID,RYID,SCBZ from T_WS_Manage where scbz = '0' and RYID = '{0}'", safeId);
                if (TalriLix.BaseDAL.DbSqlite.ExecuteExist(sql))
                {
                    return "2";
                }
                // Only items that are not soft-deleted count, because the filter is on w.scbz and
                // not on the link's own scbz.
                sql = string.Format("SELECT rw.id, rw.ryid, w.* FROM T_Core_RYWP rw LEFT JOIN T_Core_WP w ON rw.wpid = w.id  WHERE w.scbz = '0' AND  rw.ryid = '{0}'", safeId);
                if (TalriLix.BaseDAL.DbSqlite.ExecuteExist(sql))
                {
                    return "3";
                }
                return "0";
            }
            else
            {
                CheckIfAlreadyRYRequest request = new CheckIfAlreadyRYRequest();
                request.Id = id;
                var response = DbServer.ApiClient.Execute<ResultResponse<CheckRYResultResponse>>(request, 30);
                if (response.IsError)
                {
                    Logger.Fatal("调用判断人员是否被笔录、文书、物品关联接口异常：" + response.ErrorFulMsg);
                    // "-1" marks a failed remote call, as distinct from the codes "0" to "3".
                    return "-1";
                }
                // The server's code is passed through without checking.
                return response.Result.ExistCode;
            }
        }
        /// <summary>
        /// 为适应人员面板的法人信息开发
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable AdaptRYTable2Dgv(DataTable dt)
        {
            // Display columns are added only when missing, so the same table can go through this
            // method more than once. The method changes and returns the table it was given.
            if (!dt.Columns.Contains("XH")) //序号列
            {
                dt.Columns.Add("XH", typeof(System.String));
            }
            if (!dt.Columns.Contains("XmDw")) //法人时的单位名称
            {
                dt.Columns.Add("XmDw", typeof(System.String));
            }
            if (!dt.Columns.Contains("ZjlxShow")) //法人时的显示为统一社会信用代码
            {
                dt.Columns.Add("ZjlxShow", typeof(System.String));
            }
            if (!dt.Columns.Contains("ZjhmShow")) //法人时的显示为统一社会信用代码
            {
                dt.Columns.Add("ZjhmShow", typeof(System.String));
            }
            if (!dt.Columns.Contains("LxdhShow")) //联系方式
            {
                dt.Columns.Add("LxdhShow", typeof(System.String));
            }
            int index = 1;
            // XH is a 1-based sequence in row order, so the first row gets "1".
            foreach (DataRow dr in dt.Rows)
            {
                dr["XH"] = index.ToString();
                // RYLX "02" takes the legal-entity branch, which fills the unit name, a fixed
                // label, the unit credit code and the unit phone. A null or any other RYLX fills
                // the personal name, ID type name, ID number and phone. The source columns named
                // here must exist, because DataRow's string indexer throws for an unknown column.
                if (!DBNull.Value.Equals(dr["RYLX"]) && (dr["RYLX"].ToString() == "02"))
                {
                    // A DBNull source leaves the display cell unset.
                    if (!DBNull.Value.Equals(dr["DWMC"]))
                    {
                        dr["XmDw"] = dr["DWMC"].ToString();
                    }
                    dr["ZjlxShow"] = "统一社会信用代码";
                    if (!DBNull.Value.Equals(dr["DWTYSHXYDM"]))
                    {
                        dr["ZjhmShow"] = dr["DWTYSHXYDM"].ToString();
                    }
                    if (!DBNull.Value.Equals(dr["DWLXDH"]))
                    {
                        dr["LxdhShow"] = dr["DWLXDH"].ToString();
                    }
                }
                else
                {
                    if (!DBNull.Value.Equals(dr["XM"]))
                    {
                        dr["XmDw"] = dr["XM"].ToString();
                    }
                    if (!DBNull.Value.Equals(dr["ZJLX"]))
                    {
                        // The ID type code is turned into its display name by DmDataTrans.
                        dr["ZjlxShow"] = DmDataTrans.GetZJLXName(dr["ZJLX"].ToString());
                    }
                    if (!DBNull.Value.Equals(dr["ZJHM"]))
                    {
                        dr["ZjhmShow"] = dr["ZJHM"].ToString();
                    }
                    if (!DBNull.Value.Equals(dr["LXDH"]))
                    {
                        dr["LxdhShow"] = dr["LXDH"].ToString();
                    }
                }
                index++;
            }
            return dt;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(object value)
        {
            // A null value stays null, and string.Format and AppendFormat print a null argument as
            // empty text, so a null id yields id=''. Otherwise each single quote is doubled, so
            // a'b becomes a''b.
            if (value == null)
            {
                return null;
            }
            return value.ToString().Replace("'", "''");
        }
    }
}
