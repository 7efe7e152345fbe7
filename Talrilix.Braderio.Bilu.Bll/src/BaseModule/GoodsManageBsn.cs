/*
 * Stores, links, lists and soft-deletes goods records, using either a local SQLite database or a
 * remote API depending on GlobalParam.IsLocalNet at each call. In local mode each method builds
 * SQL text with quoted values passed through EscapeSql. Writing methods append link statements for
 * persons (T_Core_RYWP) and cases (T_Core_AJWP) to the item's own insert or update, so they all
 * run as one batch. Deletion never removes rows; it sets scbz to '1', and the queries read only
 * rows whose scbz is '0'. In remote mode the call becomes a request object sent through
 * DbServer.ApiClient, and errors are logged and turned into false or null. AdaptWPTable2Dgv
 * reshapes a goods table for grid display.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

using TalriLix.BaseDAL;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseUtils;
using TalriLix.BaseDAL.InnerApi;

using Talrilix.Model.Bilu.Attribute;
using Talrilix.Braderio.Bilu.Bll.ServRequest;
using Talrilix.Braderio.Bilu.Bll.Common;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.Braderio.Bilu.Bll.ServRequest.AJModule;

namespace Talrilix.Braderio.Bilu.Bll.BaseModule
{
    /// <summary>
    ///  物品管理业务类
    /// </summary>
    public class GoodsManageBsn : IGoodsManageBsn
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Convert.ToString turns a null value into an empty string, so most inputs arrive as
            // text. Doubling each single quote lets the value sit inside a '...' SQL literal, e.g.
            // a'b becomes a''b.
            string text = Convert.ToString(value);
            return text == null ? null : text.Replace("'", "''");
        }

        #region 租户物品方法
        /// <summary>
        /// 新增租户物品信息【租户默认为本机构，不属于任意一个案件和人员】
        /// </summary>
        /// <param name="wpInfo">物品信息</param>
        /// <returns>操作状态</returns>
        public bool AddGoodsInfo(T_Core_WP wpInfo)
        {
            // Tenant items are written only in local mode; in remote mode the method returns false
            // without contacting the server.
            if (GlobalParam.IsLocalNet)
            {
                // The insert is generated from the model by SqlBuilderHelper, and no link row is
                // added, so the item belongs to no case or person.
                string sql = SqlBuilderHelper.BuildInsertSqlByModel(wpInfo);

                int iResult = DbSqlite.ExecuteNonQuery(sql.ToString());
                // Success is judged only by a positive count from ExecuteNonQuery.
                if (iResult > 0)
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
        #endregion

        #region 案件物品方法

        /// <summary>
        /// 新增物品信息  【案件管理-基本信息-案件扣押物品】
        /// </summary>
        /// <param name="wpInfo">物品信息</param>
        /// <returns>操作状态</returns>
        public bool AddRYGoodsInfo(string ryids, T_Core_WP wpInfo)
        {
            if (GlobalParam.IsLocalNet)
            {
                // The item insert comes first so that the link rows appended below follow it in
                // the same batch.
                string sql = SqlBuilderHelper.BuildInsertSqlByModel(wpInfo);
                // ryids is a comma-separated list of person ids, so "a,b" produces two link rows.
                // An empty string still yields one element, and a null value makes Split throw,
                // because this overload has no guard.
                foreach (string ryid in ryids.Split(','))
                {
                    StringBuilder sb = new StringBuilder();
                    // Each link row gets a fresh 32-character hex id (a GUID without its dashes)
                    // and a 14-digit local timestamp in zhgxsj.
                    string id = Guid.NewGuid().ToString().Replace("-", "");
                    string datetimestr = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    // The leading semicolon separates this insert from the statement before it, so
                    // the whole string runs as one ExecuteNonQuery call.
                    sb.AppendFormat(";insert into T_Core_RYWP(id, ryid, wpid, zhgxsj) values('{0}','{1}','{2}','{3}')", id, EscapeSql(ryid), EscapeSql(wpInfo.Id), datetimestr);
                    sql += sb;
                }

                int iResult = DbSqlite.ExecuteNonQuery(sql.ToString());
                if (iResult > 0)
                {
                    return true;
                }
                return false;
            }
            else
            {
                // Remote mode hands the raw id list and the model to the server in one request;
                // the local SQL above is not used.
                BaseResponse resp = DbServer.ApiClient.Execute(new SaveWpDataRequest() { Ryid = ryids, wpInfo = wpInfo });

                if (resp.IsError)
                {
                    // A failure is logged at fatal level and reported as false, so no exception
                    // leaves the method.
                    Logger.Fatal("调用人员物品新增接口异常：" + resp.ErrorFulMsg);
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 新增物品信息  【案件管理-基本信息-案件扣押物品】
        /// </summary>
        /// <param name="wpInfo">物品信息</param>
        /// <returns>操作状态</returns>
        public bool AddGoodsInfo(string ryids, string ajid, T_Core_WP wpInfo)
        {
            if (GlobalParam.IsLocalNet)
            {
                string sql = SqlBuilderHelper.BuildInsertSqlByModel(wpInfo);

                StringBuilder sb = new StringBuilder();
                string id = Guid.NewGuid().ToString().Replace("-", "");
                string datetimestr = System.DateTime.Now.ToString("yyyyMMddHHmmss");

                // Person links are optional here: a null or empty ryids skips them, while the case
                // link below is always added.
                if (!string.IsNullOrEmpty(ryids))
                {
                    foreach (string ryid in ryids.Split(','))
                    {
                        // The id and timestamp are regenerated for each person so every
                        // T_Core_RYWP row has its own key.
                        id = Guid.NewGuid().ToString().Replace("-", "");
                        datetimestr = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                        sb.AppendFormat(";insert into T_Core_RYWP(id, ryid, wpid, zhgxsj) values('{0}','{1}','{2}','{3}')", id, EscapeSql(ryid), EscapeSql(wpInfo.Id), datetimestr);
                    }
                    sql += sb;
                }

                StringBuilder sb2 = new StringBuilder();
                // The case link gets a new GUID, so it never shares a key with the last person
                // link.
                id = Guid.NewGuid().ToString().Replace("-", "");
                datetimestr = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                sb2.AppendFormat(";insert into T_Core_AJWP(id, ajid, wpid, zhgxsj) values('{0}','{1}','{2}','{3}')", id, EscapeSql(ajid), EscapeSql(wpInfo.Id), datetimestr);

                sql += sb2;

                // One batch holds the item insert, zero or more person links and exactly one case
                // link; for example, ryids "a,b" gives four statements.
                int iResult = DbSqlite.ExecuteNonQuery(sql.ToString());
                if (iResult > 0)
                {
                    return true;
                }
                return false;
            }
            else
            {
                // Remote mode passes ajid and ryids together in a single SaveWpDataRequest.
                BaseResponse resp = DbServer.ApiClient.Execute(new SaveWpDataRequest() { Ajid = ajid, Ryid = ryids, wpInfo = wpInfo });

                if (resp.IsError)
                {
                    Logger.Fatal("调用人员物品新增接口异常：" + resp.ErrorFulMsg);
                    return false;
                }

                return true;
            }

        }

        /// <summary>
        /// 新增案件物品信息  【租户物品-新增-案件】
        /// </summary>
        /// <param name="wpInfo">物品信息</param>
        /// <returns>操作状态</returns>
        public bool AddAJGoodsInfo(string ajid, T_Core_WP wpInfo)
        {
            if (GlobalParam.IsLocalNet)
            {
                // Links the new item to one case and to no person.
                string sql = SqlBuilderHelper.BuildInsertSqlByModel(wpInfo);

                StringBuilder sb = new StringBuilder();
                string id = Guid.NewGuid().ToString().Replace("-", "");
                string datetimestr = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                sb.AppendFormat(";insert into T_Core_AJWP(id, ajid, wpid, zhgxsj) values('{0}','{1}','{2}','{3}')", id, EscapeSql(ajid), EscapeSql(wpInfo.Id), datetimestr);

                sql += sb;

                int iResult = DbSqlite.ExecuteNonQuery(sql.ToString());
                if (iResult > 0)
                {
                    return true;
                }
                return false;
            }
            else
            {
                // Ryid is sent as an empty string, so the server receives only the case link.
                BaseResponse resp = DbServer.ApiClient.Execute(new SaveWpDataRequest() { Ajid = ajid, Ryid = "", wpInfo = wpInfo });
                if (resp.IsError)
                {
                    Logger.Fatal("调用案件物品新增接口异常：" + resp.ErrorFulMsg);
                    return false;
                }
                return true;
            }
           
        }

        /// <summary>
        /// 更新物品信息  【案件管理-基本信息-案件扣押物品】
        /// </summary>
        /// <param name="wpInfo">物品信息</param>
        /// <returns>操作状态</returns>
        public bool UpdateGoodsInfo(T_Core_WP wpInfo, string ajid = null, string ryids = null)
        {
            if (GlobalParam.IsLocalNet)
            {
                // The item update is generated from the model. The person-link statements below
                // are appended to it, and the whole batch runs after the clearing step.
                string sql = SqlBuilderHelper.BuildUpdateSqlByModel(wpInfo);
                // Without ryids no person links are rebuilt, so the clearing step below leaves the
                // item linked to nobody.
                if (!string.IsNullOrEmpty(ryids))
                {
                    foreach (string ryid in ryids.Split(',')) //删除人员物品关系，有可能该案件人员或案人员不存在啦
                    {
                        // This check runs before the clearing update, so it sees links that are
                        // still active. Such a link is revived by the appended update instead of
                        // being duplicated.
                        if (DbSqlite.ExecuteExist(string.Format("select id from T_Core_RYWP where ryid = '{0}' and wpid = '{1}' and scbz = '0'", EscapeSql(ryid), EscapeSql(wpInfo.Id))))
                        { 
                            //更新时间
                            string sqlFormat = "{0};update T_Core_RYWP set scbz = '0',zhgxsj = '{3}' where ryid = '{1}' and wpid = '{2}'";

                            // {0} holds the SQL built so far, so each pass grows the batch; for
                            // example, two revived persons give the item update plus two link
                            // updates.
                            sql = string.Format(sqlFormat, sql, EscapeSql(ryid), EscapeSql(wpInfo.Id), System.DateTime.Now.ToString("yyyyMMddHHmmss"));
                        }
                        else if (DbSqlite.ExecuteScalar(string.Format("select id from T_Core_AJWP where ajid = '{0}' and wpid = '{1}' and scbz = '0'", EscapeSql(ajid), EscapeSql(wpInfo.Id))) != null)
                        {
                            StringBuilder sb = new StringBuilder();
                            string id = Guid.NewGuid().ToString().Replace("-", "");
                            string datetimestr = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                            sb.AppendFormat(";insert into T_Core_RYWP(id, ryid, wpid, zhgxsj) values('{0}','{1}','{2}','{3}')", id, EscapeSql(ryid), EscapeSql(wpInfo.Id), datetimestr);
                            sql += sb;
                        }
                    }
                }
                //清除所有之前的人员信息
                DbSqlite.ExecuteNonQuery(string.Format("update T_Core_RYWP set scbz = '1' where wpid = '{0}'", EscapeSql(wpInfo.Id)));

                // The result reflects only the batch; the count from the clearing update is
                // ignored.
                int iResult = DbSqlite.ExecuteNonQuery(sql.ToString());
                if (iResult > 0)
                {
                    return true;
                }
                return false;
            }
            else
            {
                // In remote mode the server receives ajid and ryids as passed and rebuilds the
                // links itself, so none of the local checks run.
                BaseResponse resp = DbServer.ApiClient.Execute(new UpdateWpDataRequest() { Ajid = ajid, Ryid = ryids, wpInfo = wpInfo });
                
                if (resp.IsError)
                {
                    Logger.Fatal("调用物品更新接口异常：" + resp.ErrorFulMsg);
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 查询物品信息
        /// </summary>
        /// <param name="id">查询条件：id</param>
        /// <returns>物品信息</returns>
        public T_Core_WP GetGoodsInfo(string id)
        {
            if (GlobalParam.IsLocalNet)
            {
                StringBuilder sbSql = new StringBuilder();
                // Only local mode reads from the database; remote mode falls through and returns
                // null.
                sbSql.AppendFormat("select * from T_Core_WP where id='{0}';", EscapeSql(id));

                DataTable dt = DbSqlite.GetDataTable(sbSql.ToString());

                // An empty result gives null; otherwise the rows are mapped to models with
                // DataConvert.
                if (dt.Rows.Count > 0)
                {
                    List<T_Core_WP> objList = DataConvert.ConvertObject2ModelList<T_Core_WP>(dt);

                    // The condition tests the id argument rather than the element, so for a
                    // non-null id Find returns the first mapped model.
                    return objList.Find(Id => { return id != null; });
                }
                return null;
            }
            return null;
        }

        /// <summary>
        ///  获取物品列表
        /// </summary>
        /// <param name="ajid">案件Id</param>
        /// <param name="pageIndex">页面索引</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="iTotalCount">总数</param>
        /// <returns>数据表</returns>
        public List<T_Core_WP> GetAjGoodsInfo(string ajid, int pageIndex, int pageSize, out int iTotalCount)
        {
            // iTotalCount starts at 0 and is set only from a successful remote response, so local
            // calls and failed calls leave it at 0.
            iTotalCount = 0;

            if (GlobalParam.IsLocalNet)
            {
                // Local mode ignores pageIndex and pageSize and returns every item with an active
                // link to the case. Putting aw.scbz='0' in the WHERE clause drops rows that the
                // LEFT JOIN would add without a link.
                return DataConvert.ConvertObject2Model<List<T_Core_WP>>(DbSqlite.GetDataTable(string.Format("select * from T_Core_WP w LEFT JOIN T_Core_AJWP aw ON w.id = aw.wpid  where aw.scbz='0' and w.scbz='0' and aw.ajid='{0}'", EscapeSql(ajid)).ToString()));
            }
            else
            {
                // The paging values travel as strings, and the server's TotalSize feeds
                // iTotalCount.
                ResultResponse<WpDataListResponse> resp = DbServer.ApiClient.Execute(new GetAjWpDataListRequest() { Ajid = ajid, CurPage = pageIndex.ToString(), PageSize = pageSize.ToString() });
                if (resp.IsError)
                {
                    Logger.Fatal("调用案件物品接口异常：" + resp.ErrorFulMsg);
                    // A failed remote call returns null rather than an empty list, so callers must
                    // check for null.
                    return null;
                }

                iTotalCount = resp.Result.TotalSize;
                return resp.Result.WpDataList;
            }
        }

        /// <summary>
        /// 获取人员物品列表
        /// </summary>
        /// <param name="ryid">人员编号</param>
        /// <param name="pageIndex">页面索引</param>
        /// <param name="pageSize">页面大小</param>
        /// <param name="iTotalCount">总数</param>
        /// <returns>数据表</returns>
        public List<T_Core_WP> GetRYGoodsInfo(string ryid, int pageIndex, int pageSize, out int iTotalCount)
        {
            iTotalCount = 0;

            if (GlobalParam.IsLocalNet)
            {
                // Besides the item columns, the query returns the link id as rywpid plus ryid and
                // wpid; like the case query, it has no paging.
                return DataConvert.ConvertObject2Model<List<T_Core_WP>>(DbSqlite.GetDataTable(("select w.*,rw.id as rywpid,rw.ryid,rw.wpid from T_Core_WP w LEFT JOIN T_Core_RYWP rw ON w.id = rw.wpid  where rw.scbz='0' and w.scbz='0' and rw.ryid='" + EscapeSql(ryid) + "';").ToString()));
            }
            else
            {
                ResultResponse<WpDataListResponse> resp = DbServer.ApiClient.Execute(new GetRyWpDataListRequest() { Ryid = ryid, CurPage = pageIndex.ToString(), PageSize = pageSize.ToString() });
                if (resp.IsError)
                {
                    Logger.Fatal("调用人员物品接口异常：" + resp.ErrorFulMsg);
                    return null;
                }

                iTotalCount = resp.Result.TotalSize;
                return resp.Result.WpDataList;
            }
        }

        /// <summary>
        /// 删除物品信息
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>操作成功</returns>
        public bool DelGoodsInfo(string id)
        {
            if (GlobalParam.IsLocalNet)
            {
                // Deletion only flags the item; its case and person link rows keep their current
                // scbz.
                int iResult = DbSqlite.ExecuteNonQuery(("update T_Core_WP set scbz='1' where id='" + EscapeSql(id) + "';").ToString());
                if (iResult > 0)
                {
                    return true;
                }
                return false;
            }
            else
            {
                // Remote deletion goes by item id through DeleteWpDataByIdRequest.
                BaseResponse resp = DbServer.ApiClient.Execute(new DeleteWpDataByIdRequest() { Id = id });

                if (resp.IsError)
                {
                    Logger.Fatal("调用删除物品接口异常：" + resp.ErrorFulMsg);
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// 删除案件物品信息 
        /// </summary>
        /// <param name="ajid">ajid</param>
        /// <returns>操作状态</returns>
        public bool DelAjGoodsInfo(string ajid)
        {
            if (GlobalParam.IsLocalNet)
            {
                // Both statements run in one batch. The first flags every item ever linked to the
                // case, whatever that link's scbz, and then the case's link rows are flagged.
                // Items that are also linked to other cases or persons are flagged too.
                int iResult = DbSqlite.ExecuteNonQuery(("update T_Core_WP set scbz='1' where id IN(select wpid from T_Core_AJWP where ajid='" + EscapeSql(ajid) + "');update T_Core_AJWP set scbz='1' where ajid='" + EscapeSql(ajid) + "';").ToString());
                if (iResult > 0)
                {
                    return true;
                }
                return false;
            }
            else
            {
                // Remote mode sends nothing and reports false.
                return false;
            } 
        }

        /// <summary>
        /// 删除人员物品信息 
        /// </summary>
        /// <param name="ryid">ryid</param>
        /// <returns>操作状态</returns>
        public bool DelRYGoodsInfo(string ryid)
        {
            if (GlobalParam.IsLocalNet)
            {
                // Mirrors the case deletion using T_Core_RYWP: it flags the person's items and
                // then the person's links.
                int iResult = DbSqlite.ExecuteNonQuery(("update T_Core_WP set scbz='1' where id IN(select wpid from T_Core_RYWP where ryid='" + EscapeSql(ryid) + "');update T_Core_RYWP set scbz='1' where ryid='" + EscapeSql(ryid) + "';").ToString());
                if (iResult > 0)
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
        #endregion

        #region 物品转换方法
        /// <summary>
        /// 适配物品表到界面物品盘点展示Table
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns>新表</returns>
        public DataTable AdaptWPTable2Dgv(DataTable dt)
        {
            // Display columns are added only when missing, so calling the method again on the same
            // table does not throw on duplicate columns.
            if (!dt.Columns.Contains("XH"))
                dt.Columns.Add("XH");
            if (!dt.Columns.Contains("CCLXSHOW"))
                dt.Columns.Add("CCLXSHOW");
            if (!dt.Columns.Contains("GS"))
                dt.Columns.Add("GS");
            if (!dt.Columns.Contains("ZY"))
                dt.Columns.Add("ZY");

            // Serial numbers start at 1 and follow the table's current row order.
            int row = 1;
            // Every row needs CCLX and ID, plus the columns its branch reads: COUNTRY, CITY,
            // PROVINCE, CQZH, CQMJ and Address for "01"; YH, ZH and SAJE for "02"; MC and BZ
            // otherwise. A missing column makes the indexer throw.
            foreach (DataRow rd in dt.Rows)
            {
                rd["XH"] = row.ToString();
                rd["CCLXSHOW"] = DmDataTransEx.GetCclxName(rd["CCLX"].ToString());

                string wpLx = rd["CCLX"].ToString();
                // ZY is a one-line summary chosen by CCLX: location and title data for "01",
                // account data for "02", and name and remark for anything else.
                if (wpLx == "01")//房地产
                {
                    string country = string.Empty;
                    // The most specific filled level wins: the county name if COUNTRY is set, else
                    // the city, else the province, even when PROVINCE is empty.
                    if (!Convert.IsDBNull(rd["COUNTRY"]) && rd["COUNTRY"].ToString().Trim().Length > 0)//区县
                    {
                        country = DmDataTransEx.GetCountryName(rd["COUNTRY"].ToString());
                    }
                    else if (!Convert.IsDBNull(rd["CITY"]) && rd["CITY"].ToString().Trim().Length > 0)//市
                    {
                        country = DmDataTransEx.GetCityName(rd["CITY"].ToString());
                    }
                    else//省
                    {
                        country = DmDataTransEx.GetProvinceName(rd["PROVINCE"].ToString());
                    }

                    // Each optional part carries its own leading comma and label, so a null CQZH
                    // or CQMJ leaves no trace in the text.
                    string cqzh = Convert.IsDBNull(rd["CQZH"]) ? "" : string.Format("，产权证号：{0}", rd["CQZH"]);
                    string mj = Convert.IsDBNull(rd["CQMJ"]) ? "" : string.Format("，面积：{0}平方米", rd["CQMJ"]);

                    rd["ZY"] = string.Format("坐落：{0}{1}{2}{3}", country, rd["Address"], cqzh, mj);
                }
                else if (wpLx == "02")//银行存款
                {
                    rd["ZY"] = string.Format("银行：{0}，账号：{1}，金额：{2}", rd["YH"], rd["ZH"], rd["SAJE"]);
                }
                else//其他
                {
                    string bz = Convert.IsDBNull(rd["BZ"])?"":string.Format("，备注：{0}", rd["BZ"]);

                    rd["ZY"] = string.Format("名称：{0}{1}", rd["MC"],bz);
                }

                // Owner names (GS) come from the local link table, so GS is not filled in remote
                // mode.
                if (GlobalParam.IsLocalNet)
                {
                    string gs = string.Empty;
                    // One query per row reads the people actively linked to that item.
                    DataTable dtRY = DbSqlite.GetDataTable(("SELECT r.xm,r.rylx,r.dwmc FROM T_Core_RYWP rw LEFT JOIN T_Core_RY r ON rw.ryid = r.id WHERE rw.scbz = '0' and rw.wpid = '" + EscapeSql(rd["ID"].ToString()) + "';").ToString());
                    if (dtRY != null && dtRY.Rows.Count > 0)
                    {
                        foreach (DataRow rowRy in dtRY.Rows)
                        {
                            // People of type "02" are shown by unit name (dwmc) and all others by
                            // XM; each name is followed by 、.
                            if (rowRy["rylx"]?.ToString() == "02")//非自然人
                            {
                                gs += string.Format("{0}、", rowRy["dwmc"].ToString());
                            }
                            else
                            {
                                gs += string.Format("{0}、", rowRy["XM"].ToString());
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(gs))
                    {
                        // Substring drops the trailing separator, e.g. "A、B、" becomes "A、B".
                        rd["GS"] = gs.Substring(0, gs.Length - 1);
                    }
                    else
                    {
                        // When no linked people are found, the free-text QTRY column is shown
                        // instead.
                        rd["GS"] = rd["QTRY"].ToString();
                    }
                }

                row += 1;
            }
            // The same table instance is changed in place and returned.
            return dt;
        }
        #endregion
    }
}
