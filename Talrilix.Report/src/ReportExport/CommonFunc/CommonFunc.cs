/*
 * Loads encrypted FastReport templates and decrypts template files for report export. ReportSet
 * finds the template through GetFileNameEncryptPath, decrypts it with ContentEncrypt and loads it
 * into a new report. It then lets the translator register its data and sets every page's left
 * margin. CopyEncryptFile writes a decrypted copy to a temporary folder, and PrintConfig supplies
 * the template folders from GlobalParamReportServers.
 */
using Talrilix.Report.DataAdapter4BusinessConfig;
using Talrilix.Report.ReportExport.Bilu.Common;
using Talrilix.Report.ReportExport.Bilu.Frx;
using Talrilix.Utils;
using TalriLix.BaseUtils;
using System;
using System.Collections.Generic;
using System.IO;

namespace Talrilix.Report.ReportExport.CommonFunc
{
    public static class CommonFunc
    {

        /// <summary>
        /// 获取报表模板及注入数据源
        /// </summary>
        /// <param name="result"></param>
        /// <param name="tran"></param>
        /// <returns></returns>
        public static FastReport.Report ReportSet(FrxTranslateResult result, IFrxDataTranslate tran)
        {
            Logger.Debug(typeof(CommonFunc), "获取报表模板并注入数据源", result);
            Logger.Info("获取报表模板并注入数据源");
            FastReport.Report report = new FastReport.Report();
            try
            {
                string frxFilePath = CommonFunc.GetFileNameEncryptPath(result.FrxModelName, result.FrxPath);//模板文件路径
                Logger.Debug(string.Format("模板路径:[{0}]", frxFilePath));

                byte[] fileData = ContentEncrypt.ReadEncryptFile(frxFilePath, "ZNBL");
                // An empty result means the template could not be read. This check is raised
                // inside the try, so it reaches the caller wrapped by the catch below.
                if (fileData.Length < 1)
                {
                    throw new Exception("根据路径读取模板文件失败！");
                }
                using (MemoryStream stream = new MemoryStream(fileData))
                {
                    Logger.Info("加载模板数据成功。");
                    // The template is loaded before data registration and margin setting, which
                    // both act on the loaded report. The stream is disposed when the method
                    // returns.
                    report.Load(stream);
                    Logger.Info("开始注入数据源");
                    tran.RegiestDataCache(report, result.FrxDataCacheCopyFromBiluData);

                    //Page.Left Margins
                    Logger.Info("开始设置左边距");
                    for (int i = 0; i < report.Pages.Count; i++)
                    {
                        ((FastReport.ReportPage)report.Pages[i]).LeftMargin = result.LeftMarginReport;
                    }
                    return report;
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the empty-file check above, is rethrown as a plain
                // Exception whose message embeds the full text of the original exception, rather
                // than as an inner exception.
                throw new Exception("报表数据最后设置 ReportSet: " + ex);
            }
        }

        /// <summary>
        /// 加密文件解密成一个临时文件
        /// </summary>
        /// <param name="oldPath">需要解密加密文件路径</param>
        /// <param name="tmpPath">临时文件目录</param>
        /// <returns>临时文件路径</returns>
        public static string CopyEncryptFile(string oldPath, string tmpPath)
        {
            try
            {
                Logger.Info(string.Format(" 加密文件解密成一个临时文件 CopyEncryptFile ([{0}] [{1}])", oldPath, tmpPath));

                string strDateTime = DateTime.Now.ToString("yyyyMMddHHmmss");
                // The copy's name is a timestamp placed before the file name found after the last
                // slash. For oldPath a\b\t.frx it is tmpPath\<yyyyMMddHHmmss>t.frx.
                string path = tmpPath + "\\" + strDateTime + (oldPath.Substring(oldPath.LastIndexOfAny(new[] { '\\', '/' }) + 1));
                string encryptPath = ContentEncrypt.EncryptPath(oldPath, "ZNBL");
                // A missing template gets no copy, so the caller's existence check reports it.
                if (!File.Exists(encryptPath)) return path;
                ContentEncrypt.Bytes2File(ContentEncrypt.ReadEncryptFile(encryptPath, "ZNBL"), path, "");
                return path;
            }
            catch (Exception ex)
            {
                throw new Exception("加密文件解密成一个临时文件失败：" + ex);
            }
        }

        /// <summary>
        /// 组装Frx路径
        /// </summary>
        /// <param name="frxFileName"></param>
        public static string GetFileNameEncryptPath(string frxFileName, string frxPath)
        {
            try
            {
                Logger.Info(string.Format("组装Frx路径:[{0}] [{1}]", frxFileName, frxPath));

                // The extension is everything after the last dot. A name without a dot takes the
                // whole name as its type, the Replace then finds nothing, and the whole name is
                // encrypted.
                string type = frxFileName.Substring(frxFileName.LastIndexOf(".") + 1);
                string filterName = ContentEncrypt.Encrypt(frxFileName.Replace("." + type, ""), "ZNBL");
                List<FileInformation> fielInfo = AdapterPubMethod.GetAllFiles(new DirectoryInfo(frxPath), (filterName + ".frx"));
                if (fielInfo == null || fielInfo.Count == 0)
                {
                    // No match returns an empty string rather than throwing, which leaves the
                    // failure to the later file read.
                    return "";
                }
                return fielInfo[0].FilePath;
            }
            catch (Exception ex)
            {
                throw new Exception("组装Frx路径失败:" + ex);
            }
        }

        /// <summary>
        /// 模板信息加载
        /// </summary>
        /// <returns></returns>
        public static BiluPrintConfig PrintConfig()
        {
            // Builds a new config on each call, with only the two template paths filled in.
            BiluPrintConfig pConfig = new BiluPrintConfig()
            {
                FrxTemplatePath = GlobalParamReportServers.PathBiluFrx,
                WordTemplatePath = GlobalParamReportServers.PathBiluWord
            };
            return pConfig;
        }
    }
}
