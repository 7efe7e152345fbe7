/*
 * Reads and writes report-adapter configuration in SQLite through DbSqlite, and defines the report
 * and file type enums used by the adapter helpers. Each query starts from a WHERE clause of 1=1 so
 * that each optional filter can be appended as another AND term. Every caller-supplied value goes
 * through EscapeSqlValue before it is placed inside single quotes. Inserts, updates and deletes
 * return a bool that is true when the statement affected at least one row. Word field settings are
 * inserted and updated through SqlBuilderHelper, while FRX field mappings are inserted with a
 * hand-written statement.
 */
using System;
using System.Collections.Generic;
using TalriLix.BaseDAL;
using Talrilix.Model.Wenshu;
using Talrilix.braderio.Model.Bilu.DbTable;
using Talrilix.Model.Bilu.Attribute;
using System.Text;
using TalriLix.BaseUtils;

namespace Talrilix.Report.DataAdapter4BusinessConfig
{
    public enum  ReportType
    {
        Word,
        //表格
        Frx
    }


    /// <summary>
    /// 报表类型
    /// </summary>
    public enum FileTypeEnum
    {
        /// <summary>
        /// AdapterPubMethod.IsExistFile recognises only Word, by searching for a .doc name, and
        /// Frx, by searching for a .frx name; for Pdf, Jpeg and Jpg it returns false.
        /// </summary>
        Word,
        Frx,
        //PDF 文件
        Pdf,
        //JPEG
        Jpeg,
        Jpg
    }

    public class AdapterDal : IAdapterDal
    {
        /// <summary>
        /// Returns every mapping row when item is null or its ReportTableName is empty; otherwise
        /// it returns only the rows whose ReportTableName equals that value exactly.
        /// </summary>
        public List<AdapterTableField> GetAdapterTable(AdapterTableField item = null)
        {
            // Starting with the always-true 1=1 lets each filter be appended as " and ..." without
            // checking whether it is the first condition.
            string whereSql = " where  1=1 ";
            if (!string.IsNullOrEmpty(item?.ReportTableName))
            {
                whereSql = whereSql + " and  ReportTableName ='" + EscapeSqlValue(item.ReportTableName) + "'";
            }
            string sql = "select *  from T_WS_AdapterTableField " + whereSql;
            return DbSqlite.ConvertTable2Model<AdapterTableField>(sql);
        }


        /// <summary>
        /// Creates a new Id for the row instead of using item.Id and does not write it back to
        /// item, so the caller cannot learn the new key from this call.
        /// </summary>
        public bool SaveAdapterItem(AdapterTableField item)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Guid.ToString with the hyphens removed yields 32 hexadecimal characters. The six
            // values fill placeholders {0} to {5} in column order, and IsShow is stored as text.
            sb.AppendFormat("insert into T_WS_AdapterTableField(id, SysTableName, ReportTableName,SysFieldName,ReportFieldName,IsShow) values('{0}','{1}','{2}','{3}','{4}','{5}')", Guid.NewGuid().ToString().Replace("-", ""), EscapeSqlValue(item.SysTableName), EscapeSqlValue(item.ReportTableName), EscapeSqlValue(item.SysFieldName), EscapeSqlValue(item.ReportFieldName), EscapeSqlValue(item.IsShow));
            if (DbSqlite.ExecuteNonQuery(sb.ToString()) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Returns false when no row has the given Id, because the delete then affects nothing.
        /// </summary>
        public bool DeleteFrxAdapterItem(string id)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat(" delete  from T_WS_AdapterTableField  where Id ='" + EscapeSqlValue(id) + "'");
            if (DbSqlite.ExecuteNonQuery(sb.ToString()) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// The filters on Id, WSBH and ReportTableName are independent and combined with AND. Any
        /// filter whose value is null or empty is left out, so a null item returns the whole table.
        /// </summary>
        public List<WenshuAdapterFiledConfig> GetAdapterWenshuWordTable(WenshuAdapterFiledConfig item = null)
        {
            string whereSql = " where  1=1 ";
            if (!string.IsNullOrEmpty(item?.Id))
            {
                whereSql = whereSql + " and  Id ='" + EscapeSqlValue(item.Id) + "'";
            }
            if (!string.IsNullOrEmpty(item?.WSBH))
            {
                whereSql = whereSql + " and  WSBH ='" + EscapeSqlValue(item.WSBH) + "'";
            }
            if (!string.IsNullOrEmpty(item?.ReportTableName))
            {
                whereSql = whereSql + " and  ReportTableName ='" + EscapeSqlValue(item.ReportTableName) + "'";
            }
            // Rows come back sorted by GroupId, then GroupNo, then table name and field name,
            // which keeps the fields of one group together in their numbered order.
            string sql = "select *  from T_WS_AdpterWordField " + whereSql+ " order by GroupId,GroupNo, ReportTableName, ReportFieldName";
            return DbSqlite.ConvertTable2Model<WenshuAdapterFiledConfig>(sql);
        }

        /// <summary>
        /// Overwrites item.Id with a fresh 32-character key and sets ModifyTime before the insert
        /// is built. The caller's object therefore carries both values afterwards, even when the
        /// insert affects no row.
        /// </summary>
        public bool SaveAdapterWordItem(WenshuAdapterFiledConfig item)
        {
            item.Id = Guid.NewGuid().ToString().Replace("-", "");
            item.ModifyTime=DataConvert.DateToFourt(DateTime.Now) ;
            var insertSql = SqlBuilderHelper.BuildInsertSqlByModel(item);
            if (DbSqlite.ExecuteNonQuery(insertSql.ToString()) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// The whole UPDATE statement, including which row it targets, comes from
        /// SqlBuilderHelper.BuildUpdateSqlByModel; true means at least one row changed.
        /// </summary>
        public bool UpdateAdapterWordItem(WenshuAdapterFiledConfig item)
        {
            var insertSql = SqlBuilderHelper.BuildUpdateSqlByModel(item);
            if (DbSqlite.ExecuteNonQuery(insertSql) > 0)
            {
                return true;
            }
            return false;
        }
        public bool DeleteWordAdapterItem(string id)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendFormat(" delete  from T_WS_AdpterWordField  where Id ='" + EscapeSqlValue(id) + "'");
            if (DbSqlite.ExecuteNonQuery(sb.ToString()) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The model's Mbbh value is matched against the MBBH column; a null item or an empty Mbbh
        /// lists all rows of DM_WSML.
        /// </summary>
        public List<DmWsml> GetDmWsml(DmWsml item = null)
        {
            var whereSql = " where  1=1 ";
            if (!string.IsNullOrEmpty(item?.Mbbh))
            {
                whereSql = whereSql + " and  MBBH ='" + EscapeSqlValue(item.Mbbh) + "'";
            }
            string sql = "select *  from DM_WSML " + whereSql;
            return DbSqlite.ConvertTable2Model<DmWsml>(sql);
        }


        /// <summary>
        /// The mbbh argument is compared with the WSBH column of T_WS_TemplatePath; a null or empty
        /// value returns every template path.
        /// </summary>
        public List<T_WS_TemplatePath> GetWsTemplatePath(string mbbh =null)
        {
            var whereSql = " where  1=1 ";
            if (!string.IsNullOrEmpty(mbbh))
            {
                whereSql = whereSql + " and  WSBH ='" + EscapeSqlValue(mbbh) + "'";
            }
           
            string sql = "select *  from T_WS_TemplatePath  " + whereSql;
            return DbSqlite.ConvertTable2Model<T_WS_TemplatePath>(sql);
        }

        /// <summary>
        /// Any failure is logged as fatal and rethrown unchanged, so callers still see the original
        /// exception.
        /// </summary>
        public List<DM_BLDLX> GetBldlxList()
        {
            try
            {
                var dlxSql = "select * from DM_BLDLX";
                return DbSqlite.ConvertTable2Model<DM_BLDLX>(dlxSql);
            }
            catch (Exception e)
            {
                Logger.Fatal("获取DM_BLDLX数据失败." + e.Message);
                throw;
            }
        }

        public List<DM_BLLX> GetBllxList(string dlx)
        {
            try
            {
                // The dlx argument filters on the jgdw column. A null dlx stays null after
                // escaping and string.Format turns it into an empty string, so the query then
                // matches rows whose jgdw is empty.
                var bllxSql = string.Format("select * from DM_BLLX where jgdw = '{0}'", EscapeSqlValue(dlx));
                return DbSqlite.ConvertTable2Model<DM_BLLX>(bllxSql);
            }
            catch (Exception e)
            {
                Logger.Fatal("获取DM_BLLX数据失败." + e.Message);
                throw;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; for example,
        /// a'b becomes a''b. A null value passes through as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

    }
}
