/*
 * Reshapes data and report templates according to adapter configuration read through AdapterDal,
 * and wraps that configuration's create, read, update and delete calls in response objects.
 * AdapterDataTable uses AdapterTableField rows, which pair a system table and field with a report
 * table and field, to copy columns from a caller's DataSet into new report-named tables. The
 * preview path works from the WenshuAdapterFiledConfig rows of one document number: it copies the
 * Word or FastReport template into a temporary folder, builds tables whose columns come from the
 * configuration or from the template's dictionary, fills them through
 * TestDataAutoCompute.PerfectTable, then exports or loads the report. The class holds no fields,
 * and methods that need stored data create their own AdapterDal, so calls share only the stored
 * configuration and files. The query and save wrappers catch exceptions and return them as error
 * codes "998", "997" or "1000" instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using Talrilix.Model.Wenshu;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using FastReport;
using Talrilix.Report.ReportExport;
using Talrilix.Report.ReportExport.CommonFunc;
using Talrilix.Report.ReportExport.Wenshu;
using Talrilix.Report.ReportExport.Wenshu.Common;
using Newtonsoft.Json;

namespace Talrilix.Report.DataAdapter4BusinessConfig
{
    /// <summary>
    /// 报表配置辅助类
    /// </summary>
    public class AdapterHelper
    {
        /// <summary>
        /// 检测并验证数据源
        /// </summary>
        /// <param name="dsSource">数据源</param>
        public void ValidateData(DataSet dsSource)
        {
            // Both a null DataSet and one with no tables are rejected with an exception, so every
            // later step in AdapterDataTable can index dsSource.Tables without a null check.
            if (dsSource == null||dsSource.Tables.Count<1) throw new Exception("数据源为空！");
        
        }

        /// <summary>
        /// 将不满足报表模板的庞大数据，处理成满足报表模板的数据源
        /// </summary>
        /// <param name="dsSource">数据源传入</param>
        public DataSet AdapterDataTable(DataSet dsSource)
        {
            // Throws before any configuration is read when the input has no tables.
            ValidateData(dsSource);//检查数据
            // Report table names come from every AdapterTableField row, deduplicated in first-seen
            // order; each name becomes one output table.
            List<string> tableNames = GetNewTableNamesFromEntityTypeField();//报表表名字，这个表名字需要用户配置适配项
            // 循环数据
            foreach (string newTableName in tableNames)
            {
                //获取需要数据配置
                var rowFields= GetAdapterField(newTableName);
                // A null or empty field list ends the whole loop with break, so report tables
                // later in the list are not built either; tables already added stay in dsSource.
                if (rowFields==null) break;
                if (rowFields.Count<1) break;
                // 按照指定表格结构创建新表
                DataTable newDt = CreateNewTableByAdapterField(rowFields);
                newDt.TableName = newTableName;
                    //从数据库源数据 拷贝出数据
                DataTable sourceDt = null;
                // Only the first field's SysTableName chooses the source table, so all fields of
                // one report table are read from that single system table; when it is absent,
                // sourceDt stays null and the copy step writes one blank row.
                if (dsSource.Tables.Contains(rowFields[0].SysTableName))
                {
                    sourceDt = dsSource.Tables[rowFields[0].SysTableName];
                }
                CopyFieldDataFromSystemTable(sourceDt, newDt, rowFields);

                // A table already carrying the report table's name is removed before the new one
                // is added, since DataTableCollection refuses two tables with the same name; e.g.
                // an incoming table "WS" is replaced by the rebuilt "WS". The input DataSet is
                // changed in place and also returned.
                if (dsSource.Tables.Contains(newTableName))
                {
                    dsSource.Tables.Remove(dsSource.Tables[newTableName]);
                    dsSource.Tables.Add(newDt );
                   
                }
                else
                {
                    dsSource.Tables.Add(newDt);
                }
            }
            // The whole DataSet, including the new tables, is serialized to JSON for the log, so
            // large inputs produce large log entries.
            Logger.Info("ExportWord4Adapt dataSource 参数信息：" + JsonConvert.SerializeObject(dsSource));
            return dsSource;
        }

        /// <summary>
        /// 通过适配配置项，翻译笔录，文书新/旧表名
        /// </summary>
        /// <param name="systemTableName"></param>
        /// <returns></returns>
        public string GetNewTableNameBySystemName(string systemTableName)
        {
            var dal =new AdapterDal();
           // Reads the full AdapterTableField list on every call; nothing is cached between calls.
           var result= dal.GetAdapterTable();
           if (result.Count>0)
           {
            // Find returns the first row whose SysTableName matches; when none matches, the
            // null-conditional yields null and the ?? turns it into an empty string. For a row
            // {SysTableName "A", ReportTableName "R1"}, asking for "A" gives "R1" and asking for
            // "B" gives "".
            return result.Find(x => x.SysTableName==systemTableName)?.ReportTableName ?? string.Empty;
           }

            return string.Empty;
        }
        /// <summary>
        /// 判断该字段是否存在
        /// </summary>
        /// <param name="sysTabName"></param>
        /// <param name="sysFiledName"></param>
        /// <returns></returns>
        public AdapterTableField GetTabFiledBySystemNameAndField(string sysTabName, string sysFiledName)
        {
            var dal = new AdapterDal();
            // Returns the first row matching both system table and field name, or null when no row
            // matches both.
            return dal.GetAdapterTable().Find(x => x.SysTableName==sysTabName&&x.SysFieldName==sysFiledName);
        }

        /// <summary>
        /// 设计数据源表结构，全都是用户配置的数据
        /// </summary>
        /// <returns></returns>
        public List<string> GetNewTableNamesFromEntityTypeField()
        {
            var tableNames = new List<string>();
            var dal = new AdapterDal();
            var datas=dal.GetAdapterTable();
            // A null or empty configuration yields an empty list, so AdapterDataTable then adds no
            // tables and returns the input unchanged apart from the log entry.
            if (datas == null || datas.Count <= 0) return tableNames;
            foreach (var data in datas)
            {
                // Contains keeps the names distinct while preserving first-seen order: rows with
                // ReportTableName "A", "B", "A" give ["A", "B"].
                if(!tableNames.Contains(data.ReportTableName))tableNames.Add(data.ReportTableName);
            }
            return tableNames;
         }
        /// <summary>
        /// 获得实体字段的适配项
        /// </summary>
        /// <param name="entityType"></param>
        /// <returns></returns>
        public List<AdapterTableField> GetAdapterField(string entityType)
        {
            var dal=new AdapterDal();
            var result=dal.GetAdapterTable();
            // Matching is exact and case-sensitive on ReportTableName; the list order from
            // AdapterDal becomes the column order of the table built from it.
            return result.FindAll(x => x.ReportTableName == entityType);
        }
        /// <summary>
        /// 数据列自适应表格
        /// </summary>
        /// <returns></returns>
        public DataTable CreateNewTableByAdapterField(List<AdapterTableField> rowFields)
        {
            DataTable newDt = new DataTable();
            // 循环数据列，指定创建表格的列
            foreach (AdapterTableField item in rowFields)
            {
                // Columns are added as string columns in list order; a ReportFieldName that
                // appears twice makes Columns.Add throw a DuplicateNameException, unlike the
                // WenshuAdapterFiledConfig overload below, which skips repeats.
                newDt.Columns.Add(item.ReportFieldName);
            }
            return newDt;
        }
        /// <summary>
        /// 从系统数据库表里拷贝数据
        /// </summary>
        /// <param name="sourceDt"></param>
        /// <param name="destDt"></param>
        public void CopyFieldDataFromSystemTable(DataTable sourceDt, DataTable destDt, List<AdapterTableField> rowFields)
        {
            // With no source table or no source rows, the destination still receives exactly one
            // row with every column DBNull, so the report table never ends up empty.
            if (sourceDt==null ||sourceDt.Rows.Count <1)
            {
                var destRow = destDt.NewRow();
              
                destDt.Rows.Add(destRow);
                return;
            }
            // Each source row yields one destination row, so row count and order follow the source
            // table.
            foreach (DataRow sourceRow in sourceDt.Rows)
            {
                DataRow destRow = destDt.NewRow();
                foreach (AdapterTableField item in rowFields)
                {
                    // A configured system field that the source table lacks is written as an empty
                    // string rather than raising an error, so a stale configuration row still
                    // yields a complete row.
                    if (sourceDt.Columns.Contains(item.SysFieldName))
                    {
                        destRow[item.ReportFieldName] = sourceRow[item.SysFieldName];
                    }
                    else
                    {
                        destRow[item.ReportFieldName] = string.Empty;
                    }
                }
                destDt.Rows.Add(destRow);
            }
        
        }
     
       

        /// <summary>
        /// 保存一个适配项
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public BaseResponse SaveAdapterItem(AdapterTableField item)
        {
            BaseResponse result= new BaseResponse();
            try
            {
                var dal=new AdapterDal();
                // IsShow is set to "1" on the passed object before saving, so the caller's
                // instance is changed as well.
                item.IsShow = "1";
                // A true result returns the response untouched, which callers read as success; a
                // false result or an exception both produce error code "998", and only the
                // exception path fills ErrorFulMsg.
                if (dal.SaveAdapterItem(item))
                {
                  return result;  
                }
                result.ErrorCode = "998";
                result.ErrorMsg = "保存适配项失败!";
                return result;
            }
            catch (Exception ex)
            {
                result.ErrorCode = "998";
                result.ErrorMsg = "保存适配项失败!";
                result.ErrorFulMsg = ex.ToString();
                return result;
            }
        }
        /// <summary>
        /// 查询某报表对应表名的适配项
        /// </summary>
        /// <param name="reportTableName"></param>
        /// <returns></returns>
        public ResultResponse<List<AdapterTableField>> GetAdapterFieldItem(string reportTableName)
        {
            ResultResponse< List<AdapterTableField>> result = new ResultResponse<List<AdapterTableField>>();
            try
            {
                var dal = new AdapterDal();
                // The filter object carries only ReportTableName, so AdapterDal receives a query
                // by report table name alone.
                var datas = dal.GetAdapterTable(new AdapterTableField(){ReportTableName = reportTableName});
                // On failure Result is never assigned, so callers reading Result without checking
                // the error code get the response type's default.
                result.Result = datas;
                return result;
            }
            catch (Exception ex)
            {
                result.ErrorCode = "998";
                result.ErrorMsg = "查询适配项失败!";
                result.ErrorFulMsg = ex.ToString();
                return result;
            }
        }
        /// <summary>
        /// 删除一个适配项
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public BaseResponse DeleteFrxAdapterItem(string Id)
        {
            BaseResponse result = new BaseResponse();
            try
            {
                var dal = new AdapterDal();
                if (dal.DeleteFrxAdapterItem(Id))
                {
                    return result;
                }
                result.ErrorCode = "998";
                result.ErrorMsg = "删除适配项失败!";
                return result;
            }
            catch (Exception ex)
            {
                result.ErrorCode = "998";
                result.ErrorMsg = "删除适配项失败!";
                result.ErrorFulMsg = ex.ToString();
                return result;
            }
        }

        /// <summary>
        /// Parameterless overload returning the DmWsml list; the overload below, taking a filter,
        /// returns WenshuAdapterFiledConfig rows instead.
        /// </summary>
        public ResultResponse<List<DmWsml>> GetWordFiledConfigItems()
        {
            ResultResponse<List<DmWsml>> result = new ResultResponse<List<DmWsml>>();
            try
            {
                var dal = new AdapterDal();
                var datas = dal.GetDmWsml();
                result.Result = datas;
                return result;
            }
            catch (Exception ex)
            {
                result.ErrorCode = "998";
                result.ErrorMsg = "查询适配项失败!";
                result.ErrorFulMsg = ex.ToString();
                return result;
            }
        }
        /// <summary>
        /// 查询所有适配项
        /// </summary>
        /// <returns></returns>
        public ResultResponse<List<WenshuAdapterFiledConfig>> GetWordFiledConfigItems(WenshuAdapterFiledConfig item)
        {
            ResultResponse<List<WenshuAdapterFiledConfig>> result = new ResultResponse<List<WenshuAdapterFiledConfig>>();
            try
            {
                var dal = new AdapterDal();
                // The filter object goes to AdapterDal as is; GetNewTableNamesFromWordAdapterField
                // passes null here, and the SQL export methods pass objects with only WSBH or
                // nothing set.
                var datas = dal.GetAdapterWenshuWordTable(item);
                result.Result = datas;
                return result;
            }
            catch (Exception ex)
            {
                result.ErrorCode = "998";
                result.ErrorMsg = "查询适配项失败!";
                result.ErrorFulMsg = ex.ToString();
                return result;
            }
        }

        /// <summary>
        /// 修改/添加某个适配项
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public BaseResponse SaveWordFiledConfigItems(WenshuAdapterFiledConfig item)
        {
            BaseResponse result = new BaseResponse();
          // A null item is answered with "998" before any AdapterDal is created.
          if (item == null)
            {
                result.ErrorCode = "998";
                result.ErrorMsg = "保存适配项失败!";
                result.ErrorFulMsg = "保存适配项失败! item 为空";
                return result;
            }

            try
            {
                var dal = new AdapterDal();

                // An empty or null Id means a new row and goes to SaveAdapterWordItem; any other
                // Id goes to UpdateAdapterWordItem. A false result from either falls through to
                // the shared "998" error.
                if (string.IsNullOrEmpty(item?.Id))
                {
                    if (dal.SaveAdapterWordItem(item))
                    {
                        return result;
                    }
                }
                else
                {
                    if (dal.UpdateAdapterWordItem(item))
                    {
                        return result;
                    }
                }
                
                result.ErrorCode = "998";
                result.ErrorMsg = "保存适配项失败!";
                return result;
            }
            catch (Exception ex)
            {
                result.ErrorCode = "998";
                result.ErrorMsg = "保存适配项失败!";
                result.ErrorFulMsg = ex.ToString();
                return result;
            }
        }

  

        /// <summary>
        /// 删除一个适配项
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public BaseResponse DeleteWordAdapterItem(string Id)
        {
            BaseResponse result = new BaseResponse();
            try
            {
                var dal = new AdapterDal();
                // A false result and an exception both give "998"; only the exception path fills
                // ErrorFulMsg with the exception text.
                if (dal.DeleteWordAdapterItem(Id))
                {
                    return result;
                }
                result.ErrorCode = "998";
                result.ErrorMsg = "删除适配项失败!";
                return result;
            }
            catch (Exception ex)
            {
                result.ErrorCode = "998";
                result.ErrorMsg = "删除适配项失败!";
                result.ErrorFulMsg = ex.ToString();
                return result;
            }
        }


        /// <summary>
        /// 生成复合的数据集
        /// </summary>
        /// <param name="wordFieldItems"></param>
        /// <param name="rate"></param>
       private DataSet GetWordReportDataSet(List<WenshuAdapterFiledConfig> wordFieldItems,int rate)
        {
            try
            {
                DataSet ds= new DataSet();
                // Table names come from every WenshuAdapterFiledConfig row, not just those of the
                // current document; wordFieldItems, holding the current document's rows, is what
                // PerfectTable receives to fill each table.
                var tableNames = GetNewTableNamesFromWordAdapterField();
                // 数据表循环
                foreach (var newTableName in tableNames)
                {
                    // GetWordFiledConfigItems catches its own exceptions, so a failed query shows
                    // up here as a null Result rather than an exception.
                    var datas = GetWordFiledConfigItems(new WenshuAdapterFiledConfig() {ReportTableName = newTableName});
                    //获取需要数据配置
                     var rowFields = datas.Result;
                    // A null or empty column list ends the loop with break, so the tables after it
                    // are missing from the returned DataSet.
                    if (rowFields == null) break;
                    if (rowFields.Count < 1) break;
                    // 按照指定表格结构创建新表 根据适配表结构 生成数据表结构
                  DataTable newDt = CreateNewTableByAdapterField(rowFields);
                    // 为数据表添加数据
                    newDt.TableName = newTableName;

                    // The new table has columns but no rows when handed over; its contents come
                    // entirely from TestDataAutoCompute.PerfectTable with the document's
                    // configuration and rate.
                    TestDataAutoCompute.PerfectTable(newDt, wordFieldItems, rate);

                    // ds starts empty and the names are already distinct, but a name collision
                    // would replace the earlier table rather than make Tables.Add throw.
                    if (ds.Tables.Contains(newTableName) )
                    {
                        ds.Tables.Remove(ds.Tables[newTableName]);
                        ds.Tables.Add(newDt);
                    }
                    else
                    {
                        ds.Tables.Add(newDt);
                    }
                }
                return ds;
            }
            catch (Exception e)
            {
                // Any failure is logged and rethrown with the original exception text appended;
                // PreviewWord then turns it into a "998" response.
                var meg = " 生成文书数据源错误：GetWordReportDataSet" + e;
                Logger.Error(meg);
                throw new Exception(meg);
            }
          
        }

        private  DataSet GetFrxReportDataSet(string filePath, List<WenshuAdapterFiledConfig> wordFieldItems, int rate)
        {
            Logger.Info("  根据 wordFieldItems 业务配置项 生成Frx 数据集");
            // The tables and columns come from the template file's dictionary, not from the
            // configuration, so the table set matches what the FastReport template declares.
            DataSet ds = GetDataSourceSchema(filePath);

        
            foreach (DataTable dt in ds.Tables)
            {
                // Each table is filled in place; PerfectTable receives the same configuration list
                // and rate for every table.
                TestDataAutoCompute.PerfectTable(dt, wordFieldItems, rate);
            }

            return ds;
        }

  
        /// <summary>
        /// 生成Frx 数据集
        /// </summary>
        private  DataSet GetDataSourceSchema(string filePath)
        {
            try
            {
                Logger.Info("根据路径找到Frx报表，获取对应的数据源，Frx数据源可以有多张表");
      
           


                DataSet ds = new DataSet();
                // Reads every data-source column declared in the template at filePath; a missing
                // file or XML error comes back as an error response and is thrown below.
                var dicItemMembers = GetDicItemMember(filePath);
                if (!dicItemMembers.IsError && dicItemMembers.Result != null)
                {
                    var entities = dicItemMembers.Result;
              
                    //Step 1 获取表名List

                      var tableNames= this.GetDistinctColumName(entities, "BelongTableName");
                    if(tableNames.IsError) throw new Exception("获取Frx字典出差");
                    // Step 3 为每一个表生产一个Datatable 根据表名 匹配 数据集合
                    foreach (var tableName in tableNames.Result)
                    {
                        DataTable tb=new DataTable(tableName);
                        // Each member whose trimmed BelongTableName equals the table name adds one
                        // string column named after the member; two members with the same Name in
                        // one table make Columns.Add throw.
                        var finds = entities.FindAll(x => x.BelongTableName.Trim() == tableName);
                        foreach (DicItemMember entity in finds)
                        {
                            tb.Columns.Add(entity.Name);
                        }
                        ds.Tables.Add(tb);
                    }
                }
                else
                {
                    // The thrown text is wrapped again by the catch below, so the final message
                    // carries both prefixes.
                    throw new Exception("获取报表数据源接口->GetDataSourceSchema:" + dicItemMembers.ErrorFulMsg);
                }

                return ds;

            }
            catch (Exception e)
            {
                throw new Exception("获取报表数据源接口" + e);
            }
        }

        /// <summary>
        /// 获得文书表名List
        /// </summary>
        /// <returns></returns>
        public  List<string> GetNewTableNamesFromWordAdapterField()
        {
            var tableNames = new List<string>();
            var dal = new AdapterDal();
            // null is passed as the filter, so AdapterDal's handling of a null filter decides
            // which rows come back.
            var datas = dal.GetAdapterWenshuWordTable(null);
            if (datas == null || datas.Count <= 0) return tableNames;
            foreach (var data in datas)
            {
                // Same first-seen, distinct ordering as GetNewTableNamesFromEntityTypeField,
                // applied to WenshuAdapterFiledConfig rows.
                if (!tableNames.Contains(data.ReportTableName))
                    tableNames.Add(data.ReportTableName);
            }
            return tableNames;
        }


        /// <summary>
        /// 数据列自适应表格
        /// </summary>
        /// <returns></returns>
        public DataTable CreateNewTableByAdapterField(List<WenshuAdapterFiledConfig> rowFields)
        {
            DataTable newDt = new DataTable();
            // 循环数据列，指定创建表格的列
            foreach (WenshuAdapterFiledConfig item in rowFields)
            {
                // Unlike the AdapterTableField overload, repeated ReportFieldName values are
                // skipped, so several configuration rows may point at one report column without an
                // exception.
                if (!newDt.Columns.Contains(item.ReportFieldName))
                {
                    newDt.Columns.Add(item.ReportFieldName);
                }
            }
            return newDt;
        }

        private List<WenshuAdapterFiledConfig> GetWenshuAdapterFiledConfig(string wsbh)
        {
            try
            {
                Logger.Info("获取该文书所有适配项，用于构造表结构");
                // The filter carries only WSBH, so all configuration rows of this document come
                // back regardless of report table.
                var rowFieldsResult=GetWordFiledConfigItems(new WenshuAdapterFiledConfig(){WSBH = wsbh});
                // On success the list is returned as is, even when empty; the emptiness check
                // below runs only when the query reported an error.
                if (!rowFieldsResult.IsError)
                {
                    Logger.Debug(GetType(),"编号："+wsbh+" 的 WenshuAdapterFiledConfig",rowFieldsResult);
                    return rowFieldsResult.Result;
                }
                // An error with no rows throws the "empty" message, an error with rows throws the
                // error code and full message; the catch then wraps either one again with the
                // method name.
                if (rowFieldsResult.Result == null||rowFieldsResult.Result.Count==0)
                {
               
                    throw new Exception("获取该文书所有适配项为空");
                }
                throw new Exception(rowFieldsResult.ErrorCode + rowFieldsResult.ErrorFulMsg);
            }
            catch (Exception e)
            {
                throw new Exception(" 获取该文书所有适配项错误：GetWenshuAdapterFiledConfig" + e);
            }
        }

        private  string GetTmpTemplatePathWord(string wsbh, string templatePath)
        {
           // "Word" is appended to PathOutPutTmp without a separator, so PathOutPutTmp must end
           // with one for this to be a subfolder, e.g. "D:\tmp\" gives "D:\tmp\Word".
           var resultPath= GlobalParamReportServers.PathOutPutTmp + "Word";
           if (!Directory.Exists(resultPath))
            {
                Directory.CreateDirectory(resultPath);
            }
            // The template file name is derived from the document number by
            // WenshuPubMethod.GetMbmcByMbbh and searched for as "<name>.doc" under templatePath.
            string mbmc = WenshuPubMethod.GetMbmcByMbbh(wsbh);
            var dicInfo = new DirectoryInfo(templatePath);
            var allFilesPath=AdapterPubMethod.GetAllFiles(dicInfo, mbmc+ ".doc");
            // No matching file gives an empty path, which PreviewWord passes on to the export
            // call.
            if (allFilesPath == null || allFilesPath.Count == 0) return "";
            //取最近的模板路径
            string allFilesPathTmp = allFilesPath[0].FilePath;
           //拷贝并重命名模板到新的临时模板路径
            if (File.Exists(allFilesPathTmp))
            {
                 var filePathReName = Path.Combine(resultPath, mbmc+".doc");
        
                // The first match from GetAllFiles is copied with overwrite enabled, so an earlier
                // temporary copy of the same template is replaced; the returned path then points
                // at the copy, e.g. "D:\tmp\Word\X.doc" for a template named "X".
                File.Copy(allFilesPathTmp, filePathReName, true);
                templatePath = filePathReName;
            }
            return templatePath;
        }
      
        /// <summary>
        /// Same steps as GetTmpTemplatePathWord but for "&lt;name&gt;.frx" files in a "Frx"
        /// subfolder of PathOutPutTmp; failures are rethrown with a prefix instead of propagating
        /// unchanged.
        /// </summary>
        private  string GetTmpTemplatePathFrx(string wsbh, string templatePath)
        {
            Logger.Info("拷贝模板路径到临时路径，因为业务人员还需要编辑模板文件");
            try
            {
                               //获得Frx临时的 文件夹
                Logger.Debug($"GetTmpTemplatePathFrx(string {wsbh}, string {templatePath})");
            var resultPath = GlobalParamReportServers.PathOutPutTmp + "Frx";
            if (!Directory.Exists(resultPath))
            {
                Directory.CreateDirectory(resultPath);
            }

            //获得此 Frx 文件的名称
            string mbmc = WenshuPubMethod.GetMbmcByMbbh(wsbh);
            var dicInfo = new DirectoryInfo(templatePath);
            var allFilesPath = AdapterPubMethod.GetAllFiles(dicInfo, mbmc + ".frx");
            // An empty return makes GetDicItemMember report a missing file, so PreviewFrx ends
            // with a "998" response.
            if (allFilesPath==null ||allFilesPath.Count==0) return "";
                //取最近的模板路径
            string allFilesPathTmp = allFilesPath[0].FilePath;
                //拷贝模板到新的临时模板路径
            if (File.Exists(allFilesPathTmp))
            {
              var  filePathReName = Path.Combine(resultPath, mbmc + ".frx");
                // Overwriting replaces any earlier temporary copy of this template; if the found
                // path no longer exists, the original templatePath, which is the search folder, is
                // returned unchanged.
                File.Copy(allFilesPathTmp, filePathReName, true);
                templatePath = filePathReName;
            }
            return templatePath;
            }
            catch (Exception e)
            {
                throw new Exception("拷贝模板路径到临时路径出错：" + e);
            }
        }


        /// <summary>
        /// Steps run in order: load the document's configuration, build the filled DataSet, copy
        /// the template to the temporary Word folder, then export with
        /// WenshuPubMethod.ExportWord4Adapt into PathOutPutTmp. An exception from any step becomes
        /// a "998" response with only ErrorFulMsg set; ErrorMsg stays empty.
        /// </summary>
        public BaseResponse PreviewWord(string wsbh, string templatePath, int rate)
        {
            BaseResponse result=new BaseResponse();
            try
            {
                var wenshuAdapterFiledConfig = GetWenshuAdapterFiledConfig(wsbh);
                var reportDataSet = GetWordReportDataSet(wenshuAdapterFiledConfig, rate);
                templatePath = GetTmpTemplatePathWord(wsbh, templatePath);
                return WenshuPubMethod.ExportWord4Adapt(wsbh, reportDataSet, templatePath, GlobalParamReportServers.PathOutPutTmp);
            }
            catch (Exception e)
            {
                result.ErrorCode = "998";
                result.ErrorFulMsg = e.ToString();
                return result;
            }
        }

        /// <summary>
        /// 使用模拟测试数据预览Frx报表
        /// </summary>
        /// <param name="wsbh"></param>
        /// <param name="templatePath"></param>
        /// <param name="rate"></param>
        /// <returns></returns>
        public ResultResponse<FastReport.Report> PreviewFrx(string wsbh, string templatePath, int rate)
        {
            ResultResponse<FastReport.Report>result=new ResultResponse<FastReport.Report>();
            try
            {
                FastReport.Report report = new FastReport.Report();
                Logger.Info("获取文书适配项，报专家库的采集项跟Frx 的WS 表项做映射");
                // Loading the configuration first means a document without usable configuration
                // fails before any template is copied.
                var wenshuAdapterFiledConfig = GetWenshuAdapterFiledConfig(wsbh);
               
                // The temporary copy is used both to read the dictionary schema and to load the
                // report, so both see the same template file.
                var opath= GetTmpTemplatePathFrx(wsbh, templatePath);
                var reportDataSet = GetFrxReportDataSet(opath, wenshuAdapterFiledConfig, rate);
                report.Load(opath);
                // RegisterData makes the DataSet's tables available to the report by table name;
                // the report is returned loaded and populated but not prepared or shown, leaving
                // rendering to the caller.
                report.RegisterData(reportDataSet);
                EnvironmentSettings env = new EnvironmentSettings();
                env.ReportSettings.ShowProgress = false;
                result.Result = report;
                return result;
            }
            catch (Exception e)
            {
                result.ErrorCode = "998";
                result.ErrorFulMsg = e.ToString();
                return result;
            }

        }

        public ResultResponse<List<DicItemMember>> GetDicItemMember(string xmlPath, DicSourceType type = DicSourceType.Table)
        {

            ResultResponse<List<DicItemMember>> result=new ResultResponse<List<DicItemMember>>();
            // A missing file yields error code "1000" with Result left unset rather than an
            // exception.
            if (!File.Exists(xmlPath))
            {
                result.ErrorCode = "1000";
                result.ErrorMsg = "指定路径文件不存在";
                return result;
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                // With no XmlResolver, loading does not fetch external DTDs or entities referenced
                // by the file.
                doc.XmlResolver = null;
                doc.Load(xmlPath);
                List<DicItemMember> selectedItems = new List<DicItemMember>();
                XmlNodeList studentNodeList;
                // Table sources are read from TableDataSource nodes under /Report/Dictionary, any
                // other type from BusinessObjectDataSource nodes; only these direct paths are
                // searched.
                if (type==DicSourceType.Table)
                {
                    studentNodeList = doc.SelectNodes("/Report/Dictionary/TableDataSource");
                }
                else
                {
                    studentNodeList = doc.SelectNodes("/Report/Dictionary/BusinessObjectDataSource");
                }
            
        
                // SelectNodes with a valid path returns an empty list when nothing matches, so an
                // empty dictionary normally leads to an empty Result rather than an unset one.
                if (studentNodeList == null)
                {
                    return result;
                }
                Logger.Info("GetDicItemMember studentNodeList 参数信息：" + JsonConvert.SerializeObject(studentNodeList));
                foreach (XmlNode xmlNode in studentNodeList)
                {   //获取表名字
                    if (xmlNode.Attributes != null)
                    {
                        var tableName = xmlNode.Attributes["Name"]?.Value;

                        // Only the direct children of each data source become members; nodes
                        // without attributes, such as text or comment nodes, are skipped.
                        foreach (XmlNode childNode in xmlNode.ChildNodes)
                        {
           
                            DicItemMember dicItemMember=new DicItemMember();
                            if (childNode.Attributes != null)
                            {
                                // A missing or empty attribute becomes "", so every member field
                                // is non-null; e.g. a column element with Name="XM" and no Alias
                                // gives Name "XM", Alias "".
                                dicItemMember.Name = string.IsNullOrEmpty(childNode.Attributes["Name"]?.Value) ? "" : childNode.Attributes["Name"]?.Value;
                                dicItemMember.Alias = string.IsNullOrEmpty(childNode.Attributes["Alias"]?.Value) ? "" : childNode.Attributes["Alias"]?.Value;
                                dicItemMember.DataType = string.IsNullOrEmpty(childNode.Attributes["DataType"]?.Value) ? "" : childNode.Attributes["DataType"]?.Value;
                                dicItemMember.PropName = string.IsNullOrEmpty(childNode.Attributes["PropName"]?.Value) ? "" : childNode.Attributes["PropName"]?.Value;
                                // Every member remembers the Name attribute of its parent data
                                // source, which GetDataSourceSchema later groups by.
                                dicItemMember.BelongTableName = string.IsNullOrEmpty(tableName) ? "" : tableName;
                                selectedItems.Add(dicItemMember);
                            }
                        }
                    }
               
                }
                result.Result = selectedItems;
                return result;
            }
            catch (Exception exception)
            {
                // Load or parse errors are logged and returned as "1000" with a fixed message; the
                // exception text appears only in the log.
                result.ErrorCode = "1000";
                Logger.Error("加载Xml文件数据字典报错"+exception);
                result.ErrorMsg = "加载Xml文件数据字典报错";
                return result;
            }

        }
        public ResultResponse<List<string>> GetEntityName(string xmlPath, DicSourceType type = DicSourceType.Table)
        {

            ResultResponse<List<string>> result = new ResultResponse<List<string>>();
            if (!File.Exists(xmlPath))
            {
                result.ErrorCode = "1000";
                result.ErrorMsg = "指定路径文件不存在";
                return result;
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(xmlPath);
                List<string> selectedItems = new List<string>();
                XmlNodeList studentNodeList;
                if (type == DicSourceType.Table)
                {
                    studentNodeList = doc.SelectNodes("/Report/Dictionary/TableDataSource");
                }
                else
                {
                    studentNodeList = doc.SelectNodes("/Report/Dictionary/BusinessObjectDataSource");
                }


                if (studentNodeList == null)
                {
                    return result;
                }
                Logger.Info("GetDicItemMember studentNodeList 参数信息：" + JsonConvert.SerializeObject(studentNodeList));
                foreach (XmlNode xmlNode in studentNodeList)
                {   //获取表名字
                    if (xmlNode.Attributes != null)
                    {
                        var tableName = xmlNode.Attributes["Name"]?.Value;
                        // The Name attribute is added as read, so a data source without one adds
                        // null, and repeated names are kept.
                        selectedItems.Add(tableName);
                    }

                }
                result.Result = selectedItems;
                return result;
            }
            catch (Exception exception)
            {
                result.ErrorCode = "1000";
                Logger.Error("加载Xml文件数据字典报错" + exception);
                result.ErrorMsg = "加载Xml文件数据字典报错";
                return result;
            }

        }


        

        /// <summary>
        /// 返回去重后的列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="listData"></param>
        /// <param name="columName">类的属性名称</param>
        /// <param name="isDistinct"></param>
        /// <returns></returns>
        public ResultResponse<List<string>> GetDistinctColumName<T>(List<T> listData,string columName, bool isDistinct = true)
        {
            ResultResponse<List<string>> result = new ResultResponse<List<string>>();
            List<string> selectedAliaItems = new List<string>();
            foreach (T item in listData)
            {
                // The property is looked up by name through reflection on each item; a name that T
                // lacks, or a null property value, throws a NullReferenceException, which this
                // method does not catch.
                var obj= typeof (T).GetProperty(columName).GetValue(item,null).ToString();
            
                // With isDistinct true a value is added only on first sight; with false every
                // value is kept, e.g. "A", "A", "B" gives ["A", "B"] or ["A", "A", "B"].
                if (!isDistinct || !selectedAliaItems.Contains(obj))
                {
                    selectedAliaItems.Add(obj);
                }
            }
            result.Result = selectedAliaItems;
            return result;
        }

        public ResultResponse<List<Talrilix.braderio.Model.Bilu.DbTable.DM_BLDLX>> GetBldlx()
        {
            try
            {
                var dal = new AdapterDal();
                var types=dal.GetBldlxList();
                // Failures return "997" with only the exception message in ErrorFulMsg, unlike the
                // "998" wrappers that store the full exception text.
                return new ResultResponse<List<Talrilix.braderio.Model.Bilu.DbTable.DM_BLDLX>>() { Result= types };
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex);
                return new ResultResponse<List<Talrilix.braderio.Model.Bilu.DbTable.DM_BLDLX>>()
                {
                    ErrorCode="997",
                    ErrorFulMsg = ex.Message,
                    ErrorMsg = "笔录大类型数据查询列表出错:997"
                };
            }
        }
        public ResultResponse<List<Talrilix.braderio.Model.Bilu.DbTable.DM_BLLX>> GetBllx(string dlx)
        {
            try
            {
                var dal = new AdapterDal();
                // dlx is passed straight to AdapterDal as the filter for the type list; errors
                // follow the same "997" pattern as GetBldlx.
                var types = dal.GetBllxList(dlx);
                return new ResultResponse<List<Talrilix.braderio.Model.Bilu.DbTable.DM_BLLX>>() { Result = types };
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex);
                return new ResultResponse<List<Talrilix.braderio.Model.Bilu.DbTable.DM_BLLX>>()
                {
                    ErrorCode = "997",
                    ErrorFulMsg = ex.Message,
                    ErrorMsg = "笔录类型数据查询列表出错:997"
                };
            }
        }



        /// <summary>
        /// 产生配置项SQl
        /// </summary>
        /// <param name="wsbh"></param>
        /// <param name="mbmc"></param>
        /// <param name="outPath"></param>
        public void GetConfigItem(string wsbh, string mbmc, string outPath)
        {
            System.Text.StringBuilder sqlStr = new System.Text.StringBuilder();
            var dal=new AdapterDal();
            // Only this document's configuration rows are exported; with none, the method returns
            // without writing a file.
            var datas1 = dal.GetAdapterWenshuWordTable(new WenshuAdapterFiledConfig(){WSBH = wsbh});
            if (datas1 == null || datas1.Count < 1) return;
            // The script first deletes the document's rows so that running it replaces them;
            // single quotes in wsbh are doubled, e.g. O'B becomes 'O''B', and a null wsbh leaves
            // an empty literal ''.
            sqlStr.Append(" delete  from T_WS_AdpterWordField  where wsbh ='" + wsbh?.Replace("'", "''") + "' ; \n");
            foreach (WenshuAdapterFiledConfig tableField in datas1)
            {
             
                string sql = "";
                // Each configuration row becomes one INSERT statement built from the model by
                // SqlBuilderHelper, ended with ";" and a newline.
                sql = Talrilix.Model.Bilu.Attribute.SqlBuilderHelper.BuildInsertSqlByModel(tableField) + ";\n";
                sqlStr.Append(sql);
            }
            string outName = Path.Combine(outPath, mbmc + ".sql");
            // A file reported as open (result 1) stops the export with an exception before
            // anything is written; any other result continues.
            int isOpend = FileHelper.FileIsOpened(outName,true);
            if (isOpend == 1)
            {
                throw new Exception($"文件被打开，请先关闭文件：{outName}");
            }
            if (!Directory.Exists(outPath))
            {
                Directory.CreateDirectory(outPath);
            }
            // WriteAllText overwrites an existing script of the same name.
            File.WriteAllText(outName, sqlStr.ToString());
        }

        /// <summary>
        /// Exports every configuration row of all documents as one script that starts by deleting
        /// the whole table, so running it replaces the table's contents.
        /// </summary>
        public void GetConfigTable(string outPath)
        {
            System.Text.StringBuilder sqlStr = new System.Text.StringBuilder();
            var dal = new AdapterDal();
            var datas1 = dal.GetAdapterWenshuWordTable(new WenshuAdapterFiledConfig());
            if (datas1 == null || datas1.Count < 1) return;
            sqlStr.AppendFormat(" delete  from T_WS_AdpterWordField  ; \n");
            foreach (WenshuAdapterFiledConfig tableField in datas1)
            {
               
                string sql = "";
                sql = Talrilix.Model.Bilu.Attribute.SqlBuilderHelper.BuildInsertSqlByModel(tableField) + ";\n";
                sqlStr.Append(sql);
            }
            // The file name is fixed, so each export overwrites the previous one in outPath.
            string outName = Path.Combine(outPath, "T_WS_AdpterWordField.sql");
            int isOpend = FileHelper.FileIsOpened(outName,true);
            if (isOpend == 1)
            {
                throw new Exception($"文件被打开，请先关闭文件：{outName}");
            }
            if (!Directory.Exists(outPath))
            {
                Directory.CreateDirectory(outPath);
            }
            File.WriteAllText(outName, sqlStr.ToString());
        }
    }
}
