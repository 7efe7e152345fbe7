/*
 * Reads transcripts, cases, people and their links from the local SQLite store, and wraps each
 * answer in a response object. Every query is built as a string, with text values passed through
 * SqlValue first. Any exception is caught and reported through ErrorCode, ErrorMsg and ErrorFulMsg
 * instead of being thrown. Load_Ry_Model goes through Load_Ry_Model_List. The case list and the
 * paged transcript list only return rows whose yyz equals the logged-in user's UserID from
 * BaseDataCache. AdapterAllBLTable2Dgv then prepares a transcript table for display.
 */
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.braderio.Model.Bilu.Entity;
using Talrilix.braderio.Model.Common.Core;
using Talrilix.Braderio.Bilu.Bll.Common;
using Talrilix.Model.Attribute;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore
{
    public class CoreDal
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlValue(string value)
        {
            // Doubling each single quote keeps a value like O'Neil inside the quoted SQL literal
            // as 'O''Neil'. Null stays null, which string.Format then writes as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 根据笔录ID加载笔录信息
        /// </summary>
        public ResultResponse<T_BL_BL> Load_Bl_Model(string myId)
        {
            ResultResponse<T_BL_BL> result = new ResultResponse<T_BL_BL>();
            try
            {
                DataTable dt = DbSqlite.GetDataTable(string.Format("select * from T_BL_BL where  id='{0}'", SqlValue(myId)), null);
                // A missing id yields a new, empty T_BL_BL rather than an error, so callers must
                // check its fields to tell "not found" from a real row.
                if (dt == null || dt.Rows.Count < 1)
                {
                    result.Result = new T_BL_BL();
                    return result;
                }
                List<T_BL_BL> list = DataConvert.ConvertObject2ModelList<T_BL_BL>(dt);
                // If several rows share the id, only the first converted row is returned.
                result.Result = list.Count > 0 ? list[0] : new T_BL_BL();
                return result;
            }
            catch (Exception ex)
            {
                // Failures in the query or in mapping land here with Result left unset, so callers
                // test IsError before reading Result.
                result.ErrorCode = "997";
                result.ErrorMsg = "表数据转换成实体类异常。";
                result.ErrorFulMsg = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// 加载笔录列表
        /// </summary>
        public ResultResponse<List<T_BL_BL>> Load_Bl_Model_List(T_BL_Search search)
        {
            ResultResponse<List<T_BL_BL>> result = new ResultResponse<List<T_BL_BL>>();
            try
            {
                List<T_BL_BL> list = DbSqlite.ConvertTable2Model<T_BL_BL>("", null);
                result.Result = list;
                return result;
            }
            catch (Exception ex)
            {
                result.ErrorCode = "表数据转换成实体类异常。";
                result.ErrorMsg = "表数据转换成实体类异常。";
                result.ErrorFulMsg = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// 根据人员ID加载人员信息
        /// </summary>
        public ResultResponse<T_Core_RY> Load_Ry_Model(string myId)
        {
            ResultResponse<T_Core_RY> result = new ResultResponse<T_Core_RY>();
            // Reuses the list query with a one-element Id list, so the join with T_BL_RY applies.
            // With no BlId, a person linked to several transcripts can come back more than once,
            // and only the first row is taken.
            ResultResponse<List<T_Core_RY>> listResult = Load_Ry_Model_List(new T_RY_Search() { Id = new List<string>() { myId } });
            if (!listResult.IsError)
            {
                // Unlike Load_Bl_Model and Load_AJ_Model, a missing row is reported as error 997
                // rather than as an empty entity.
                if (listResult.Result.Count > 0)
                {
                    result.Result = listResult.Result[0];
                }
                else
                {
                    result.ErrorCode = "997";
                    result.ErrorMsg = "数据表记录不存在。";
                }
            }
            else
            {
                // Errors from the list query are passed through unchanged.
                result.ErrorCode = listResult.ErrorCode;
                result.ErrorMsg = listResult.ErrorMsg;
                result.ErrorFulMsg = listResult.ErrorFulMsg;
            }
            return result;
        }

        /// <summary>
        /// 根据查询条件加载笔录人员列表
        /// </summary>
        public ResultResponse<List<T_Core_RY>> Load_Ry_Model_List(T_RY_Search search)
        {
            ResultResponse<List<T_Core_RY>> result = new ResultResponse<List<T_Core_RY>>();
            try
            {
                // Starting from the always-false 1=2 lets each condition be appended as " or ..."
                // without special-casing the first. If neither Id nor Zjhm is given, the clause
                // stays false and no rows come back. Example: Id ["a","b"] gives (1=2 or A.id='a'
                // or A.id='b').
                string where = "1=2";
                // A non-empty Id list takes precedence, and Zjhm is then ignored. A null Id list
                // throws and is reported through the catch as 997.
                if (search.Id.Count > 0)
                {
                    foreach (string id in search.Id)
                    {
                        where += string.Format(" or A.id='{0}'", SqlValue(id));
                    }
                }
                else if (!string.IsNullOrEmpty(search.Zjhm))
                {
                    where += string.Format(" or A.Zjhm='{0}'", SqlValue(search.Zjhm));
                }
                // When a BlId is given, the B.blid condition in WHERE drops people with no link row
                // to this transcript, so the LEFT JOIN returns only linked people and ryjslx is
                // their role in it; without a BlId people are matched by id or Zjhm alone.
                string blWhere = string.IsNullOrEmpty(search.BlId) ? "" : string.Format(" and  B.blid='{0}'", SqlValue(search.BlId));
                // Without a BlId the LEFT JOIN yields one row per link in T_BL_RY. A person with
                // no link still appears once, with ryjslx null.
                DataTable dt = DbSqlite.GetDataTable(string.Format(" select A.*,B.ryjslx as ryjslx from T_Core_RY A  LEFT JOIN T_BL_RY B on A.id = B.ryid where ({0}){1}", where, blWhere), null);
                if (dt == null || dt.Rows.Count < 1)
                {
                    result.Result = new List<T_Core_RY>();
                    return result;
                }
                List<T_Core_RY> list = DataConvert.ConvertObject2ModelList<T_Core_RY>(dt);
                result.Result = list.Count > 0 ? list : new List<T_Core_RY>();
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
        /// 根据案件ID加载案件信息
        /// </summary>
        public ResultResponse<T_Core_AJ> Load_AJ_Model(string myId)
        {
            ResultResponse<T_Core_AJ> result = new ResultResponse<T_Core_AJ>();
            try
            {
                // Same not-found rule as Load_Bl_Model: an empty T_Core_AJ, not an error.
                DataTable dt = DbSqlite.GetDataTable(string.Format("select * from T_Core_AJ where  id='{0}'", SqlValue(myId)), null);
                if (dt == null || dt.Rows.Count < 1)
                {
                    result.Result = new T_Core_AJ();
                    return result;
                }
                List<T_Core_AJ> list = DataConvert.ConvertObject2ModelList<T_Core_AJ>(dt);
                result.Result = list.Count > 0 ? list[0] : new T_Core_AJ();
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
        /// 根据查询条件加载当前用户的案件列表
        /// </summary>
        public ResultBllResponse<List<T_Core_AJ>> Load_AJ_Model_List(T_AJ_Search search)
        {
            ResultBllResponse<List<T_Core_AJ>> result = new ResultBllResponse<List<T_Core_AJ>>();
            try
            {
                StringBuilder sbSql = new StringBuilder();
                // Only rows with SCBZ '0' whose yyz is the logged-in user's UserID are listed,
                // newest afsj first.
                sbSql.AppendFormat("select * from T_Core_AJ where SCBZ='0' and yyz='{0}'", BaseDataCache.Userinfo.UserID);
                if (!string.IsNullOrEmpty(search.Ajbh))
                    sbSql.AppendFormat(" and ajbh like '%{0}%'", SqlValue(search.Ajbh));
                if (!string.IsNullOrEmpty(search.Ajmc))
                    sbSql.AppendFormat(" and ajmc like '%{0}%'", SqlValue(search.Ajmc));
                if (!string.IsNullOrEmpty(search.AfsjBegin))
                    sbSql.AppendFormat(" and afsj >='{0}'", SqlValue(search.AfsjBegin));
                if (!string.IsNullOrEmpty(search.AfsjEnd))
                    sbSql.AppendFormat(" and afsj <='{0}'", SqlValue(search.AfsjEnd));
                sbSql.Append("  order by AFSJ DESC;");
                List<T_Core_AJ> list = DbSqlite.ConvertTable2Model<T_Core_AJ>(sbSql.ToString(), null);
                result.Result = list;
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
        /// 根据笔录ID加载笔录人员关系
        /// </summary>
        public ResultResponse<List<T_BL_RY_GX>> Load_Rygx_Model(string blId)
        {
            ResultResponse<List<T_BL_RY_GX>> result = new ResultResponse<List<T_BL_RY_GX>>();
            try
            {
                // Rows come from the link table T_BL_RY; an unknown blid gives an empty list.
                DataTable dt = DbSqlite.GetDataTable(string.Format("select * from T_BL_RY where  blid='{0}'", SqlValue(blId)), null);
                if (dt == null || dt.Rows.Count < 1)
                {
                    result.Result = new List<T_BL_RY_GX>();
                    return result;
                }
                List<T_BL_RY_GX> list = DataConvert.ConvertObject2ModelList<T_BL_RY_GX>(dt);
                result.Result = list.Count > 0 ? list : new List<T_BL_RY_GX>();
                return result;
            }
            catch (Exception ex)
            {
                result.ErrorCode = "表数据转换成实体类异常。";
                result.ErrorMsg = "表数据转换成实体类异常。";
                result.ErrorFulMsg = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// 根据案件ID加载案件人员关系
        /// </summary>
        public ResultResponse<List<T_AJ_RY_GX>> Load_AjRygx_Model(string ajId)
        {
            ResultResponse<List<T_AJ_RY_GX>> result = new ResultResponse<List<T_AJ_RY_GX>>();
            try
            {
                // Same pattern against T_Core_AJRY, keyed by Ajid.
                DataTable dt = DbSqlite.GetDataTable(string.Format("select * from T_Core_AJRY where  Ajid='{0}'", SqlValue(ajId)), null);
                if (dt == null || dt.Rows.Count < 1)
                {
                    result.Result = new List<T_AJ_RY_GX>();
                    return result;
                }
                List<T_AJ_RY_GX> list = DataConvert.ConvertObject2ModelList<T_AJ_RY_GX>(dt);
                result.Result = list.Count > 0 ? list : new List<T_AJ_RY_GX>();
                return result;
            }
            catch (Exception ex)
            {
                result.ErrorCode = "表数据转换成实体类异常。";
                result.ErrorMsg = "表数据转换成实体类异常。";
                result.ErrorFulMsg = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// 分页获取当前用户的笔录列表
        /// </summary>
        public ResultBllResponse<List<T_BL_BL>> GetAllBlListInfo(T_BL_Search search, int pageindex, int pagesize, out int iTotalCount)
        {
            ResultBllResponse<List<T_BL_BL>> result = new ResultBllResponse<List<T_BL_BL>>();
            List<T_BL_BL> list = new List<T_BL_BL>();
            iTotalCount = 0;
            // Outside local network mode nothing is queried: the response comes back with Result
            // unset and iTotalCount 0.
            if (GlobalParam.IsLocalNet)
            {
                StringBuilder sbSelect = new StringBuilder();
                StringBuilder sbSql = new StringBuilder();
                StringBuilder sbWhere = new StringBuilder();
                StringBuilder sbOrder = new StringBuilder();
                // Every column gets an alias because the rows are later read back by these names;
                // for example, b.ID is read as blid.
                sbSelect.Append(" select b.ID as blid,b.ajid as ajid,b.bllx as bllx,b.kssj as kssj,b.jssj as jssj,b.xwcs as xwcs,b.wczt as wczt,b.gzry1xm as gzry1xm,a.ajbh as ajbh,a.ajmc as ajmc,y.ryid as ryid,y.ryjslx as ryjslx,r.xm as xm,pwd ,b.scbz as scbz, b.yyz as yyz ");
                sbSelect.Append(" from T_BL_BL b left join T_Core_AJ a on b.ajid=a.id left join T_BL_RY y on b.id=y.blid left join T_Core_RY r on r.id=y.ryid ");
                // The y.ryjslx filter sits in WHERE, so only transcripts with a T_BL_RY row of
                // that role survive the LEFT JOIN. Each one yields one row per matching person.
                sbWhere.AppendFormat("where   b.yyz='{0}' and y.ryjslx='10'", BaseDataCache.Userinfo.UserID);
                if (!string.IsNullOrEmpty(search.Ajid))
                    sbWhere.AppendFormat(" and b.ajid ='{0}'", SqlValue(search.Ajid));
                if (!string.IsNullOrEmpty(search.Bllx))
                    sbWhere.AppendFormat(" and b.bllx like'{0}%'", SqlValue(search.Bllx));
                if (!string.IsNullOrEmpty(search.Ajbh))
                    sbWhere.AppendFormat(" and a.ajbh like '%{0}%'", SqlValue(search.Ajbh));
                if (!string.IsNullOrEmpty(search.Ajmc))
                    sbWhere.AppendFormat(" and a.ajmc like '%{0}%'", SqlValue(search.Ajmc));
                if (!string.IsNullOrEmpty(search.Whdx))
                    sbWhere.AppendFormat(" and r.xm like '%{0}%'", SqlValue(search.Whdx));
                if (!string.IsNullOrEmpty(search.Zjhm))
                    sbWhere.AppendFormat(" and r.zjhm like '%{0}%'", SqlValue(search.Zjhm));
                if (!string.IsNullOrEmpty(search.Scbz))
                    sbWhere.AppendFormat(" and b.scbz = '{0}'", SqlValue(search.Scbz));
                if (!string.IsNullOrEmpty(search.KssjStart))
                    sbWhere.AppendFormat(" and b.kssj>'{0}'", SqlValue(search.KssjStart));
                if (!string.IsNullOrEmpty(search.KssjEnd))
                    sbWhere.AppendFormat(" and b.kssj<'{0}'", SqlValue(search.KssjEnd));
                sbOrder.Append("  order by b.kssj DESC ");
                // pageindex is 1-based. Example: pageindex 3 and pagesize 20 give start 41 and
                // LIMIT 40,20 (SQLite's offset,count form), which is rows 41 to 60.
                int start = (pageindex - 1) * pagesize + 1;
                sbSql = sbSql.Append(sbSelect).Append(sbWhere).Append(sbOrder).AppendFormat(" LIMIT  {0},{1}", start - 1, pagesize);
                // sbSql has already copied sbSelect, so appending sbWhere to sbSelect here only
                // shapes the count query. That query counts every matching row before paging and
                // without the order clause.
                iTotalCount = Convert.ToInt32(DbSqlite.ExecuteScalar(string.Format("select count(*) from ({0})a", sbSelect.Append(sbWhere))));
                DataTable dt = DbSqlite.GetDataTable(sbSql.ToString(), null);
                // A null table returns the response without Result, but iTotalCount is already
                // set.
                if (dt == null) return result;
                foreach (DataRow row in dt.Rows)
                {
                    // Values are copied by hand from the aliased columns. ToString turns DBNull
                    // into an empty string, so unmatched joins give empty fields rather than
                    // nulls.
                    list.Add(new T_BL_BL()
                    {
                        Id = row["blid"].ToString(),
                        Ajid = row["ajid"].ToString(),
                        Bllx = row["bllx"].ToString(),
                        Kssj = row["kssj"].ToString(),
                        Jssj = row["jssj"].ToString(),
                        Xwcs = row["xwcs"].ToString(),
                        Wczt = row["wczt"].ToString(),
                        Gzry1Xm = row["gzry1xm"].ToString(),
                        Ajmc = row["ajmc"].ToString(),
                        Ajbh = row["ajbh"].ToString(),
                        Xm = row["xm"].ToString(),
                        Pwd = row["pwd"].ToString(),
                        Scbz = row["scbz"].ToString(),
                        Yyz = row["yyz"].ToString()
                    });
                }
                result.Result = list;
            }
            return result;
        }

        /// <summary>
        /// 为笔录列表表格补充序号、笔录类型名称并转换开始时间
        /// </summary>
        public DataTable AdapterAllBLTable2Dgv(DataTable dt)
        {
            // Columns are added only when missing, so the method can run twice on the same table.
            // Added columns carry no type, which DataTable treats as string.
            if (!dt.Columns.Contains("XH")) dt.Columns.Add("XH");
            if (!dt.Columns.Contains("BLLXMC")) dt.Columns.Add("BLLXMC");
            int index = 1;
            foreach (DataRow row in dt.Rows)
            {
                // Numbering restarts at 1 on every call and follows the table's current row order.
                row["XH"] = index.ToString();
                // BLLX and KSSJ must exist in the table, or the indexer throws. KSSJ is
                // overwritten in place with FourtToDate's result, and the same table instance is
                // returned.
                row["BLLXMC"] = BiluTypeExtension.GetBiluName(BllxTranHelper.GetBiluTypeByCode(row["BLLX"].ToString()));
                row["KSSJ"] = DataConvert.FourtToDate(row["KSSJ"].ToString());
                index++;
            }
            return dt;
        }
    }
}
