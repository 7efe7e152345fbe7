/*
 * Static helpers that start a document export and format raw field values. ExportWord finds the
 * template through the template table and a file search. ExportWord4Adapt takes a template path
 * directly and launches the result. Both load the field configuration for the document number and
 * pass everything to AsposeExportWenshuBsn. WordDataWenshuTranslate calls GetConfigDate once per
 * field to turn stored date strings into the text each field type asks for, and ConvertDate pads
 * bare dates first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using Talrilix.Model.Wenshu;
using Talrilix.Report.DataAdapter4BusinessConfig;
using Talrilix.Report.ReportExport.CommonFunc;
using Talrilix.Utils;
using Newtonsoft.Json;
using WenShuPath = System.IO;
namespace Talrilix.Report.ReportExport.Wenshu.Common
{
    public class WenshuPubMethod
    {
        /// <summary>
        /// 文书的Word导出
        /// </summary>
        /// <param name="wsbh">文书编号</param>
        /// <param name="dataSource">文书的取值表 ，固定的表</param>
        /// <param name="outPath">outPath输出文件的目录</param>
        /// <param name="fileName">输出文件名称</param>
        /// <returns></returns>
        public static BaseResponse ExportWord(string wsbh, DataSet dataSource, string outPath, string fileName)
        {
            // Same lookup as GetMbmcByMbbh: the template name is the MBLJ of the first row
            // returned for the document number, and it stays empty when there is none.
            var curMbmc = "";
            var adapterDal = new AdapterDal();
            var paths = adapterDal.GetWsTemplatePath(wsbh);
            if (paths != null && paths.Count > 0)
            {
                curMbmc = paths[0].MBLJ;
            }

            // 获取模板路径
            var folder = new WenShuPath.DirectoryInfo(GlobalParamReportServers.PathWsWord);

            string macWord = curMbmc;
            // 加密
            string jiami = ContentEncrypt.Encrypt(macWord, "ZNBL");

            // The search under PathWsWord looks for the encrypted template name plus ".doc"; when
            // several files match, only the first is used.
            List<FileInformation> allFiles = AdapterPubMethod.GetAllFiles(folder, jiami + ".doc");
            if (allFiles == null || allFiles.Count == 0)
            {
                return new BaseResponse()
                {
                    ErrorCode = "1000",
                    ErrorMsg = "模板文件不存在",
                    ErrorFulMsg = "模板文件不存在"
                };
            }

            var path = allFiles[0].FilePath;
            // 解密
            path = path.Replace(jiami, macWord);

            AsposeExportWenshuBsn exportWenshu = new AsposeExportWenshuBsn();
            // Wsmc is the template name, and it also selects the translator in
            // DataTranslateFactory. An empty name makes ValiateParam throw inside Translate, so
            // the export returns an error response.
            ReportTranslateParam4Wenshu reportTranslateParam4Wenshu = new ReportTranslateParam4Wenshu()
            {
                DataSource = dataSource,
                Wsmc = curMbmc,
                PrintConfig = new WenshuPrintConfig()
                {
                    TemplatePath = path,
                    WordFileName = fileName,
                    TempOutputPath = WenShuPath.Path.Combine(outPath, fileName)
                }
            };

            // The field rows are fetched by document number, and TranslateCommonAfter later turns
            // each row into one dictionary entry.
            reportTranslateParam4Wenshu.FieldItems = adapterDal.GetAdapterWenshuWordTable(new WenshuAdapterFiledConfig()
                {WSBH = wsbh});
            return exportWenshu.ExportWord(reportTranslateParam4Wenshu);

        }

        /// <summary>
        /// Used when the caller already has the template path. The template is opened as given
        /// because IsSecret is false, the output file is named after the template, and on success
        /// the saved file is passed to Process.Start.
        /// </summary>
        public static BaseResponse ExportWord4Adapt(string wsbh, DataSet dataSource, string templatePath, string outPath)
        {
            Logger.Debug("ExportWord4Adapt dataSource 参数信息：" + JsonConvert.SerializeObject(dataSource));
            var curMbmc = GetMbmcByMbbh(wsbh);
            var adapterDal = new AdapterDal();
            AsposeExportWenshuBsn exportWenshu = new AsposeExportWenshuBsn();
            // The output path joins outPath and the file name with a literal backslash, unlike the
            // Path.Combine used in ExportWord.
            ReportTranslateParam4Wenshu reportTranslateParam4Wenshu = new ReportTranslateParam4Wenshu()
            {
                DataSource = dataSource,
                Wsmc = curMbmc,
                PrintConfig = new WenshuPrintConfig()
                {
                    TemplatePath = templatePath,
                    WordFileName = curMbmc + ".doc",
                    TempOutputPath = outPath + "\\" + curMbmc + ".doc",
                    IsSecret = false
                }
            };
            reportTranslateParam4Wenshu.FieldItems = adapterDal.GetAdapterWenshuWordTable(new WenshuAdapterFiledConfig()
            { WSBH = wsbh });
            var response =  exportWenshu.ExportWord(reportTranslateParam4Wenshu);
            if (!response.IsError)
            {
                // Only a successful export reaches Process.Start, so a failed one never tries to
                // launch a file that was not written.
                Process.Start(reportTranslateParam4Wenshu.PrintConfig.TempOutputPath);
            }
            return response;

        }


        /// <summary>
        /// 通过模板编号获取模板名字
        /// </summary>
        /// <param name="wsbh"></param>
        /// <returns></returns>
        public static string GetMbmcByMbbh(string wsbh)
        {
            // Returns an empty string when the lookup gives null or no rows; only the first row's
            // MBLJ is used.
            var curMbmc = "";
            var adapterDal = new AdapterDal();
            var paths = adapterDal.GetWsTemplatePath(wsbh);
            if (paths != null && paths.Count > 0)
            {
                curMbmc = paths[0].MBLJ;
            }

            return curMbmc;
        }

        public static string GetConfigDate(string strDate, string fieldType)
        {

            // Null or empty input returns string.Empty before fieldType is looked at, so callers
            // get a non-null string in every case.
            if (string.IsNullOrEmpty(strDate) == false)
            {
                switch (fieldType)
                {
                    case "A1":
                        {
                            //标准字段类型 - 姓名
                            return strDate;
                        }
                    case "A2":
                        {
                            //标准字段类型 - 当事人姓名
                            return strDate;
                        }
                    // Each date type runs ConvertDate, converts the value through
                    // DataConvert.FourtToDate and Convert.ToDateTime, then formats it. For 5 March
                    // 2019 14:07, A3 gives 2019年03月05日, A11 adds 14时, and A12 adds 14时07分. A
                    // conversion failure here is not caught and propagates to the caller.
                    case "A3":
                        {
                            //标准字段类型 - 日期
                            strDate = ConvertDate(strDate);
                            var dt = Convert.ToDateTime(DataConvert.FourtToDate(strDate));
                            return dt.ToString("yyyy年MM月dd日");
                        }
                    case "A11":
                        {
                            //标准字段类型 - 日期
                            strDate = ConvertDate(strDate);
                            var dt = Convert.ToDateTime(DataConvert.FourtToDate(strDate));
                            return dt.ToString("yyyy年MM月dd日HH时");
                        }
                    case "A12":
                        {
                            //标准字段类型 - 日期
                            strDate = ConvertDate(strDate);
                            var dt = Convert.ToDateTime(DataConvert.FourtToDate(strDate));
                            return dt.ToString("yyyy年MM月dd日HH时mm分");
                        }
                    // The remaining types give plain-digit forms of the same date: A4 gives
                    // 2019-03-05, A5 gives 20190305, A6 the year, A7 the month, A8 the day, A9 the
                    // hour and A10 the minute, each two digits except the year.
                    case "A4":
                        {
                            strDate = ConvertDate(strDate);
                            var dt = Convert.ToDateTime(DataConvert.FourtToDate(strDate));
                            return dt.ToString("yyyy-MM-dd");
                        }
                    case "A5":
                        {

                            strDate = ConvertDate(strDate);
                            var dt = Convert.ToDateTime(DataConvert.FourtToDate(strDate));
                            return dt.ToString("yyyyMMdd");
                        }
                    case "A6":
                        {
                            strDate = ConvertDate(strDate);
                            var dt = Convert.ToDateTime(DataConvert.FourtToDate(strDate));
                            return dt.ToString("yyyy");
                        }
                    case "A7":
                        {
                            strDate = ConvertDate(strDate);
                            var dt = Convert.ToDateTime(DataConvert.FourtToDate(strDate));
                            return dt.ToString("MM");
                        }
                    case "A8":
                        {
                            strDate = ConvertDate(strDate);
                            var dt = Convert.ToDateTime(DataConvert.FourtToDate(strDate));
                            return dt.ToString("dd");
                        }
                    case "A9":
                        {
                            strDate = ConvertDate(strDate);
                            var dt = Convert.ToDateTime(DataConvert.FourtToDate(strDate));
                            return dt.ToString("HH");
                        }
                    case "A10":
                        {
                            strDate = ConvertDate(strDate);
                            var dt = Convert.ToDateTime(DataConvert.FourtToDate(strDate));
                            return dt.ToString("mm");
                        }
                    // Field types not listed above return the value unchanged, as A1 and A2 do.
                    default:
                        {
                            return strDate;
                        }

                }
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 进行日期的强制转换
        /// </summary>
        /// <param name="strDate"></param>
        private static string ConvertDate(string strDate)
        {

            // An 8-character value gets "000000" appended, so 20190305 becomes 20190305000000;
            // values of other lengths pass on unchanged.
            if (strDate.Length == 8)
            {
                strDate += "000000";
            }

            // The conversion here only tests the value. The padded string is returned either way
            // and a failure is only logged, so GetConfigDate's own identical conversion then
            // throws.
            try
            {
                var dt = Convert.ToDateTime(DataConvert.FourtToDate(strDate));
                return strDate;
            }
            catch (Exception)
            {
                Logger.Error("日期格式错误" + strDate);
                return strDate;
            }
        }

        #region 获取简单的日期字符 主要是要使用长度

        /// <summary>
        /// 获取一个简单的日期数据 - 字符
        /// </summary>
        public static string GetSimpleCnDate(int length)
        {
            // Only a length of zero gives an empty string; any other value, negative included,
            // gives a random date such as 2013年05月7日. The year runs from 2011 to 2019, the month
            // from 01 to 09, and the day from 1 to 9 with no padding.
            if (length == 0)
            {
                return "";
            }
            var rad = new Random();
            return string.Format("201{0}年0{1}月{2}日", rad.Next(1, 10), rad.Next(1, 10), rad.Next(1, 10));
        }

        /// <summary>
        /// 获取一个简单的日期数据 - 字符 - 纯阿拉伯数字
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string GetSimpleEnDate(int length)
        {
            if (length == 0)
            {
                return "";
            }
            var rad = new Random();
            // Same ranges as GetSimpleCnDate, but with both month and day zero-padded, for example
            // 2013-05-07.
            return string.Format("201{0}-0{1}-0{2}", rad.Next(1, 10), rad.Next(1, 10), rad.Next(1, 10));
        }

        /// <summary>
        /// 获取一个简单的日期数据 - 字符 - 纯阿拉伯数字
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        public static string GetSimplePurDate(int length)
        {
            if (length == 0)
            {
                return "";
            }
            var rad = new Random();
            // Same values with no separators, always eight digits, for example 20130507.
            return string.Format("201{0}0{1}0{2}", rad.Next(1, 10), rad.Next(1, 10), rad.Next(1, 10));
        }


        #endregion
    }
}
