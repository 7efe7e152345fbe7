/*
 * Reads collection-item definitions and related lookup rows from a SQLite store through DbSqlite.
 * It returns them as DataTables, DataRow arrays, strings or nested dictionaries. GetDictionary is
 * the core path: it queries T_F01 rows for a template number, attaches each row's T_F0101 and
 * T_F02 children (and each T_F02 row's T_F0201 children), and writes everything into one JSON
 * text. It then hands that text to jsonToDictionary, which turns objects into Dictionary<string,
 * object> and arrays into List<object> recursively. GenDictionary calls GetDictionary once, or
 * once per related template found in T_G01. The query methods catch exceptions, log them through
 * Logger and return null or an empty value instead of throwing; the class has no fields, so calls
 * share no state and need no order.
 */
namespace Talrilix.Braderio.Bilu.Bll.WenShuCore {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using TalriLix.BaseDAL;
    using TalriLix.BaseUtils;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    
    
    /// <summary>
    /// Stateless: every method works only from its arguments and the database, so one instance can
    /// serve any number of calls.
    /// </summary>
    public class CollectionDataBsn {
        
        /// <summary>
        /// 根据文书编号获取采集项数据,封装成字典
        /// </summary>
        public Dictionary<string, object> GetDictionary(string wsbh) {
            Dictionary<string, object> dic = null;
            // Stays empty when T_F01 has no matching rows; jsonToDictionary then finds no leading
            // "{" and returns an empty dictionary.
            string strJson = "";
            string strSql = ("SELECT * from T_F01 where wsmbbh = \'" 
                        + (EscapeSql(wsbh) + "\' order by sx desc;"));
            try {
                DataTable dtF01 = DbSqlite.GetDataTable(strSql, null);
                if (((dtF01 != null) 
                            && (dtF01.Rows.Count > 0))) {
                    strJson = "{\"cjxList\":[";
                    foreach (DataRow drF01 in dtF01.Rows) {
                        // Every column is read with ToString, so a database NULL (DBNull) becomes
                        // an empty string, and every value below, numbers and dates included, is
                        // written as a JSON string. xwId also keys the two child queries further
                        // down.
                        string xwId = drF01["id"].ToString();
                        string xwbh = drF01["xwbh"].ToString();
                        // DataTable column lookup falls back to a case-insensitive match, so names
                        // such as "Wsmbbh" and "GXKG" find their columns whatever case they are
                        // stored in.
                        string wsmbbh = drF01["Wsmbbh"].ToString();
                        string sx = drF01["sx"].ToString();
                        string xwnr = drF01["xwnr"].ToString();
                        string hdlx = drF01["hdlx"].ToString();
                        string jygz = drF01["jygz"].ToString();
                        string sjly = drF01["sjly"].ToString();
                        string sfqtyx = drF01["sfqtyx"].ToString();
                        string yxlx = drF01["yxlx"].ToString();
                        string sfdfdy = drF01["sfdfdy"].ToString();
                        string sydy = drF01["sydy"].ToString();
                        string sfyx = drF01["sfyx"].ToString();
                        string yxqssj = drF01["yxqssj"].ToString();
                        string yxzzsj = drF01["yxzzsj"].ToString();
                        string zhgxsj = drF01["zhgxsj"].ToString();
                        string gxkg = drF01["GXKG"].ToString();
                        string tcmb = drF01["tcmb"].ToString();
                        string qjjg = drF01["qjjg"].ToString();
                        string dw = drF01["dw"].ToString();
                        string bz = drF01["bz"].ToString();
                        string lmjh = drF01["lmjh"].ToString();
                        string zdhs = drF01["zdhs"].ToString();
                        string cjxbh = drF01["cjxbh"].ToString();
                        string cjxjc = drF01["cjxjc"].ToString();
                        string plxx = drF01["plxx"].ToString();
                        string sszt = drF01["sszt"].ToString();
                        string szdw = drF01["szdw"].ToString();
                        string sfdx = drF01["sfdx"].ToString();
                        string bhzd = drF01["bhzd"].ToString();
                        // The separator is decided by comparing with the bare header. For the
                        // first row the text still equals "{\"cjxList\":[" and gets no comma; from
                        // the second row on it differs, so each later object is preceded by ",".
                        // Example: two rows give {"cjxList":[{...},{...}]}.
                        if ((strJson != "{\"cjxList\":[")) {
                            strJson = (strJson + ",");
                        }
                        
                        // JsonEsc escapes quotes, backslashes and control characters inside each
                        // value, so text such as a"b cannot end the string literal early.
                        strJson = (strJson + "{");
                        strJson = (strJson
                                    + ("\"id\":\"" 
                                    + (JsonEsc(xwId) + "\",")));
                        strJson = (strJson
                                    + ("\"xwbh\":\"" 
                                    + (JsonEsc(xwbh) + "\",")));
                        strJson = (strJson
                                    + ("\"wsmbbh\":\"" 
                                    + (JsonEsc(wsmbbh) + "\",")));
                        strJson = (strJson
                                    + ("\"sx\":\"" 
                                    + (JsonEsc(sx) + "\",")));
                        strJson = (strJson
                                    + ("\"xwnr\":\"" 
                                    + (JsonEsc(xwnr) + "\",")));
                        strJson = (strJson
                                    + ("\"hdlx\":\"" 
                                    + (JsonEsc(hdlx) + "\",")));
                        strJson = (strJson
                                    + ("\"jygz\":\"" 
                                    + (JsonEsc(jygz) + "\",")));
                        strJson = (strJson
                                    + ("\"sjly\":\"" 
                                    + (JsonEsc(sjly) + "\",")));
                        strJson = (strJson
                                    + ("\"sfqtyx\":\"" 
                                    + (JsonEsc(sfqtyx) + "\",")));
                        strJson = (strJson
                                    + ("\"yxlx\":\"" 
                                    + (JsonEsc(yxlx) + "\",")));
                        strJson = (strJson
                                    + ("\"sfdfdy\":\"" 
                                    + (JsonEsc(sfdfdy) + "\",")));
                        strJson = (strJson
                                    + ("\"sydy\":\"" 
                                    + (JsonEsc(sydy) + "\",")));
                        strJson = (strJson
                                    + ("\"sfyx\":\"" 
                                    + (JsonEsc(sfyx) + "\",")));
                        strJson = (strJson
                                    + ("\"yxqssj\":\"" 
                                    + (JsonEsc(yxqssj) + "\",")));
                        strJson = (strJson
                                    + ("\"yxzzsj\":\"" 
                                    + (JsonEsc(yxzzsj) + "\",")));
                        strJson = (strJson
                                    + ("\"zhgxsj\":\"" 
                                    + (JsonEsc(zhgxsj) + "\",")));
                        strJson = (strJson
                                    + ("\"gxkg\":\"" 
                                    + (JsonEsc(gxkg) + "\",")));
                        strJson = (strJson
                                    + ("\"tcmb\":\"" 
                                    + (JsonEsc(tcmb) + "\",")));
                        strJson = (strJson
                                    + ("\"gjjg\":\"" 
                                    + (JsonEsc(qjjg) + "\",")));
                        strJson = (strJson
                                    + ("\"dw\":\"" 
                                    + (JsonEsc(dw) + "\",")));
                        strJson = (strJson
                                    + ("\"bz\":\"" 
                                    + (JsonEsc(bz) + "\",")));
                        strJson = (strJson
                                    + ("\"lmjh\":\"" 
                                    + (JsonEsc(lmjh) + "\",")));
                        strJson = (strJson
                                    + ("\"zdhs\":\"" 
                                    + (JsonEsc(zdhs) + "\",")));
                        strJson = (strJson
                                    + ("\"cjxbh\":\"" 
                                    + (JsonEsc(cjxbh) + "\",")));
                        strJson = (strJson
                                    + ("\"cjxjc\":\"" 
                                    + (JsonEsc(cjxjc) + "\",")));
                        strJson = (strJson
                                    + ("\"plxx\":\"" 
                                    + (JsonEsc(plxx) + "\",")));
                        strJson = (strJson
                                    + ("\"sszt\":\"" 
                                    + (JsonEsc(sszt) + "\",")));
                        strJson = (strJson
                                    + ("\"szdw\":\"" 
                                    + (JsonEsc(szdw) + "\",")));
                        strJson = (strJson
                                    + ("\"sfdx\":\"" 
                                    + (JsonEsc(sfdx) + "\",")));
                        // The last scalar property has no trailing comma. Each child array
                        // appended below therefore starts with its own leading comma, and the
                        // object is closed only after both child lookups.
                        strJson = (strJson
                                    + ("\"bhzd\":\"" 
                                    + (JsonEsc(bhzd) + "\"")));
                        // One T_F0101 query per T_F01 row, in ascending sx. Its rows become the
                        // "T_F0101" array, and the key is left out entirely when there are none,
                        // so consumers must test for the key rather than expect an empty list.
                        DataTable dtT_F0101 = DbSqlite.GetDataTable(("SELECT * from T_F0101 where xwid = \'" 
                                        + (EscapeSql(xwId) + "\' order by sx;")), null);
                        if (((dtT_F0101 != null) 
                                    && (dtT_F0101.Rows.Count > 0))) {
                            strJson = (strJson + ",\"T_F0101\":[");
                            string strT_F0101 = "";
                            foreach (DataRow drT_F0101 in dtT_F0101.Rows) {
                                string t_f0101Id = drT_F0101["id"].ToString();
                                string wtbh = drT_F0101["wtbh"].ToString();
                                string lx = drT_F0101["lx"].ToString();
                                string bhxx = drT_F0101["bhxx"].ToString();
                                string xx = drT_F0101["xx"].ToString();
                                string bhsx = drT_F0101["bhsx"].ToString();
                                string t_f0101Sx = drT_F0101["sx"].ToString();
                                string gdz = drT_F0101["gdz"].ToString();
                                string jsgs = drT_F0101["jsgs"].ToString();
                                string t_f0101Dw = drT_F0101["dw"].ToString();
                                string t_f0101Zhgxsj = drT_F0101["zhgxsj"].ToString();
                                // Here the separator test uses the length of the accumulated array
                                // text, which is empty before the first child and non-empty
                                // afterwards.
                                if ((strT_F0101.Length > 0)) {
                                    strT_F0101 = (strT_F0101 + ",");
                                }
                                
                                strT_F0101 = (strT_F0101 + "{");
                                strT_F0101 = (strT_F0101
                                            + ("\"id\":\"" 
                                            + (JsonEsc(t_f0101Id) + "\",")));
                                // The xwid property is taken from the parent T_F01 row's id rather
                                // than from the child row; the query's filter makes the two match.
                                strT_F0101 = (strT_F0101
                                            + ("\"xwid\":\"" 
                                            + (JsonEsc(xwId) + "\",")));
                                strT_F0101 = (strT_F0101
                                            + ("\"wtbh\":\"" 
                                            + (JsonEsc(wtbh) + "\",")));
                                strT_F0101 = (strT_F0101
                                            + ("\"lx\":\"" 
                                            + (JsonEsc(lx) + "\",")));
                                strT_F0101 = (strT_F0101
                                            + ("\"bhxx\":\"" 
                                            + (JsonEsc(bhxx) + "\",")));
                                strT_F0101 = (strT_F0101
                                            + ("\"xx\":\"" 
                                            + (JsonEsc(xx) + "\",")));
                                strT_F0101 = (strT_F0101
                                            + ("\"bhsx\":\"" 
                                            + (JsonEsc(bhsx) + "\",")));
                                strT_F0101 = (strT_F0101
                                            + ("\"sx\":\"" 
                                            + (JsonEsc(t_f0101Sx) + "\",")));
                                strT_F0101 = (strT_F0101
                                            + ("\"gdz\":\"" 
                                            + (JsonEsc(gdz) + "\",")));
                                strT_F0101 = (strT_F0101
                                            + ("\"jsgs\":\"" 
                                            + (JsonEsc(jsgs) + "\",")));
                                strT_F0101 = (strT_F0101
                                            + ("\"dw\":\"" 
                                            + (JsonEsc(t_f0101Dw) + "\",")));
                                strT_F0101 = (strT_F0101
                                            + ("\"zhgxsj\":\"" 
                                            + (JsonEsc(t_f0101Zhgxsj) + "\"")));
                                strT_F0101 = (strT_F0101 + "}");
                            }
                            
                            strJson = (strJson + (strT_F0101 + "]"));
                        }
                        
                        // T_F02 rows for the same T_F01 id become the "T_F02" array, again omitted
                        // when empty; each entry may carry its own nested T_F0201 list.
                        DataTable dtT_F02 = DbSqlite.GetDataTable(("SELECT * from T_F02 where xwid = \'" 
                                        + (EscapeSql(xwId) + "\' order by sx;")), null);
                        if (((dtT_F02 != null) 
                                    && (dtT_F02.Rows.Count > 0))) {
                            strJson = (strJson + ",\"T_F02\":[");
                            string strT_F02 = "";
                            foreach (DataRow drT_F02 in dtT_F02.Rows) {
                                // The T_F02 id is kept as xxbh because it is the key used below to
                                // look up this option's T_F0201 rows.
                                string xxbh = drT_F02["id"].ToString();
                                string t_f02Sx = drT_F02["sx"].ToString();
                                string jz = drT_F02["jz"].ToString();
                                string hdxznr = drT_F02["hdxznr"].ToString();
                                string sfmr = drT_F02["sfmr"].ToString();
                                string t_f02Sfqtyx = drT_F02["sfqtyx"].ToString();
                                string t_f02Yxlx = drT_F02["yxlx"].ToString();
                                string t_f02Sfyx = drT_F02["sfyx"].ToString();
                                string t_f02Zhgxsj = drT_F02["zhgxsj"].ToString();
                                string t_f02Gxkg = drT_F02["gxkg"].ToString();
                                if ((strT_F02.Length > 0)) {
                                    strT_F02 = (strT_F02 + ",");
                                }
                                
                                strT_F02 = (strT_F02 + "{");
                                strT_F02 = (strT_F02
                                            + ("\"id\":\"" 
                                            + (JsonEsc(xxbh) + "\",")));
                                strT_F02 = (strT_F02
                                            + ("\"xwid\":\"" 
                                            + (JsonEsc(xwId) + "\",")));
                                strT_F02 = (strT_F02
                                            + ("\"sx\":\"" 
                                            + (JsonEsc(t_f02Sx) + "\",")));
                                strT_F02 = (strT_F02
                                            + ("\"jz\":\"" 
                                            + (JsonEsc(jz) + "\",")));
                                strT_F02 = (strT_F02
                                            + ("\"hdxznr\":\"" 
                                            + (JsonEsc(hdxznr) + "\",")));
                                strT_F02 = (strT_F02
                                            + ("\"sfmr\":\"" 
                                            + (JsonEsc(sfmr) + "\",")));
                                strT_F02 = (strT_F02
                                            + ("\"sfqtyx\":\"" 
                                            + (JsonEsc(t_f02Sfqtyx) + "\",")));
                                strT_F02 = (strT_F02
                                            + ("\"yxlx\":\"" 
                                            + (JsonEsc(t_f02Yxlx) + "\",")));
                                strT_F02 = (strT_F02
                                            + ("\"sfyx\":\"" 
                                            + (JsonEsc(t_f02Sfyx) + "\",")));
                                strT_F02 = (strT_F02
                                            + ("\"zhgxsj\":\"" 
                                            + (JsonEsc(t_f02Zhgxsj) + "\",")));
                                strT_F02 = (strT_F02
                                            + ("\"gxkg\":\"" 
                                            + (JsonEsc(t_f02Gxkg) + "\"")));
                                // A third level runs one query per T_F02 row, matching
                                // T_F0201.XXBH to this row's id, and writes a "T_F0201" array
                                // inside the T_F02 object, omitted when empty. With r T_F01 rows
                                // and o T_F02 rows in total, GetDictionary runs 1 + 2r + o
                                // queries; for example, 3 rows with 2 options each gives 1 + 6 + 6
                                // = 13.
                                DataTable dtT_F0201 = DbSqlite.GetDataTable(("SELECT * from T_F0201 where XXBH = \'" 
                                                + (EscapeSql(xxbh) + "\' order by sx;")), null);
                                if (((dtT_F0201 != null) 
                                            && (dtT_F0201.Rows.Count > 0))) {
                                    strT_F02 = (strT_F02 + ",\"T_F0201\":[");
                                    string strT_F0201 = "";
                                    foreach (DataRow drT_F0201 in dtT_F0201.Rows) {
                                        string t_f0201Xxbh = drT_F0201["xxbh"].ToString();
                                        string t_f0201Id = drT_F0201["id"].ToString();
                                        string t_f0201Wtbh = drT_F0201["wtbh"].ToString();
                                        string t_f0201Lx = drT_F0201["lx"].ToString();
                                        string t_f0201Bhxx = drT_F0201["bhxx"].ToString();
                                        string t_f0201Xx = drT_F0201["xx"].ToString();
                                        string t_f0201Bhsx = drT_F0201["bhsx"].ToString();
                                        string t_f0201Sx = drT_F0201["sx"].ToString();
                                        string t_f0201Gdz = drT_F0201["gdz"].ToString();
                                        string t_f0201Jsgs = drT_F0201["jsgs"].ToString();
                                        string t_f0201Dw = drT_F0201["dw"].ToString();
                                        string t_f0201Zhgxsj = drT_F0201["zhgxsj"].ToString();
                                        if ((strT_F0201.Length > 0)) {
                                            strT_F0201 = (strT_F0201 + ",");
                                        }
                                        
                                        strT_F0201 = (strT_F0201 + "{");
                                        strT_F0201 = (strT_F0201
                                                    + ("\"id\":\"" 
                                                    + (JsonEsc(t_f0201Id) + "\",")));
                                        strT_F0201 = (strT_F0201
                                                    + ("\"xxbh\":\"" 
                                                    + (JsonEsc(t_f0201Xxbh) + "\",")));
                                        strT_F0201 = (strT_F0201
                                                    + ("\"wtbh\":\"" 
                                                    + (JsonEsc(t_f0201Wtbh) + "\",")));
                                        strT_F0201 = (strT_F0201
                                                    + ("\"lx\":\"" 
                                                    + (JsonEsc(t_f0201Lx) + "\",")));
                                        strT_F0201 = (strT_F0201
                                                    + ("\"bhxx\":\"" 
                                                    + (JsonEsc(t_f0201Bhxx) + "\",")));
                                        strT_F0201 = (strT_F0201
                                                    + ("\"xx\":\"" 
                                                    + (JsonEsc(t_f0201Xx) + "\",")));
                                        strT_F0201 = (strT_F0201
                                                    + ("\"bhsx\":\"" 
                                                    + (JsonEsc(t_f0201Bhsx) + "\",")));
                                        strT_F0201 = (strT_F0201
                                                    + ("\"sx\":\"" 
                                                    + (JsonEsc(t_f0201Sx) + "\",")));
                                        strT_F0201 = (strT_F0201
                                                    + ("\"gdz\":\"" 
                                                    + (JsonEsc(t_f0201Gdz) + "\",")));
                                        strT_F0201 = (strT_F0201
                                                    + ("\"jsgs\":\"" 
                                                    + (JsonEsc(t_f0201Jsgs) + "\",")));
                                        strT_F0201 = (strT_F0201
                                                    + ("\"dw\":\"" 
                                                    + (JsonEsc(t_f0201Dw) + "\",")));
                                        strT_F0201 = (strT_F0201
                                                    + ("\"zhgxsj\":\"" 
                                                    + (JsonEsc(t_f0201Zhgxsj) + "\"")));
                                        strT_F0201 = (strT_F0201 + "}");
                                    }
                                    
                                    strT_F02 = (strT_F02 + (strT_F0201 + "]"));
                                }
                                
                                // Closes the T_F02 object only after its optional T_F0201 array
                                // has been appended.
                                strT_F02 = (strT_F02 + "}");
                            }
                            
                            strJson = (strJson + (strT_F02 + "]"));
                        }
                        
                        // Closes the T_F01 object after both optional child arrays.
                        strJson = (strJson + "}");
                    }
                    
                    // Reached only when at least one T_F01 row exists, so the closing "]}" always
                    // pairs with the opening header.
                    strJson = (strJson + "]");
                    // json结尾标志
                    strJson = (strJson + "}");
                }
                
                // Parses the built text back into dictionaries and lists. Since every value was
                // written as a JSON string, all leaf values come back as strings.
                dic = jsonToDictionary(strJson);
                
            }
            catch (Exception e) {
                // Catches any exception from DbSqlite or from the row reads, such as a missing
                // column name; dic is still null at that point, so null is returned.
                Logger.Error(("采集项解析异常：" 
                                + e.Message));
            }
            
            return dic;
        }
        
        /// <summary>
        /// 根据文书编号生成存储文书采集数据的字典列表
        /// </summary>
        /// <param name="wsbh">非专用的文书模板编号,专用文书时指代当前文书</param>
        /// <param name="isExpectAY">是否为专用文书</param>
        /// <param name="aybm">当前编辑案件的案由编码</param>
        public List<Dictionary<string, object>> GenDictionary(string wsbh, bool isExpectAY, string aybm) {
            try {
                List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
                Dictionary<string, object> dic = null;
                // 非专用案由文书处理
                if ((isExpectAY == false)) {
                    // The single entry is added even when GetDictionary returned null, so the list
                    // always has length one in this branch.
                    dic = GetDictionary(wsbh);
                    list.Add(dic);
                }
                else {
                    //专用案由文书处理
                    // 查询出与当前案由有关系的其他案由文书
                    string sql = ("SELECT * from T_G01 where aybm=\'" 
                                + (EscapeSql(aybm) + "\' "));
                    // wsbh may hold several comma-separated template numbers, and each non-empty
                    // one adds an exclusion, so the query returns only the other templates linked
                    // to the cause code. Example: wsbh "A,,B" with aybm "X" gives where aybm='X'
                    // and mbbh!='A'  and mbbh!='B', with the empty middle item skipped.
                    foreach (string item in wsbh.Split(',')) {
                        if ((item != "")) {
                            sql = (sql 
                                        + (" and mbbh!=\'" 
                                        + (EscapeSql(item) + "\' ")));
                        }
                    }
                    DataTable dtT_G01 = DbSqlite.GetDataTable(sql, null);
                    if (((dtT_G01 != null) 
                                && (dtT_G01.Rows.Count > 0))) {
                        foreach (DataRow drT_G01 in dtT_G01.Rows) {
                            string mbbh = drT_G01["mbbh"].ToString();
                            // Each T_G01 row is expanded independently, so a template number that
                            // appears in several rows is expanded and added once per row.
                            Dictionary<string, object> dicT_G01 = GetDictionary(mbbh);
                            list.Add(dicT_G01);
                        }
                    }
                }
                
                return list;
            }
            catch (Exception e) {
                // Reached, for example, when wsbh is null in the dedicated branch and Split
                // throws; null is then returned instead of a list.
                Logger.Error(e.Message);
                return null;
            }
        }
        
        /// <summary>
        /// 查询T_F01表
        /// </summary>
        public DataTable GetT_F01(string wsbh) {
            try {
                // Same query and descending sx order as the first step of GetDictionary, but the
                // raw rows are returned without child tables.
                string strSql = ("SELECT * from T_F01 where wsmbbh = \'" 
                            + (EscapeSql(wsbh) + "\' order by sx desc;"));
                return DbSqlite.GetDataTable(strSql, null);
            }
            catch (Exception e) {
                Logger.Error(("获取采集项信息错误:" 
                                + e.Message));
                return null;
            }
        }
        
        /// <summary>
        /// 查询T_F0101表
        /// </summary>
        public DataRow[] GetT_F0101(string strXwid) {
            try {
                // There is no order clause, so row order is whatever the database returns.
                string strSql = ("SELECT * from T_F0101 where xwid = \'" 
                            + (EscapeSql(strXwid) + "\';"));
                DataTable dt = DbSqlite.GetDataTable(strSql, null);
                // An empty result is reported as null rather than an empty array, so callers must
                // null-check before iterating. dt.Select() with no filter copies all rows into an
                // array.
                if (((dt == null) 
                            || (dt.Rows.Count < 1))) {
                    return null;
                }
                
                return dt.Select();
            }
            catch (Exception e) {
                Logger.Error(("获取采集项影响项失败:" 
                                + e.Message));
                return null;
            }
        }
        
        /// <summary>
        /// 查询T_F03表
        /// </summary>
        public DataTable GetT_F03(string wsbh, string TableName) {
            try {
                // An empty wsbh returns null without querying; a null one throws here and is
                // caught, which also gives null.
                if ((wsbh.Length < 1)) {
                    return null;
                }
                
                // An empty TableName falls back to "ThirdRY"; a null one throws and yields null
                // through the catch.
                if ((TableName.Length < 1)) {
                    TableName = "ThirdRY";
                }
                
                string sql = (" and lybm=\'" 
                            + (EscapeSql(TableName) + "\' "));
                // LIKE '%...%' matches any wsmbbh that contains wsbh anywhere, so "A1" also
                // matches "A10" or "XA1". Example: wsbh "A1" with the default source gives SELECT
                // * from T_F03 where wsmbbh like '%A1%' and lybm='ThirdRY' ;.
                string strSql = (("SELECT * from T_F03 where wsmbbh like \'%" 
                            + (EscapeSql(wsbh) + "%\'")) + (sql + ";"));
                return DbSqlite.GetDataTable(strSql, null);
            }
            catch (Exception e) {
                Logger.Error(("查询数据失败:" 
                                + e.Message));
                return null;
            }
        }
        
        /// <summary>
        /// 查询T_H01表
        /// </summary>
        public DataTable GetT_H01(string wsbh) {
            try {
                string strSql = ("SELECT * from T_H01 where mbbh = \'" 
                            + (EscapeSql(wsbh) + "\';"));
                return DbSqlite.GetDataTable(strSql, null);
            }
            catch (Exception e) {
                Logger.Error(("查询数据失败:" 
                                + e.Message));
                return null;
            }
        }
        
        /// <summary>
        /// 查询T_H0101表
        /// </summary>
        public DataTable GetT_H0101(string strWstkbh) {
            try {
                string strSql = ("SELECT * from T_H0101 where wstkbh = \'" 
                            + (EscapeSql(strWstkbh) + "\';"));
                return DbSqlite.GetDataTable(strSql, null);
            }
            catch (Exception e) {
                Logger.Error(("查询数据失败:" 
                                + e.Message));
                return null;
            }
        }
        
        
        /// <summary>
        /// 查询T_WS_Manage表
        /// </summary>
        public DataTable GetWSRecord(string strWhere) {
            try {
                // strWhere is used verbatim, so the caller supplies a complete SQL condition, and
                // the "1=1 and" prefix lets it be appended directly. Example: "wsbh='A'" gives
                // SELECT * from T_WS_Manage where 1=1 and wsbh='A'. An empty strWhere leaves the
                // statement ending in "and", which SQLite rejects, so the catch logs it and
                // returns null.
                string strSql = ("SELECT * from T_WS_Manage where 1=1 and " 
                            + strWhere);
                return DbSqlite.GetDataTable(strSql, null);
            }
            catch (Exception e) {
                Logger.Error(("查询数据失败:" 
                                + e.Message));
                return null;
            }
        }
        
        /// <summary>
        /// 查询T_WS_TemplatePath表
        /// </summary>
        public DataTable GetT_WS_TemplatePath(string strWsbh) {
            try {
                string strSql = ("SELECT * from T_WS_TemplatePath where wsbh = \'" 
                            + (EscapeSql(strWsbh) + "\' "));
                return DbSqlite.GetDataTable(strSql, null);
            }
            catch (Exception e) {
                Logger.Error(("查询数据失败:" 
                                + e.Message));
                return null;
            }
        }
        
        /// <summary>
        /// 根据文书编号查询文书模板
        /// </summary>
        public string GetFrxNameByWsbh(string strWsbh) {
            string frxName = "";
            try {
                // GetT_WS_TemplatePath already returns null on a query failure, so this catch only
                // sees errors from reading the row, such as a missing column.
                DataTable dt = this.GetT_WS_TemplatePath(strWsbh);
                if (((dt != null) 
                            && (dt.Rows.Count > 0))) {
                    // Only the first row is used. A non-empty MBLB is joined to MBLJ with a
                    // backslash, so MBLB "X" and MBLJ "Y" give "X\Y", while an empty or NULL MBLB
                    // gives "Y" alone. The method returns "" when no row matches or the read
                    // fails.
                    string mblj = dt.Rows[0]["MBLJ"].ToString();
                    if (string.IsNullOrEmpty(dt.Rows[0]["MBLB"].ToString())) {
                        frxName = mblj;
                    }
                    else {
                        frxName = (dt.Rows[0]["MBLB"].ToString() + ("\\" 
                                        + mblj));
                    }
                }
            }
            catch (Exception e) {
                Logger.Error(("查询文书模板出错:" 
                                + e.Message));
            }
            
            return frxName;
        }
        
        /// <summary>
        /// 查询文书目录表
        /// </summary>
        public DataTable GetDM_WSML() {
            try {
                // Returns only directory rows whose MBZT equals the text '1'; there is no
                // parameter and no ordering.
                string strSql = "SELECT * from DM_WSML where MBZT=\'1\'";
                return DbSqlite.GetDataTable(strSql, null);
            }
            catch (Exception e) {
                Logger.Error(("文书目录查询失败:" 
                                + e.Message));
                return null;
            }
        }
        
        /// <summary>
        /// 查询T_WSSC_DEFAULT_COLLECTION表(空白模板默认填充项)
        /// </summary>
        public DataRow[] GetT_WSSC_DEFAULT_COLLECTION(string strWsmbbh) {
            try {
                string strSql = ("SELECT * from T_WSSC_DEFAULT_COLLECTION where mbbh = \'" 
                            + (EscapeSql(strWsmbbh) + "\';"));
                DataTable dt = DbSqlite.GetDataTable(strSql, null);
                // Follows the same null-on-empty convention as GetT_F0101.
                if (((dt == null) 
                            || (dt.Rows.Count < 1))) {
                    return null;
                }
                
                return dt.Select();
            }
            catch (Exception e) {
                Logger.Error(("获取空白模板默认填充项失败:" 
                                + e.Message));
                return null;
            }
        }
        
        /// <summary>
        /// Json转化成Dictionary
        /// </summary>
        public static Dictionary<string, object> jsonToDictionary(string json) {
            // Only text starting with "{" is parsed; anything else, including an empty string or
            // leading whitespace, gives an empty dictionary. A null argument throws inside the try
            // and also yields an empty dictionary. Exceptions are swallowed, so after a failure
            // part-way through, the dictionary holds only the keys added before it.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            try {
                if (json.StartsWith("{")) {
                    Dictionary<string, object> dicJson = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                    foreach (KeyValuePair<string, object> kvp in dicJson) {
                        string strKey = kvp.Key;
                        // A JSON null is stored as a null entry, so the key is still present.
                        if ((kvp.Value == null)) {
                            dic.Add(strKey, kvp.Value);
                        }
                        else {
                            // Nested objects and arrays are turned back into JSON text with
                            // ToString and parsed again recursively. Plain values are stored as
                            // their ToString text, so numbers and booleans become strings: 5 gives
                            // "5" and true gives "True".
                            string strValue = kvp.Value.ToString();
                            if ((kvp.Value is JObject)) {
                                // An object under the key "resultSet" is deserialized into a
                                // DataSet, which Json.NET reads as table names mapped to arrays of
                                // row objects. Any other object becomes a nested dictionary.
                                if (strKey.Equals("resultSet")) {
                                    dic.Add(strKey, JsonConvert.DeserializeObject<DataSet>(strValue));
                                }
                                else {
                                    dic.Add(strKey, jsonToDictionary(strValue));
                                }
                            }
                            else if ((kvp.Value is JArray)) {
                                dic.Add(strKey, jsonToList(strValue));
                            }
                            else {
                                dic.Add(strKey, strValue);
                            }
                        }
                    }
                }
            }
            catch (Exception) {
            }
            
            return dic;
        }
        
        /// <summary>
        /// Mirrors jsonToDictionary for arrays: text not starting with "[" gives an empty list,
        /// objects become dictionaries and nested arrays become lists. Other elements are added as
        /// deserialized, not converted to strings as jsonToDictionary does. It has no catch of its
        /// own, so a parse error propagates to the calling jsonToDictionary, whose catch ends the
        /// whole conversion.
        /// </summary>
        static List<object> jsonToList(string json) {
            List<object> list = new List<object>();
            if (json.StartsWith("[")) {
                List<object> ary = JsonConvert.DeserializeObject<List<object>>(json);
                foreach (object value in ary) {
                    string strValue = value.ToString();
                    if ((value is JObject)) {
                        list.Add(jsonToDictionary(strValue));
                    }
                    else if ((value is JArray)) {
                        list.Add(jsonToList(strValue));
                    }
                    else {
                        list.Add(value);
                    }
                }
            }
            
            return list;
        }
        
        /// <summary>
        /// Doubling each single quote keeps the value inside the quoted SQL literal it is placed
        /// in; for example, it's becomes it''s. Null is returned as is, and string concatenation
        /// then treats it as empty, producing ''.
        /// </summary>
        static string EscapeSql(string value) {
            if ((value == null)) {
                return value;
            }
            
            return value.Replace("\'", "\'\'");
        }
        
        /// <summary>
        /// JsonConvert.ToString returns the value as a complete JSON string literal with
        /// surrounding double quotes. Substring drops the first and last characters, leaving only
        /// the escaped content for the hand-built JSON. Example: a"b becomes "a\"b" and then a\"b.
        /// </summary>
        static string JsonEsc(string value) {
            string quoted = JsonConvert.ToString(value);
            return quoted.Substring(1, (quoted.Length - 2));
        }
    }
}
