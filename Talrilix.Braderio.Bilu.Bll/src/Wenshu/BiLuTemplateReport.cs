/*
 * Loads an encrypted FastReport template and turns it into PDF or JPEG files, or copies a matching
 * encrypted Word document out to a plain .doc file. TemplateFilePath must be set first: it records
 * the bare file name and stores the path that PubMethod.GetFileNameEncryptPath derives, and the
 * other members read that stored path. The PDF and JPEG exports check the template with
 * FileHelper.FileIsOpened, create the output directory, then call CreateReport(string), which goes
 * through ReportSet to decrypt the bytes with ENCRYPT_KEY and load them into a new Report.
 * Failures are logged with Logger.Fatal and rethrown as plain exceptions, except in the
 * parameterless CreateReport, which reports them through a ResultBllResponse.
 */
using System;
using FastReport;
using System.IO;
using Talrilix.Braderio.Bilu.Bll.Common;
using TalriLix.BaseUtils;
using TalriLix.BaseDAL;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL;
using Newtonsoft.Json;
using System.Drawing;
using Newtonsoft.Json.Linq;

namespace Talrilix.Braderio.Bilu.Bll.Wenshu
{
    /// <summary>
    /// 报表模板操作类
    /// </summary>
    public class BiLuTemplateReport : IDisposable
    {
        /// <summary>
        /// 模板文件解密密钥
        /// </summary>
        private const string ENCRYPT_KEY = "ENCRYPT_KEY_PLACEHOLDER";

        /// <summary>
        /// Set by the first Dispose call so that later calls return at once; nothing else is
        /// released.
        /// </summary>
        private bool _alreadyDisposed = false;

        /// <summary>
        /// 设置或获取报表模板文件路径
        /// </summary>
        private string templateFilePath = string.Empty;
        /// <summary>
        /// 设置或获取报表模板文件路径
        /// </summary>
        public string TemplateFilePath
        {
            get
            {
                return templateFilePath;
            }

            set
            {
                // The name comes from the path as passed in, so C:\t\frx\a.frx gives a, before the
                // path itself is transformed.
                templateFileName = System.IO.Path.GetFileNameWithoutExtension(value);
                // The local shadows the field, which is why the next line needs this; the getter
                // then returns the derived path, not the value that was set.
                string templateFilePath = PubMethod.GetFileNameEncryptPath(Path.GetFileName(value), Path.GetDirectoryName(value));
                this.templateFilePath = templateFilePath;
            }
        }

        /// <summary>
        /// 获取报表模板文件名
        /// </summary>
        private string templateFileName = string.Empty;
        /// <summary>
        /// 获取报表模板文件名
        /// </summary>
        public string TemplateFileName
        {
            get
            {
                return templateFileName;
            }
        }

        /// <summary>
        /// 创建报表对象
        /// </summary>
        /// <returns></returns>
        public ResultBllResponse<FastReport.Report> CreateReport()
        {
            ResultBllResponse<FastReport.Report> res = new ResultBllResponse<FastReport.Report>();

            try
            {
                FastReport.Report report = new FastReport.Report();
                // ReportSet builds and loads its own Report, replacing the one created on the line
                // above.
                report = ReportSet();
                res.Result = report;
                return res;
            }
            catch (Exception ex)
            {
                // ReportSet has already logged this exception before rethrowing, so a failure is
                // logged twice; callers detect it by ErrorCode 995, while Result stays unset.
                Logger.Fatal(ex);
                res.ErrorCode = "995";
                res.ErrorFulMsg = ex.ToString();
                res.ErrorMsg = ex.Message;
                return res;
            }

        }

        /// <summary>
        /// 创建报表对象
        /// </summary>
        /// <param name="frxPath">报表模板路径</param>
        /// <returns></returns>
        public FastReport.Report CreateReport(string frxPath)
        {
            // frxPath is only tested for existence; the report itself is loaded from
            // templateFilePath, and the callers in this class pass that same field.
            if (!File.Exists(frxPath))
            {
                throw new Exception(string.Format("报表模板路径不存在[{0}]", frxPath));
            }

            try
            {
                FastReport.Report report = new FastReport.Report();

                report = ReportSet();
                return report;
            }
            catch (Exception ex)
            {
                // The inner exception is folded into the message text rather than kept as
                // InnerException.
                throw new Exception("加载报表出错:" + ex);
            }
        }

        private FastReport.Report ReportSet()
        {
            FastReport.Report report = new FastReport.Report();
            try
            {
                // Decrypts the whole template file into memory with ENCRYPT_KEY; an empty result
                // is treated as a failed read.
                byte[] bs = Talrilix.Utils.ContentEncrypt.ReadEncryptFile(templateFilePath, ENCRYPT_KEY);
                if (bs.Length < 1)
                {
                    throw new Exception("读取模板文件失败！");
                }
                using (MemoryStream m = new MemoryStream(bs))
                {
                    report.Load(m);
                    return report;
                }
            }
            catch (Exception ex)
            {
                Logger.Fatal(ex);
                // A bare throw keeps the original stack trace for the callers' handlers.
                throw;
            }
        }

        /// <summary>
        /// 获取报表中的数据并生成PDF格式的报表
        /// </summary>
        /// <param name="saveDir">报表文件要保存到的目录路径</param>
        /// <param name="fileName">要保存的报表文件名</param>
        /// <param name="isOpenFile">生成报表后是否打开文件，默认为False</param>
        /// <returns></returns>
        public bool GetReport4PdfFile(string saveDir, string fileName, bool isOpenFile = false)
        {
            if (string.IsNullOrEmpty(saveDir) || string.IsNullOrEmpty(fileName))
            {
                throw new Exception("保持文件夹路径几文件名不能为空！");
            }
            // FileIsOpened is called twice; -1 is treated as a missing template and 1 as a
            // template that is open, and any other result passes.
            if (FileHelper.FileIsOpened(this.templateFilePath, true) == -1)
            {
                throw new ArgumentException(string.Format("提供的模板路径[{0}]不存在!", this.templateFilePath));
            }
            if (FileHelper.FileIsOpened(this.templateFilePath, true) == 1)
            {
                throw new Exception(string.Format("提供的模板文件被打开，请先关闭文件：{0}", this.templateFilePath));
            }
            if (!Directory.Exists(saveDir))
            {
                // Creates the directory together with any missing parent directories.
                Directory.CreateDirectory(saveDir);
            }
            string saveFilePath = System.IO.Path.Combine(saveDir, fileName);
            // The check ignores case, so report.PDF is kept as is, while report and report.txt
            // become report.pdf and report.txt.pdf.
            if (Path.GetExtension(saveFilePath).ToLower() != ".pdf")
            {
                saveFilePath = saveFilePath + ".pdf";
            }
            try
            {
                FastReport.Report report = CreateReport(this.templateFilePath);
                // Prepare runs the report against its data; the export then writes the prepared
                // pages.
                report.Prepare();
                FastReport.Export.Pdf.PDFExport pdfExport = new FastReport.Export.Pdf.PDFExport();
                report.Export(pdfExport, saveFilePath);
                if (isOpenFile)
                {
                    // The file is passed to Process.Start only after the export has written it.
                    System.Diagnostics.Process.Start(saveFilePath);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Fatal("生成PDF报表出错:" + ex.Message);
                // Wraps the whole exception text in the message; the original is not set as
                // InnerException.
                throw new Exception("生成报表除错:" + ex);
            }
        }
        /// <summary>
        /// 获取报表中的数据并生成JPG格式的报表
        /// </summary>
        /// <param name="saveDir">报表文件要保存到的目录路径</param>
        /// <param name="fileName">保存的文件名，不包含扩展名</param>
        /// <param name="isOpenFile">生成报表后是否打开文件，默认为False</param>
        /// <returns></returns>
        public bool GetReport4JpgFile(string saveDir, string fileName, bool isOpenFile = false)
        {
            if (string.IsNullOrEmpty(saveDir) || string.IsNullOrEmpty(fileName))
            {
                throw new Exception("保持文件夹路径几文件名不能为空！");
            }
            if (FileHelper.FileIsOpened(this.templateFilePath, true) == -1)
            {
                throw new ArgumentException(string.Format("提供的模板路径[{0}]不存在!", this.templateFilePath));
            }
            if (FileHelper.FileIsOpened(this.templateFilePath, true) == 1)
            {
                throw new Exception(string.Format("提供的模板文件被打开，请先关闭文件：{0}", this.templateFilePath));
            }
            if (!Directory.Exists(saveDir))
            {
                Directory.CreateDirectory(saveDir);
            }
            try
            {
                FastReport.Report report = CreateReport(this.templateFilePath);
                string saveFilePath = "";
                report.Prepare();
                // Because of the break below, only the first template page drives the outer loop;
                // each pass of the inner loop exports one prepared page, and an empty Pages
                // collection exports nothing yet still returns true.
                foreach (PageBase page in report.Pages)
                {
                    for (int i = 1; i <= report.PreparedPages.Count; i++)
                    {
                        // A single prepared page is written as fileName.jpeg, with no number.
                        if (report.PreparedPages.Count == 1)
                        {
                            // Turns off the progress display before each export.
                            new EnvironmentSettings().ReportSettings.ShowProgress = false;
                            report.Export(new FastReport.Export.Image.ImageExport()
                            {
                                PageRange = PageRange.Current,
                                CurPage = i
                            }, saveDir + "\\" + fileName + ".jpeg");
                            saveFilePath = saveDir + "\\" + fileName + ".jpeg";
                        }
                        else
                        {
                            new EnvironmentSettings().ReportSettings.ShowProgress = false;
                            // With three prepared pages this writes fileName1.jpeg, fileName2.jpeg
                            // and fileName3.jpeg, joining the parts with a backslash instead of
                            // Path.Combine.
                            report.Export(new FastReport.Export.Image.ImageExport()
                            {
                                PageRange = PageRange.Current,
                                CurPage = i
                            }, saveDir + "\\" + fileName + i.ToString() + ".jpeg");
                            // saveFilePath always points at the first image, and that is the one
                            // opened below.
                            saveFilePath = saveDir + "\\" + fileName + "1.jpeg";
                        }
                    }
                    break;
                }
                // The File.Exists check skips opening when no page was exported and saveFilePath
                // is still empty.
                if (isOpenFile && File.Exists(saveFilePath))
                {
                    System.Diagnostics.Process.Start(saveFilePath);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Fatal("生成JPG报表出错:" + ex.Message);
                throw new Exception("生成报表出错:" + ex);
            }
        }
        /// <summary>
        /// 获取报表中的数据并生成Word格式的报表
        /// </summary>
        /// <param name="saveDir">报表文件要保存到的目录路径</param>
        /// <param name="fileName">保存的文件名，不包含扩展名</param>
        /// <param name="isOpenFile">生成报表后是否打开文件，默认为False</param>
        /// <returns></returns>
        public bool GetReportWordFile(string saveDir, string fileName, bool isOpenFile = false)
        {
            if (string.IsNullOrEmpty(saveDir) || string.IsNullOrEmpty(fileName))
            {
                throw new Exception("保持文件夹路径几文件名不能为空！");
            }
            if (FileHelper.FileIsOpened(this.templateFilePath, true) == -1)
            {
                throw new ArgumentException(string.Format("提供的模板路径[{0}]不存在!", this.templateFilePath));
            }
            if (FileHelper.FileIsOpened(this.templateFilePath, true) == 1)
            {
                throw new Exception(string.Format("提供的模板文件被打开，请先关闭文件：{0}", this.templateFilePath));
            }
            if (!Directory.Exists(saveDir))
            {
                Directory.CreateDirectory(saveDir);
            }
            string saveFilePath = System.IO.Path.Combine(saveDir, fileName);
            // Same case-insensitive rule as the PDF export, with .doc as the extension.
            if (Path.GetExtension(saveFilePath).ToLower() != ".doc")
            {
                saveFilePath = saveFilePath + ".doc";
            }
            // No FastReport work happens here. The encrypted Word file is found by rewriting every
            // .frx in templateFilePath to .doc and every frx folder segment to word, so
            // D:\tpl\frx\a.frx becomes D:\tpl\word\a.doc; it is then decrypted and written to
            // saveFilePath. The checks above test the .frx template, not this .doc file.
            try
            {
                // 把字节流写入文件中 
                Talrilix.Utils.ContentEncrypt.Bytes2File(Talrilix.Utils.ContentEncrypt.ReadEncryptFile(this.templateFilePath.Replace(".frx", ".doc").Replace(@"\frx\", @"\word\").Replace("/frx/", "/word/"), ENCRYPT_KEY), saveFilePath);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Fatal("生成PDF报表出错:" + ex.Message);
                throw new Exception("生成报表除错:" + ex);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only records that disposal has happened; because the method is protected virtual, a
        /// derived class can override it to release its own state.
        /// </summary>
        protected virtual void Dispose(bool isDisposing)
        {
            if (_alreadyDisposed)
            {
                return;
            }
            _alreadyDisposed = true;
        }
    }
}
