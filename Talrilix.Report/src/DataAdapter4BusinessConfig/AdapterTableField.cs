/*
 * Holds the row model for FRX field mappings and a helper that edits the data dictionary of an FRX
 * report file as XML. Xml4FrxHelper is bound to one file path and one DicSourceType when it is
 * constructed. Each insert or delete loads the whole file, finds the data source element whose
 * Name equals BelongTableName, changes its Column children and saves the file back in place. Both
 * methods return a BaseResponse whose ErrorCode is set to "1000" when the file is missing or any
 * exception occurs, and left unset on success.
 */
using System.Collections.Generic;
using TalriLix.BaseDAL;
using TalriLix.BaseDAL.InnerApi;
using Talrilix.Model.Wenshu;
using Newtonsoft.Json;

namespace Talrilix.Report.DataAdapter4BusinessConfig
{
    /// <summary>
    /// 适配实体
    /// </summary>
    public class AdapterTableField
    {
        /// <summary>
        /// AdapterDal.SaveAdapterItem fills this column with a hyphen-free Guid and ignores the
        /// value held here when inserting.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 系统表名称
        /// </summary>
        public string SysTableName { get; set; }

        /// <summary>
        /// 系统字段名称
        /// </summary>
        public string SysFieldName { get; set; }
        /// <summary>
        /// 报表字段名
        /// </summary>
        public string ReportFieldName { get; set; }
        /// <summary>
        /// 报表表名
        /// </summary>
        public string ReportTableName { get; set; }
        /// <summary>
        /// 是否构建字典（是:1，否:0）
        /// </summary>
        public string IsShow { get; set; }
       
    }

    public class Xml4FrxHelper
    {
        private readonly string _xmlPath;
        /// <summary>
        /// Chooses which element the lookups search: TableDataSource for Table, and
        /// BusinessObjectDataSource for any other value.
        /// </summary>
        private readonly DicSourceType _type;
        public Xml4FrxHelper(string xmlPath, DicSourceType type)
        {
            _xmlPath = xmlPath;
            _type = type;
        }

        /// <summary>
        /// 插入列
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public BaseResponse InsertEntityColumn(DicItemMember item)
        {
            // Adds a Column element with Name, Alias and DataType attributes under the matching
            // data source. A missing file is reported before any parsing takes place.
            BaseResponse resultResponse = new BaseResponse();
            if (!System.IO.File.Exists(_xmlPath))
            {
                resultResponse.ErrorCode = "1000";
                resultResponse.ErrorMsg = "指定路径文件不存在";
                return resultResponse;
            }

            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                // With no resolver set, loading does not fetch external DTDs or entity files that
                // the document references.
                doc.XmlResolver = null;
                doc.Load(_xmlPath);
                System.Xml.XmlNode node;
                if (_type == DicSourceType.Table)
                {
                    node = doc.SelectSingleNode("/Report/Dictionary/TableDataSource[@Name ='" + item.BelongTableName + "']");

                }
                else
                {
                    node = doc.SelectSingleNode("/Report/Dictionary/BusinessObjectDataSource[@Name ='" + item.BelongTableName + "']");

                }
                System.Xml.XmlElement ele = doc.CreateElement("Column");
                ele.SetAttribute("Name", item.Name);
                ele.SetAttribute("Alias", item.Alias);
                ele.SetAttribute("DataType", item.DataType);
                // If no data source has that Name, nothing is appended, yet the file is still
                // rewritten and a response without an error code is returned.
                node?.AppendChild(ele);
                doc.Save(_xmlPath);
                return resultResponse;
            }
            catch (System.Exception ex)
            {
                // The exception text goes only to the log; the caller receives the fixed error
                // message.
                resultResponse.ErrorCode = "1000";
                TalriLix.BaseUtils.Logger.Error("加载Xml文件数据字典报错" + ex);
                resultResponse.ErrorMsg = "加载Xml文件数据字典报错";
                return resultResponse;
            }
        }
        /// <summary>
        /// Removes the first direct child of the matching data source whose Name attribute equals
        /// item.Name; Alias and DataType are not consulted.
        /// </summary>
        public BaseResponse DeleteEntityColumn(DicItemMember item)
        {
            BaseResponse resultResponse = new BaseResponse();
            if (!System.IO.File.Exists(_xmlPath))
            {
                resultResponse.ErrorCode = "1000";
                resultResponse.ErrorMsg = "指定路径文件不存在";
                return resultResponse;
            }

            try
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.XmlResolver = null;
                doc.Load(_xmlPath);
                System.Xml.XmlNode node;
                if (_type == DicSourceType.Table)
                {
                    node = doc.SelectSingleNode("/Report/Dictionary/TableDataSource[@Name ='" + item.BelongTableName + "']");
                }
                else
                {
                    node = doc.SelectSingleNode("/Report/Dictionary/BusinessObjectDataSource[@Name ='" + item.BelongTableName + "']");

                }
                if (node != null)
                {
                    System.Xml.XmlNodeList nodelist = node.ChildNodes;
                    foreach (System.Xml.XmlNode n in nodelist)
                    {
                        // Children without an attribute collection, such as text or comment nodes,
                        // are skipped.
                        if (n.Attributes == null || n.Attributes["Name"].Value != item.Name) continue;
                        node.RemoveChild(n);
                        // Breaking right after RemoveChild removes at most one column and stops
                        // iteration over the ChildNodes list that was just changed.
                        break;
                    }
                }
               
               
                // The document is saved even when no data source or column matched, so an
                // unmatched delete still returns success.
                doc.Save(_xmlPath);
                return resultResponse;
            }
            catch (System.Exception ex)
            {
                resultResponse.ErrorCode = "1000";
                TalriLix.BaseUtils.Logger.Error("加载Xml文件数据字典报错" + ex);
                resultResponse.ErrorMsg = "加载Xml文件数据字典报错";
                return resultResponse;
            }
        }
    }



}
