/*
 * Manages case records by branching every operation on GlobalParam.IsLocalNet: on a local network
 * it builds SQL text and runs it through DbSqlite, otherwise it sends a request object through
 * DbServer.ApiClient and logs any error response with Logger.Fatal. String values spliced into
 * local SQL pass through EscapeSql, and BuildInList turns a comma list into a quoted IN list.
 * Updates and restores call CheckIfAlreadyAjbh before writing and report a duplicate case number
 * as the code "103". Deletion and restore flip the scbz flag on a case and its records, so rows
 * are never removed. The list readers return DataTables that AdaptAJTable2Dgv and AdaptAYTable2Dgv
 * extend in place with display columns.
 */
using Talrilix.braderio.Model.Common.Core;
using Talrilix.Braderio.Bilu.Bll.Common;
using Talrilix.Braderio.Bilu.Bll.ServRequest.AJModule;
using Talrilix.braderio.Model.Bilu.Entity;
using Talrilix.Model.Bilu.Attribute;
using Talrilix.Report;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseDAL;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using FastReport;
using FastReport.Export.RichText;
using System;
using System.Data;
using System.Text;

namespace Talrilix.Braderio.Bilu.Bll.BaseModule
{
    /// <summary>
    /// 案件管理控制层操作类
    /// </summary>
    public class AJManageBsn
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value">原始值</param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubling each single quote keeps a value inside its SQL string literal; a null input
            // yields null, which AppendFormat and string concatenation render as empty text.
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// 将逗号分隔的编号列表转换为SQL IN子句中的字符串列表
        /// </summary>
        /// <param name="value">逗号分隔的编号，元素可带或不带单引号</param>
        /// <returns></returns>
        private static string BuildInList(string value)
        {
            // Null or empty input gives an empty string, so a caller's "in ({0})" becomes "in ()".
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            // Splitting on commas alone means a comma inside a value would split it into two
            // items.
            string[] items = value.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                string item = items[i].Trim();
                // Items already wrapped in quotes are unwrapped so they are not quoted twice, e.g.
                // "a, 'b' ,c'd" trims to a, 'b', c'd and ends as 'a','b','c''d'; a lone "'" is
                // shorter than two characters after the check and becomes ''''.
                if (item.Length >= 2 && item.StartsWith("'") && item.EndsWith("'"))
                {
                    item = item.Substring(1, item.Length - 2);
                }
                items[i] = "'" + EscapeSql(item) + "'";
            }
            return string.Join(",", items);
        }

        /// <summary>
        /// 新增案件信息
        /// </summary>
        /// <param name="ajInfo">案件数据对象</param>
        /// <returns></returns>
        public bool AddAJinfo(T_Core_AJ ajInfo)
        {
            // The local path inserts a row built from the model's properties and reports true only
            // when the statement affects at least one row.
            if (GlobalParam.IsLocalNet)
            {
                if (DbSqlite.ExecuteNonQuery(SqlBuilderHelper.BuildInsertSqlByModel(ajInfo).ToString(), true) > 0)
                {
                    return true;
                }
                return false;
            }
            else    //调用同步接口
            {
                SaveOrUpdateAjDataRequest req = new SaveOrUpdateAjDataRequest()
                {
                    AjInfo = ajInfo
                };
                // The remote path sends the same SaveOrUpdateAjDataRequest type that UpdateAJinfo
                // uses; a failed call is logged and reported as false.
                BaseResponse res = DbServer.ApiClient.Execute(req);
                if (res.IsError)
                {
                    Logger.Fatal("调用案件新增接口异常：" + res.ErrorFulMsg);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 修改案件信息
        /// </summary>
        /// <param name="ajInfo">案件数据对象</param>
        /// <returns>-1：数据库更新失败；0：成功；103：案件编号重复</returns>
        public string UpdateAJinfo(T_Core_AJ ajInfo)
        {
            if (GlobalParam.IsLocalNet)
            {
                // Passing the case's own Id excludes it from the check, so keeping an unchanged
                // number is not a clash; a clash returns "103" before any SQL runs.
                if (CheckIfAlreadyAjbh(ajInfo.Ajbh,ajInfo.Id))
                {
                    return "103";
                }
                // "0" when at least one row was updated and "-1" otherwise, matching the
                // documented codes.
                if (DbSqlite.ExecuteNonQuery(SqlBuilderHelper.BuildUpdateSqlByModel(ajInfo).ToString(), true) > 0)
                {
                    return "0";
                }
                return "-1";
            }
            else    //调用同步接口
            {
                SaveOrUpdateAjDataRequest req = new SaveOrUpdateAjDataRequest()
                {
                    AjInfo = ajInfo
                };
                // On the remote path both outcomes return the server's ErrorCode unchanged, so the
                // caller reads whatever code the server sent, including on success.
                BaseResponse res = DbServer.ApiClient.Execute(req);
                if (res.IsError)
                {
                    Logger.Fatal("调用案件保存更新接口异常：" + res.ErrorFulMsg); 
                    return res.ErrorCode;
                }
                return res.ErrorCode;
            }
        }
        /// <summary>
        /// 修改案件的案由信息
        /// </summary>
        /// <param name="ajid"></param>
        /// <param name="aybhStr"></param>
        /// <returns></returns>
        public bool UpdateAybhField(string ajid,string aybhStr)
        {
            if (GlobalParam.IsLocalNet)
            {
                StringBuilder stringBuilder = new StringBuilder();
                // Only the aybh column changes, and aybhStr is stored as one string exactly as
                // given.
                stringBuilder.AppendFormat("UPDATE T_Core_AJ SET aybh = '{0}' WHERE id = '{1}'",EscapeSql(aybhStr), EscapeSql(ajid));

                if (DbSqlite.ExecuteNonQuery(stringBuilder.ToString(), true) > 0)
                {
                    return true;
                }
                return false;
            }
            else    //调用同步接口
            {
                UpdateAybhDataRequest req = new UpdateAybhDataRequest()
                {
                    Ajid = ajid,
                    Aybh = aybhStr
                };
                // The remote request carries the id and the cause string; a failed call is logged
                // and reported as false.
                BaseResponse res = DbServer.ApiClient.Execute(req);
                if (res.IsError)
                {
                    Logger.Fatal("调用案由保存更新接口异常：" + res.ErrorFulMsg);
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// 删除案件信息
        /// </summary>
        /// <param name="ajid">案件编号</param>
        /// <returns></returns>
        public bool DelAJinfo(string ajid)
        {
            if (GlobalParam.IsLocalNet)
            {
                StringBuilder stringBuilder = new StringBuilder();
                // Deletion is soft: scbz becomes '1' on the case's records in T_BL_BL and on the
                // case itself, both statements going into one ExecuteNonQuery call, so
                // RestoreAJinfo can later reset them to '0'.
                stringBuilder.AppendFormat("update T_BL_BL set scbz='1' where ajid='{0}';", EscapeSql(ajid));
                stringBuilder.AppendFormat("update T_Core_AJ set scbz='1' where id='{0}';", EscapeSql(ajid));
                if (DbSqlite.ExecuteNonQuery(stringBuilder.ToString(), true) > 0)
                {
                    return true;
                }
                return false;
            }
            else    //调用同步接口
            {
                DeleteAjDataByIdRequest req = new DeleteAjDataByIdRequest()
                {
                    Id = ajid
                };
                // The remote request carries only the id; a failed call is logged and reported as
                // false.
                BaseResponse res = DbServer.ApiClient.Execute(req);
                if (res.IsError)
                {
                    Logger.Fatal("调用案件删除接口异常：" + res.ErrorFulMsg); 
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// 恢复案件
        /// </summary>
        /// <param name="ajid"></param>
        /// <param name="ajbh"></param>
        /// <returns></returns>
        public string RestoreAJinfo(string ajid, string ajbh = null)
        {
            if (GlobalParam.IsLocalNet)
            {
                // The number check runs only when the caller passes ajbh, and excludes this case's
                // own id; without ajbh the restore goes ahead whatever other live cases hold.
                if (ajbh != null)
                {
                    if (CheckIfAlreadyAjbh(ajbh, ajid))
                    {
                        return "103";
                    }
                }
                // Records and case are restored together by resetting scbz to '0', the reverse of
                // DelAJinfo.
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendFormat("update T_BL_BL set scbz='0' where ajid='{0}';", EscapeSql(ajid));
                stringBuilder.AppendFormat("update T_Core_AJ set scbz='0' where id='{0}';", EscapeSql(ajid));
                if (DbSqlite.ExecuteNonQuery(stringBuilder.ToString(), true) > 0)
                {
                    return "0";
                }
                return "-1";
            }
            else    //调用同步接口
            {
                // The remote request carries only the id, so ajbh is not checked on this path;
                // success always maps to "0" and failure to the server's ErrorCode.
                RestoreAjDataByIdRequest req = new RestoreAjDataByIdRequest()
                {
                    Id = ajid
                };
                BaseResponse res = DbServer.ApiClient.Execute(req);
                if (res.IsError)
                {
                    Logger.Fatal("调用案件恢复接口异常：" + res.ErrorFulMsg);
                    return res.ErrorCode;
                }
                return "0";
            }
        }
        /// <summary>
        /// 检测案件是否已制作过笔录,返回判断码0：不存在；1：本地中心存在；2：服务中心存在
        /// </summary>
        /// <param name="ajid">案件Id</param>
        /// <returns></returns>
        public string CheckIfAlreadyBL(string ajid)
        {
            if (GlobalParam.IsLocalNet)
            {
                // Checks run in order: a live row in T_BL_BL returns "1" before T_WS_Manage is
                // read, so "2" means no live T_BL_BL row but a live T_WS_Manage row.
                if (DbSqlite.ExecuteExist(string.Format("select id,ajid from T_BL_BL where scbz = '0' and ajid='{0}';", EscapeSql(ajid))))
                {
                    return "1";
                }

                if (DbSqlite.ExecuteExist(string.Format("select ID,AJID,SCBZ from T_WS_Manage where scbz = '0' and AJID = '{0}'", EscapeSql(ajid))))
                {
                    return "2";
                }
                return "0";
            }
            else    //调用同步接口
            {
                CheckIfAlreadyBLRequest req = new CheckIfAlreadyBLRequest()
                {
                    Ajid = ajid
                };
                // A failed call reports "0", the same as nothing found; otherwise the server's
                // ExistCode is passed through as is.
                ResultResponse<CheckBLResultResponse> res = DbServer.ApiClient.Execute<ResultResponse<CheckBLResultResponse>>(req);
                if (res.IsError)
                {
                    Logger.Fatal("调用判断案件是否已经制作过笔录接口异常：" + res.ErrorFulMsg);
                    return "0";
                }
                return res.Result.ExistCode;
            }
        }

        /// <summary>
        /// 检测案件编号是否已存在
        /// </summary>
        /// <param name="ajbh">案件编号</param>
        /// <param name="ajid">案件Id</param>
        /// <returns></returns>
        public bool CheckIfAlreadyAjbh(string ajbh, string ajid = null)
        {
            // An empty or null number is never treated as a duplicate and skips the query
            // entirely.
            if (string.IsNullOrEmpty(ajbh))
            {
                return false;
            }
            if (GlobalParam.IsLocalNet)
            {
                string sql = "select id,ajbh from T_Core_AJ where scbz = '0' and ajbh='" + EscapeSql(ajbh) + "'";
                // With ajid null the query matches any live case holding this number; with ajid it
                // excludes that case, so a case never clashes with itself.
                if (ajid != null)
                {
                    sql += " and id!='" + EscapeSql(ajid) + "';";
                }
                // Only live cases (scbz '0') count, so a number used by a soft-deleted case is
                // reported as free.
                if (DbSqlite.GetDataTable(sql).Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }
            else    //调用同步接口
            {
                CheckIfAlreadyAjbhRequest req = new CheckIfAlreadyAjbhRequest()
                {
                    Ajid = ajid,
                    Ajbh = ajbh
                };
                ResultResponse<CheckResultResponse> res = DbServer.ApiClient.Execute<ResultResponse<CheckResultResponse>>(req);
                if (res.IsError)
                {
                    Logger.Fatal("调用判断案件编号是否已存在接口异常：" + res.ErrorFulMsg);
                    // A failed call reports true, so callers such as UpdateAJinfo treat the number
                    // as taken and return "103" instead of writing.
                    return true;
                }
                // The comparison is exact and case-sensitive: any value other than "True",
                // including "true", counts as not existing.
                if (res.Result.IsExist == "True")
                {
                    return true;
                }
                return false;
            }
        }

        #region 获取案件列表

        /// <summary>
        /// 获取所有的所有案件列表
        /// </summary>
        /// <param name="pageIndex">当前页</param>
        /// <param name="pageSize">页面显示数量</param>
        /// <param name="iTotalCount">总数量</param>
        /// <param name="search">搜素条件</param>
        /// <returns>数据对象集合</returns>
        public DataTable GetAllAjInfo(int pageIndex, int pageSize, out int iTotalCount, T_AJ_Search search)
        {
            // Only a successful remote call sets iTotalCount; on the local path it stays 0 and the
            // query returns every matching row in one table without using pageIndex or pageSize.
            iTotalCount = 0;
            if (GlobalParam.IsLocalNet)
            {
                StringBuilder stringBuilder = new StringBuilder();
                // Rows are limited to cases whose yyz equals the logged-in user's id; bls starts
                // as the literal '0' so the column exists for the per-row counts filled in below.
                stringBuilder.AppendFormat("SELECT a.*, '0' as bls FROM T_Core_AJ a WHERE a.yyz='{0}'", BaseDataCache.Userinfo.UserID);
                if (!string.IsNullOrEmpty(search.Scbz))
                {
                    stringBuilder.AppendFormat(" and a.scbz = '{0}'", EscapeSql(search.Scbz));
                }
                
                if (!string.IsNullOrEmpty(search.Aylb))
                {
                    // Aylb is a prefix match on cause categories, e.g. Aylb "01" keeps cases whose
                    // aybh is the bh of any DM_AY row with AYLB starting "01".
                    stringBuilder.AppendFormat(" and a.aybh in (select bh from DM_AY where AYLB like '{0}%')", EscapeSql(search.Aylb));
                }

                if (!string.IsNullOrEmpty(search.Xsly))
                {
                    stringBuilder.AppendFormat(" and a.xsly = '{0}'", EscapeSql(search.Xsly));
                }

                if (!string.IsNullOrEmpty(search.Ajbh))
                {
                    // The text filters match anywhere in the field through '%value%'.
                    stringBuilder.AppendFormat(" and a.ajbh like '%{0}%'", EscapeSql(search.Ajbh));
                }
                if (!string.IsNullOrEmpty(search.Aybh))
                {
                    stringBuilder.AppendFormat(" and a.aybh like '%{0}%'", EscapeSql(search.Aybh));
                }
                if (!string.IsNullOrEmpty(search.Ajmc))
                {
                    stringBuilder.AppendFormat(" and a.ajmc like '%{0}%'", EscapeSql(search.Ajmc));
                }
                if (!string.IsNullOrEmpty(search.Badwmc))
                {
                    stringBuilder.AppendFormat(" and a.badwmc like '%{0}%'", EscapeSql(search.Badwmc));
                }
                if (!string.IsNullOrEmpty(search.DCzmc))
                {
                    stringBuilder.AppendFormat(" and a.dczmc like '%{0}%'", EscapeSql(search.DCzmc));
                }
                if (!string.IsNullOrEmpty(search.Cbr))
                {
                    // One Cbr value matches either of the two handler columns.
                    stringBuilder.AppendFormat(" and (a.cbr1 like '%{0}%' or a.cbr2 like '%{0}%')", EscapeSql(search.Cbr));
                }
                if (!string.IsNullOrEmpty(search.AfsjBegin))
                {
                    // The time bounds compare as strings, so they order correctly only when
                    // written in the same format as the stored afsj values.
                    stringBuilder.AppendFormat(" and a.afsj >= '{0}'", EscapeSql(search.AfsjBegin));
                }
                if (!string.IsNullOrEmpty(search.AfsjEnd))
                {
                    stringBuilder.AppendFormat(" and a.afsj <= '{0}'", EscapeSql(search.AfsjEnd));
                }
                stringBuilder.AppendFormat(" ORDER BY a.afsj DESC;");
                // Results are newest first by afsj.
                DataTable dataTable = DbSqlite.GetDataTable(stringBuilder.ToString());

                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    string ajid = string.Empty;
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        ajid = dataRow["id"]?.ToString();
                        // One scalar query per case replaces bls with the number of its
                        // non-deleted records in T_BL_BL.
                        dataRow["bls"] = DbSqlite.ExecuteScalar(string.Format("SELECT count(id) as bls FROM T_BL_BL WHERE scbz = '0' and ajid = '{0}'", EscapeSql(ajid)));
                    }
                }
                return dataTable;
            }
            else    //调用同步接口
            {
                // The remote request carries every filter except Aylb, with paging sent as
                // strings.
                GetAjDataListRequest req = new GetAjDataListRequest()
                {
                    Aybh = search.Aybh,
                    Ajbh = search.Ajbh,
                    Ajmc = search.Ajmc,
                    Cbr = search.Cbr,
                    Xsly = search.Xsly,
                    Badwmc = search.Badwmc,
                    Dczmc = search.DCzmc,
                    AfsjBegin = search.AfsjBegin,
                    AfsjEnd = search.AfsjEnd,
                    Scbz = search.Scbz,
                    CurPage = pageIndex.ToString(),
                    PageSize = pageSize.ToString()
                };
                ResultResponse<AjDataListResponse> res = DbServer.ApiClient.Execute<ResultResponse<AjDataListResponse>>(req);
                if (res.IsError)
                {
                    Logger.Fatal("调用案件接口异常：" + res.ErrorFulMsg);
                    // Null marks a failed call here, while the local path returns a table even
                    // when nothing matches.
                    return null;
                }
                iTotalCount = res.Result.TotalSize;
                // The server's total is passed back through iTotalCount and its list is converted
                // to a DataTable so both paths hand callers the same type.
                return DataConvert.ConvertObject2Model<DataTable>(res.Result.AjDataList);
            }
        }

        /// <summary>
        /// 根据Id获取案件信息
        /// </summary>
        /// <param name="ajid">案件编号</param>
        /// <returns></returns>
        public T_Core_AJ GetAjInfo(string ajid)
        {
            if (GlobalParam.IsLocalNet)
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendFormat("SELECT * FROM T_Core_AJ WHERE id = '{0}'", EscapeSql(ajid));
                // Indexing [0] requires at least one row with this id; any further rows with the
                // same id are dropped.
                return DataConvert.ConvertObject2ModelList<T_Core_AJ>(DbSqlite.GetDataTable(stringBuilder.ToString()))[0];
            }
            else    //调用同步接口
            {
                GetAjDataByIdRequest req = new GetAjDataByIdRequest()
                {
                    Id = ajid
                };
                ResultResponse<AjDataResponse> res = DbServer.ApiClient.Execute<ResultResponse<AjDataResponse>>(req);
                if (res.IsError)
                {
                    Logger.Fatal("调用案件接口异常：" + res.ErrorFulMsg);
                    return null;
                }
                // A failed call returns null, so callers must handle null on the remote path.
                return res.Result.AjData;
            }
        }

        /// <summary>
        /// 获取当前案件的案由列表
        /// </summary>
        /// <param name="ajid">案件Id</param>
        /// <param name="aybh">案由编号</param>
        /// <returns></returns>
        public DataTable GetAyList(string ajid,string aybh)
        {
            if (GlobalParam.IsLocalNet)
            {
                StringBuilder stringBuilder = new StringBuilder();
                // The comma list in aybh is expanded by BuildInList, and each listed DM_AY row is
                // paired with the case row (matched on id and current user), so every result row
                // also carries the case's full aybh string.
                stringBuilder.AppendFormat(
                    @"SELECT a.aybh,y.* FROM T_Core_AJ a ,DM_AY y WHERE y.bh in ({2}) and a.id = '{0}' AND a.yyz='{1}'",
                    EscapeSql(ajid), BaseDataCache.Userinfo.UserID, BuildInList(aybh));
                return DbSqlite.GetDataTable(stringBuilder.ToString());
            }
            else    //调用同步接口
            {
                // This branch also reads the local DbSqlite copy of DM_AY instead of calling the
                // service, and returns only DM_AY columns with no case or user filter.
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendFormat(
                    @"SELECT y.* FROM DM_AY y WHERE y.bh in ({0})",
                    BuildInList(aybh));
                return DbSqlite.GetDataTable(stringBuilder.ToString());
            }
        }

        /// <summary>
        /// 适配DataGrid数据源
        /// </summary>
        /// <param name="dt">数据集</param>
        public DataTable AdaptAJTable2Dgv(DataTable dt)
        {
            // Display columns are added only when absent, so calling this again on the same table
            // just overwrites their values.
            if (!dt.Columns.Contains("XH"))
            {
                dt.Columns.Add("XH");
            }
            if (!dt.Columns.Contains("AYMC"))
            {
                dt.Columns.Add("AYMC");
            }
            if (!dt.Columns.Contains("AFSJSHOW"))
            {
                dt.Columns.Add("AFSJSHOW");
            }
            if (!dt.Columns.Contains("ZT"))
            {
                dt.Columns.Add("ZT");
            }

            if (!dt.Columns.Contains("XslyShow"))
            {
                dt.Columns.Add("XslyShow");
            }

            if (!dt.Columns.Contains("CBR"))
            {
                dt.Columns.Add("CBR");
            }

            // XH numbers rows from 1 in their current order, e.g. the newest case first for local
            // results.
            int i = 1;
            foreach (DataRow dr in dt.Rows)
            {
                dr["XH"] = i.ToString();
                // DataTable column lookup falls back to case-insensitive matching, so "AYBH" reads
                // the lowercase aybh column from the SQL result; AYBH, AFSJ, XSLY, CBR1, CBR2 and
                // SCBZ must exist or the indexer throws.
                dr["AYMC"] = DmDataTrans.GetAYName(dr["AYBH"].ToString());
                dr["AFSJSHOW"] = DataConvert.FourtToDate(dr["AFSJ"].ToString());
                dr["XslyShow"] = DmDataTransEx.GetXslyName(dr["XSLY"].ToString());
                // CBR joins both handlers as "x,y" when both are set, otherwise shows whichever
                // one is set, and stays empty when neither is.
                if (!string.IsNullOrEmpty(dr["CBR1"]?.ToString()) && !string.IsNullOrEmpty(dr["CBR2"]?.ToString()))
                {
                    dr["CBR"] = string.Format("{0},{1}",dr["CBR1"].ToString(),dr["CBR2"].ToString());
                }
                else if (!string.IsNullOrEmpty(dr["CBR1"]?.ToString()))
                {
                    dr["CBR"] = dr["CBR1"].ToString();
                }
                else if (!string.IsNullOrEmpty(dr["CBR2"]?.ToString()))
                {
                    dr["CBR"] = dr["CBR2"].ToString();
                }
                // Any SCBZ other than "0", including empty, is shown as 作废.
                dr["ZT"] = dr["SCBZ"].ToString() == "0" ? "正常" : "作废";
                i++;
            }
            // The same table instance is returned after being modified in place.
            return dt;
        }

        /// <summary>
        /// 适配案由数据源
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable AdaptAYTable2Dgv(DataTable dt)
        {
            if (!dt.Columns.Contains("XH"))
            {
                dt.Columns.Add("XH");
            }
            if (!dt.Columns.Contains("AYLBSHOW"))
            {
                dt.Columns.Add("AYLBSHOW");
            }
            int i = 1;
            foreach (DataRow dr in dt.Rows)
            {
                // XH numbers rows from 1, the same as AdaptAJTable2Dgv.
                dr["XH"] = i.ToString();
                string aylb = dr["AYLB"].ToString();
                string aylbStr = string.Empty;
                // Walks up the category chain in DataCache.dm_aylb: each step prepends "[mc]-" for
                // the current code and moves to its parent code in ph, stopping when a code is not
                // found or ph is empty.
                do
                {
                    DataRow[] aylbRows = DataCache.dm_aylb.Select(string.Format(" dm = '{0}'",aylb));
                    if (aylbRows == null || aylbRows.Length == 0)
                    {
                        aylb = string.Empty;
                    }
                    else
                    {
                        aylbStr = string.Format("[{0}]-{1}",aylbRows[0]["mc"].ToString(),aylbStr);
                        aylb = aylbRows[0]["ph"].ToString();
                    }
                }while (!string.IsNullOrEmpty(aylb));
                // Example: a code with mc X whose parent has mc Y and an empty ph gives "[X]-"
                // then "[Y]-[X]-", and dropping the last character leaves "[Y]-[X]"; an unknown
                // code leaves the column empty.
                dr["AYLBSHOW"] = aylbStr.Length > 0 ? aylbStr.Substring(0, aylbStr.Length - 1) : string.Empty;
                i++;
            }
            return dt;
        }
        #endregion

    }
}
