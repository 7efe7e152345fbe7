/*
 * Gathers log files from the subfolders of a log directory, zips them and hands the zip out as a
 * file, a byte array or an upload. Every export copies the selected files into a GUID-named
 * temporary folder that mirrors the subfolder names, zips that folder with FilesToZip.ZipFile and
 * deletes it. Files are chosen by a count of days back from today or by a date range. The Custom
 * subfolder is the exception: every .log file there is taken. AutoUploadLog chains ExportLog with
 * UploadLog to send today's logs through DbServer.ApiClient.
 */
using TalriLix.BaseDAL.InnerApi;
using TalriLix.BaseUtils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.ServRequest.ExceptionReport;

namespace TalriLix.BaseBLL.ExceptionReport
{
    public class ExceptionReport
    {
        /// <summary>
        /// Folder whose subfolders hold the logs; files placed directly inside it are never
        /// exported.
        /// </summary>
        private readonly string _logPath;

        /// <summary>
        /// 使用给定路径作为参数
        /// </summary>
        /// <param name="logPath">日志的路径</param>
        public ExceptionReport(string logPath)
        {
            _logPath = logPath;
        }

        /// <summary>
        /// 默认初始化，使用程序根目录下的Logs文件夹作为日志路径
        /// </summary>
        public ExceptionReport():this(Path.Combine(Application.StartupPath,"Logs"))
        {
            
        }

        /// <summary>
        /// 导出所有日志到指定目录
        /// </summary>
        /// <param name="savePath">输出目录</param>
        /// <param name="days">需要导出几天的日志,1表示导出今天的</param>
        /// <returns></returns>
        public BaseResponse ExportLogFile(DirectoryInfo savePath,int days)
        {
            try
            {
                // The zip is named Log followed by a 14-digit yyyyMMddHHmmss timestamp and the
                // .zip extension.
                string fileName = string.Format("Log"+DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip");
                string outPath = Path.Combine(savePath.FullName,fileName);

                return ExportLogFile(outPath,days);
            }
            catch (Exception e)
            {
                // Exceptions, including a null savePath or I/O failures in the private overload,
                // become error code 998 with the exception message.
                return new BaseResponse(){ErrorCode = "998",ErrorMsg = e.Message};
            }
        }

        /// <summary>
        /// 导出所有日志到内存
        /// </summary>
        /// <param name="days">需要导出几天的日志，1表示导出今天的</param>
        /// <param name="encode"></param>
        /// <returns></returns>
        public ResultResponse<byte[]> ExportLogFile(int days,Encoding encode = null)
        {
            try
            {
                if (encode == null)
                {
                    encode = Encoding.UTF8;
                }
                // The zip goes to a GUID-named file in the system temp folder and is deleted once
                // its bytes are read.
                string tempFile = Path.Combine(Path.GetTempPath(),string.Format("{0}.zip", Guid.NewGuid()));

                BaseResponse res = ExportLogFile(tempFile, days);

                // On a missing or empty log folder, the private overload returns before creating a
                // zip, so there is no temp file to delete here.
                if (res.IsError)
                {
                    return new ResultResponse<byte[]>() {ErrorCode = res.ErrorCode, ErrorMsg = res.ErrorMsg};
                }
                byte[] result;
                using(FileStream fs = new FileStream(tempFile,FileMode.Open,FileAccess.Read))
                {
                    using (BinaryReader br = new BinaryReader(fs, encode))
                    {
                        byte[] bs = new byte[1024];
                        MemoryStream ms = new MemoryStream();
                        int totalLength = 0;
                        // Reads in 1024-byte chunks until the count of bytes read reaches the file
                        // length, writing only the length actually read each time; a 2500-byte
                        // file takes chunks of 1024, 1024 and 452.
                        while (totalLength < fs.Length)
                        {
                            int length = br.Read(bs, 0, bs.Length);
                            totalLength += length;
                            ms.Write(bs, 0, length);
                        }
                        result = ms.ToArray();
                    }
                }
                File.Delete(tempFile);
                return new ResultResponse<byte[]>(){Result = result};
            }
            catch (Exception e)
            {
                return new ResultResponse<byte[]>() {ErrorCode = "998", ErrorMsg = e.Message};
            }
        }
        /// <summary>
        /// 导出近几天的日志到指定文件
        /// </summary>
        /// <param name="savePath">输出文件路径</param>
        /// <param name="days">需要导出几天的日志，1表示导出今天的</param>
        /// <returns></returns>
        private BaseResponse ExportLogFile(string savePath, int days)
        {
            #region 不太严谨的错误处理
            // A missing log folder, or one with no subfolders, returns code 998 instead of an
            // empty zip.
            if (!Directory.Exists(_logPath))
            {
                return new BaseResponse(){ErrorCode = "998",ErrorMsg = "日志文件不存在："+_logPath};
            }
            DirectoryInfo logDir = new DirectoryInfo(_logPath);
            DirectoryInfo[] dirChildren = logDir.GetDirectories();
            if (dirChildren.Length == 0)
            {
                return new BaseResponse() { ErrorCode = "998", ErrorMsg = "没有可导出的日志文件。" };
            }
            #endregion


            string tempPath = Path.Combine(Path.GetTempPath(),Guid.NewGuid().ToString());
            Directory.CreateDirectory(tempPath);

            // Each subfolder gets a same-named folder in the temp tree, even when no file is
            // selected, so the zip keeps the folder layout.
            foreach (DirectoryInfo dirChild in dirChildren)
            {
                string subDir = Path.Combine(tempPath, dirChild.Name);
                Directory.CreateDirectory(subDir);
                if (dirChild.Name == "Custom")
                {
                    foreach (FileInfo fi in dirChild.GetFiles())
                    {
                        // Extension includes the dot, so this keeps files whose extension is .log.
                        if (fi.Extension.EndsWith(".log"))
                        {
                            File.Copy(fi.FullName,Path.Combine(subDir,fi.Name));
                        }
                    }
                }
                else
                {
                    // Other subfolders keep only the date-named files within the requested number
                    // of days.
                    List<FileInfo> fileInfoList = GetFilesByDays(dirChild, days);
                    foreach (FileInfo fileCopy in fileInfoList)
                    {
                        File.Copy(fileCopy.FullName,Path.Combine(subDir,fileCopy.Name));
                    }
                }
                
            }
            //将所有日志压缩成zip
            FilesToZip.ZipFile(tempPath, savePath);
            //删除临时文件
            Directory.Delete(tempPath,true);
            return new BaseResponse();
        }

        /// <summary>
        /// 查询近几天的
        /// </summary>
        /// <param name="dir">源文件夹</param>
        /// <param name="days">查找几天</param>
        /// <returns></returns>
        private List<FileInfo> GetFilesByDays(DirectoryInfo dir, int days)
        {
            // Values below 1 are raised to 1, so 0 or a negative count still exports today's
            // files.
            if (days < 1)
            {
                days = 1;
            }
            List<FileInfo> files = new List<FileInfo>();
            DateTime today = DateTime.Now.Date; 
            foreach (FileInfo fi in dir.GetFiles())
            {
                // Only names that start with eight digits, then one character, then log (as in
                // yyyyMMdd.log) are parsed; other files are skipped.
                Regex match = new Regex(@"^\d{8}.log");
                if (match.IsMatch(fi.Name))
                {
                    // The first eight characters are read as year, month and day. Digits that form
                    // no real date, such as month 13, make the DateTime constructor throw, and the
                    // public callers turn that into code 998.
                    DateTime temp = new DateTime(Convert.ToInt32(fi.Name.Substring(0, 4)), Convert.ToInt32(fi.Name.Substring(4, 2)), Convert.ToInt32(fi.Name.Substring(6, 2)));
                    // Both dates are at midnight, so TotalDays is a whole number. With days = 3,
                    // files from today, yesterday and two days ago give 0, 1 and 2 and are kept; a
                    // file from three days ago gives 3 and is dropped. Files dated after today
                    // give negative values and are also kept.
                    if ((today-temp).TotalDays <= days-1)
                    {
                        files.Add(fi);
                    }
                }
            }
            return files;
        }

        /// <summary>
        /// 自动上传日志
        /// </summary>
        public void AutoUploadLog()
        {
            // Without an API client there is nowhere to upload, so the method returns without
            // exporting.
            if (DbServer.ApiClient == null)
            {
                return;
            }

            try
            {
                //导出日志，文件打包
                string exportDir = Path.Combine(Path.GetTempPath(),Guid.NewGuid().ToString());
                // Start and end are both today's date at midnight, so only today's dated files
                // plus the Custom folder's .log files are included.
                ResultResponse<string> res = ExportLog(exportDir, DateTime.Now.Date, DateTime.Now.Date);
                if (res.IsError)
                {
                    Logger.Fatal("异常发生时导出日志失败"+res.ErrorMsg);
                    return;
                }
                Logger.Info("异常发生时导出日志成功。");
                //上传
                Dictionary<string,string> dicInfo = new Dictionary<string, string>();
                // UploadLog reads these four keys with the indexer, so each must be present even
                // when its value is empty.
                dicInfo.Add("uploadtype","1");
                dicInfo.Add("realname","");
                dicInfo.Add("username","");
                dicInfo.Add("userphone","");
                // res.Result holds only the file name, so it is joined with the export folder to
                // get the full path.
                UploadLog(Path.Combine(exportDir, res.Result),dicInfo);
            }
            catch (Exception e)
            {
                // Errors are only logged, so an export or upload failure never reaches the caller.
                Logger.Fatal("自动上传日志异常："+e.Message);
            }
        }

        /// <summary>
        /// 创建压缩日志文件
        /// </summary>
        /// <param name="saveDir">保存目录</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="userName">当前操作员用户名，如果为空则不添加</param>
        /// <returns>压缩文件名称，不包含路径</returns>
        public ResultResponse<string> ExportLog(string saveDir, DateTime startTime, DateTime endTime,string userName="")
        {
            #region 不太严谨的错误处理
            try
            {
                if (!Directory.Exists(saveDir))
                {
                    Directory.CreateDirectory(saveDir);
                }
                
                #endregion

                // The name is the yyyyMMdd_HHmmss time, then the local IP with dots replaced by
                // underscores, then the user name. An empty user name leaves the name ending in
                // _.zip.
                string fileName = string.Format(DateTime.Now.ToString("yyyyMMdd_HHmmss")+"_"+ EnvironmentInfo.GetLocalIP().Replace('.','_') + "_"+userName+".zip");
                string outPath = Path.Combine(saveDir, fileName);
                //创建临时目录
                ResultResponse<string> res = ExportLogByRangeTime(outPath, startTime, endTime);
                return res;
            }
            catch (Exception e)
            {
                // Any exception, including one from the range export, becomes code 998 with its
                // message.
                return new ResultResponse<string>() {ErrorCode = "998",ErrorMsg = e.Message};
            }
        }
        /// <summary>
        /// 按日期范围导出日志到指定文件
        /// </summary>
        /// <param name="savePath">输出文件路径</param>
        /// <param name="endTime"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        private ResultResponse<string> ExportLogByRangeTime(string savePath, DateTime startTime, DateTime endTime)
        {
            #region 不太严谨的错误处理
            // Same checks and copy steps as the private ExportLogFile; only the file filter and
            // the returned value differ.
            if (!Directory.Exists(_logPath))
            {
                return new ResultResponse<string>() { ErrorCode = "998", ErrorMsg = "日志文件不存在：" + _logPath };
            }
            DirectoryInfo logDir = new DirectoryInfo(_logPath);
            DirectoryInfo[] dirChildren = logDir.GetDirectories();
            if (dirChildren.Length == 0)
            {
                return new ResultResponse<string>() { ErrorCode = "998", ErrorMsg = "没有可导出的日志文件。" };
            }
            #endregion
            string tempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(tempPath);

            foreach (DirectoryInfo dirChild in dirChildren)
            {
                string subDir = Path.Combine(tempPath, dirChild.Name);
                Directory.CreateDirectory(subDir);
                if (dirChild.Name == "Custom")
                {
                    foreach (FileInfo fi in dirChild.GetFiles())
                    {
                        if (fi.Extension.EndsWith(".log"))
                        {
                            File.Copy(fi.FullName, Path.Combine(subDir, fi.Name));
                        }
                    }
                }
                else
                {
                    List<FileInfo> fileInfoList = GetFilesByRangeTime(dirChild, startTime, endTime);
                    foreach (FileInfo fileCopy in fileInfoList)
                    {
                        File.Copy(fileCopy.FullName, Path.Combine(subDir, fileCopy.Name));
                    }
                }

            }
            //将所有日志压缩成zip
            FilesToZip.ZipFile(tempPath, savePath);
            //删除临时文件
            Directory.Delete(tempPath, true);
            // Returns just the zip's file name, without its folder, which AutoUploadLog joins back
            // with the export folder.
            return new ResultResponse<string>() { Result = Path.GetFileName(savePath) };
        }

        /// <summary>
        /// 按照日期范围查询日志文件
        /// </summary>
        /// <param name="dir">源文件夹</param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        private List<FileInfo> GetFilesByRangeTime(DirectoryInfo dir, DateTime startTime, DateTime endTime)
        {
            List<FileInfo> files = new List<FileInfo>();
            foreach (FileInfo fi in dir.GetFiles())
            {
                Regex match = new Regex(@"^\d{8}.log");
                if (match.IsMatch(fi.Name))
                {
                    DateTime temp = new DateTime(Convert.ToInt32(fi.Name.Substring(0, 4)), Convert.ToInt32(fi.Name.Substring(4, 2)), Convert.ToInt32(fi.Name.Substring(6, 2)));
                    // The file date is midnight and both bounds are inclusive. When start and end
                    // are the same midnight, only that day's file matches; a start later than
                    // midnight excludes that day's file.
                    if (temp>=startTime && temp<= endTime)
                    {
                        files.Add(fi);
                    }
                }
            }
            return files;
        }

        /// <summary>
        /// 上传日志
        /// </summary>
        /// <param name="fullPath">日志文件</param>
        /// <param name="dicInfo"></param>
        public string UploadLog(string fullPath, Dictionary<string, string> dicInfo)
        {
            try
            {
                string reportCode = string.Empty;
                // The stream stays open until Execute returns, because the request carries it as
                // the file content.
                using (FileStream fs = new FileStream(fullPath, FileMode.Open))
                {
                    // User id and department come from BaseDataCache.Userinfo and the software
                    // fields from GlobalParam, sent as they currently are. The file name sent is
                    // the zip's name without its folder.
                    UploadLogRequest reqData = new UploadLogRequest()
                    {
                        ClientIp = EnvironmentInfo.GetLocalIP(),
                        SoftwareName = GlobalParam.SoftName,
                        SoftwareType = GlobalParam.SoftType,
                        SoftwareVersion = GlobalParam.SoftVersion,
                        OperatingSystem = EnvironmentInfo.GetOSName(),
                        ServerIp = GlobalParam.UnitServerUrl,
                        RealName = dicInfo["realname"],
                        UserName = dicInfo["username"],
                        UserId = BaseDataCache.Userinfo.UserID,
                        UserPhone = dicInfo["userphone"],
                        DepartName = BaseDataCache.Userinfo.DeptName,
                        DepartCode = BaseDataCache.Userinfo.DeptCode,
                        FileItems = new List<FileItem>() { new FileItem() { FileName = Path.GetFileName(fullPath), FileContent = fs } },
                        UploadType = dicInfo["uploadtype"]
                    };
                    ResultResponse<Dictionary<string, string>> resInfo = DbServer.ApiClient.Execute<ResultResponse<Dictionary<string, string>>>(reqData, 30);

                    // An error response is turned into an exception whose message joins the error
                    // text and the code.
                    if (resInfo.IsError)
                        throw new Exception("接口异常：" + resInfo.ErrorMsg + resInfo.ErrorCode);
                    // The report code comes from the code entry of the result dictionary; if that
                    // entry is missing, the indexer throws.
                    reportCode = resInfo.Result["code"];
                }
                return reportCode;
            }
            catch (Exception ex)
            {
                // Exceptions reach the caller; AutoUploadLog catches and logs them.
                throw ex;
            }
        }
    }
}
