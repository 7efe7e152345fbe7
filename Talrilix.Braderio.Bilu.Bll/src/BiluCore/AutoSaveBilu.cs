/*
 * Keeps crash-recovery copies of a record being edited as JSON text files in an output/autosave
 * folder beside the application folder, with one subfolder per account. The constructor creates
 * the folder tree and records in _folderStatus whether that worked. It also purges history files
 * older than seven days. SaveTempBilu writes a new timestamped snapshot and then removes the
 * account's older snapshots. Before removing them it copies them DES-encrypted into the history
 * folder when the answer text shrank by more than 20 characters since the last save. GetTempBilu
 * returns the snapshot with the highest timestamp, and ClearTempBilu archives the newest snapshot
 * per record id and removes the account folder.
 */
using TalriLix.BaseBLL.Common;
using TalriLix.BaseUtils;
using TalriLix.Encrypt;
using log4net;
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore
{
    public class AutoSaveBilu : IAutoSaveBilu
    {
        /// <summary>
        /// 操作状态
        /// </summary>
        private readonly bool _folderStatus;
        /// <summary>
        /// 数据存储目录
        /// </summary>
        private readonly string _folder;
        /// <summary>
        /// 历史数据存储目录
        /// </summary>
        private readonly string _hisFolder;
        /// <summary>
        /// 日志记录日志对象
        /// </summary>
        private readonly ILog _myLogger;
        /// <summary>
        /// 信息数据存储文件名
        /// </summary>
        private readonly string _infoFileName = "info.txt";
        /// <summary>
        /// ctor
        /// </summary>
        public AutoSaveBilu()
        {
            // Folder setup failures are caught so construction still succeeds; _folderStatus then
            // stays false and every SaveTempBilu call returns 998.
            try
            {
                _myLogger = Logger.GetCustomLogger(this.GetType().Name);

                // The trailing separator is trimmed so GetParent returns the folder above the
                // application folder, not the application folder itself; for a base of C:\app\bin\
                // the result is C:\app\output.
                var setupDir = Path.Combine(
                    Directory.GetParent(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/')).FullName
                    , "output");

                if (!Directory.Exists(setupDir))
                {
                    Directory.CreateDirectory(setupDir);
                }

                this._folder = Path.Combine(setupDir, "autosave");
                if (!Directory.Exists(this._folder))
                {
                    Directory.CreateDirectory(this._folder);
                }

                // History copies live in a subfolder of the autosave folder, beside the account
                // folders, so Directory.GetFiles on an account folder does not list them.
                this._hisFolder = Path.Combine(this._folder, "_autosavehistory");
                if (!Directory.Exists(this._hisFolder))
                {
                    Directory.CreateDirectory(this._hisFolder);
                }

                this._folderStatus = true;
            }
            catch (Exception ex)
            {
                this._folderStatus = false;
                Logger.Fatal("检测创建断电保存目录失败：" + ex);
                this._myLogger.Fatal("检测创建断电保存目录失败：" + ex);
            }

            // This runs even after a setup failure; _hisFolder is then null, GetFiles throws and
            // the catch below logs it.
            try
            {
                var files = Directory.GetFiles(this._hisFolder);
                if (files.Length != 0)
                {
                    for (int i = 0, length = files.Length; i < length; i++)
                    {
                        var fi = new FileInfo(files[i]);
                        var ctime = fi.CreationTime;
                        // Files created within the last seven days are kept; a file created 7.5
                        // days ago gives TotalDays 7.5 and is deleted.
                        if ((DateTime.Now - ctime).TotalDays <= 7)
                            continue;

                        // Each delete has its own catch, so one locked file does not stop the
                        // cleanup of the rest.
                        try
                        {
                            File.Delete(files[i]);
                        }
                        catch (Exception ex)
                        {
                            this._myLogger.Fatal($"删除文件[{files[i]}]失败：{ex.Message}");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Fatal("断电保存清理过期数据失败：" + ex);
                this._myLogger.Fatal("断电保存清理过期数据失败：" + ex);
            }
        }

        /// <summary>
        /// 断电保存笔录信息
        /// </summary>
        /// <param name="account">用户账号</param>
        /// <param name="info">笔录缓存信息</param>
        /// <returns>
        /// <para>状态码：
        /// <para>200 保存成功</para>
        /// <para>998 其他错误</para>
        /// </para>
        /// </returns>
        public BllResponse SaveTempBilu(string account, BiluDataCache info)
        {
            var biluid = info.BlInfo.Id;
            // Answer-text length in characters, 0 when empty; it is compared with the length that
            // info.txt holds from the previous save.
            var wdnrLength = string.IsNullOrEmpty(info.BlInfo.Wdnr) ? 0 : info.BlInfo.Wdnr.Length;
            _myLogger.Info($"断电保存接口-断电保存：{info.BlInfo.Id}");

            // Checked before the try, so a failed folder setup is reported without touching the
            // disk.
            if (!this._folderStatus)
            {
                return new BllResponse
                {
                    ErrorCode = "998",
                    ErrorMsg = "找不到断电保存目录，请联系管理员。"
                };
            }

            try
            {
                if (string.IsNullOrEmpty(account))
                {
                    this._myLogger.Error("断电保存：输入的account参数为空。");

                    return new BllResponse
                    {
                        ErrorCode = "998",
                        ErrorMsg = "断电保存的用户账号不可为空。"
                    };
                }

                if (string.IsNullOrEmpty(info.BlInfo.Id))
                {
                    this._myLogger.Error($"断电保存：输入的biluId参数为空。");

                    return new BllResponse
                    {
                        ErrorCode = "998",
                        ErrorMsg = "断电保存的笔录ID不可为空。"
                    };
                }

                // A new account folder gets info.txt seeded with 0, so the first save's shrink
                // test (0 minus length) is never above 20. info.txt is read next, before it is
                // overwritten, so it still holds the previous save's length; a missing or
                // non-numeric info.txt throws and yields 998.
                var accountFolder = Path.Combine(this._folder, account);
                {
                    if (!Directory.Exists(accountFolder))
                    {
                        Directory.CreateDirectory(accountFolder);
                        //info.txt
                        File.WriteAllText(Path.Combine(accountFolder, this._infoFileName), "0", Encoding.UTF8);
                    }
                }

                //info.txt中存储的上一次笔录的问答语言字节数目。
                var olenght = Convert.ToInt32(File.ReadAllText(Path.Combine(accountFolder, this._infoFileName), Encoding.UTF8));

                var hisinfo = DataConvert.ConvertObject2JsonText(info);
                _myLogger.Info($"断电保存信息长度：{hisinfo.Length}");

                // Names have the form id+yyyyMMddHHmmss.txt. Two saves of one record within the
                // same second share a name, and FileMode.Create overwrites the first. The
                // timestamp digits grow with time, which GetLatestFile relies on when it compares
                // them as numbers.
                var newfile = biluid + "+" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";

                using (FileStream fs = new FileStream(Path.Combine(accountFolder, newfile),
                    FileMode.Create, FileAccess.ReadWrite))
                {
                    var buffer = Encoding.UTF8.GetBytes(hisinfo);

                    fs.Write(buffer, 0, buffer.Length);
                    fs.Flush();
                }

                //info.txt存储wdnr的长度
                File.WriteAllText(Path.Combine(accountFolder, this._infoFileName),
                    wdnrLength.ToString(), Encoding.UTF8);

                // Cleanup runs only after the new snapshot and info.txt are written, so a failure
                // before this point leaves the old snapshots in place.
                var backupFiles = Directory.GetFiles(accountFolder);

                foreach (var file in backupFiles)
                {
                    var fileName = Path.GetFileName(file);
                    // Only the file just written and info.txt are spared; every other file,
                    // including snapshots of other record ids, is removed.
                    if (fileName != newfile && fileName != this._infoFileName)
                    {
                        // Old files are archived only when the text shrank by more than 20
                        // characters. A previous length of 500 and a new one of 470 give 30, so
                        // the old files are encrypted into history; 500 and 490 give 10, so they
                        // are just deleted. The same two numbers decide for every file in the
                        // loop.
                        if (olenght - wdnrLength > 20)
                        {
                            var content =
                                DESCoderHelper.DESEncrypt(File.ReadAllText(file, Encoding.UTF8), "<DESKEY>");

                            // The history name is prefixed with the account: account u1 and file
                            // R7+<timestamp>.txt become u1+R7+<timestamp>.txt.
                            File.WriteAllText(Path.Combine(this._hisFolder,
                                               $"{account}+{Path.GetFileName(file)}"), content, Encoding.UTF8);
                        }

                        // A failed delete is logged and the loop goes on; the save is still
                        // reported as successful.
                        try
                        {
                            File.Delete(file);
                        }
                        catch (Exception ex)
                        {
                            Logger.Fatal($"删除文件[{file}]失败：{ex.Message}");
                            _myLogger.Fatal($"删除文件[{file}]失败：{ex.Message}");
                        }
                    }
                }

                return new BllResponse();
            }
            catch (Exception ex)
            {
                Logger.Fatal("断电保存异常：" + ex);
                _myLogger.Fatal("断电保存异常：" + ex);

                return new BllResponse
                {
                    ErrorCode = "998",
                    ErrorMsg = "断电保存失败：" + ex.Message
                };
            }
        }

        /// <summary>
        /// 获取断电保存的笔录信息的最后版本
        /// </summary>
        /// <param name="account">用户账号</param>
        /// <returns>
        /// <para>状态码：
        /// <para>200 保存成功</para>
        /// <para>998 其他错误</para>
        /// </para>
        /// </returns>
        public ResultBllResponse<BiluDataCache> GetTempBilu(string account)
        {
            try
            {
                _myLogger.Info("断电保存接口-读取断电保存信息。");

                var accountFolder = Path.Combine(this._folder, account);

                if (!Directory.Exists(accountFolder))
                {
                    _myLogger.Info("断电保存接口-无信息，账号文件夹不存在。");

                    return new ResultBllResponse<BiluDataCache>()
                    {
                        Result = null,
                    };
                }

                // The list includes info.txt; GetLatestFile skips any name that does not split
                // into id+timestamp.
                var files = Directory.GetFiles(accountFolder);

                var fileName = this.GetLatestFile(files);
                // Null here means no file name in the folder parsed as a snapshot.
                if (fileName == null)
                {
                    _myLogger.Info("断电保存接口-无信息，账号文件不存在。");

                    return new ResultBllResponse<BiluDataCache>()
                    {
                        Result = null,
                    };
                }

                // The whole file is read as UTF-8 and deserialised; a corrupt file throws and is
                // reported as 998 with a null Result.
                using (var sr = new StreamReader(fileName, Encoding.UTF8))
                {
                    var res = sr.ReadToEnd();
                    _myLogger.Info($"断电保存接口-读取信息长度：{res.Length}");

                    var info = DataConvert.ConvertJsonText2ModelObject<BiluDataCache>(res);
                    return new ResultBllResponse<BiluDataCache>()
                    {
                        Result = info,
                    };
                }
            }
            catch (Exception ex)
            {
                Logger.Fatal($"读取断电保存信息失败：{ex}");
                _myLogger.Fatal($"读取断电保存信息失败：{ex}");

                return new ResultBllResponse<BiluDataCache>()
                {
                    Result = null,
                    ErrorCode = "998",
                    ErrorMsg = $"读取断电保存信息失败：{ex.Message}"
                };
            }
        }

        /// <summary>
        /// 清除临时笔录缓存—持久化笔录
        /// </summary>
        /// <param name="account">用户账号</param>
        /// <returns>
        /// <para>状态码：
        /// <para>200 保存成功</para>
        /// <para>998 其他错误</para>
        /// </para>
        /// </returns>
        public BllResponse ClearTempBilu(string account)
        {
            this._myLogger.Info("断电保存接口-信息持久化通知。");
            try
            {
                var accountFolder = Path.Combine(this._folder, account);

                // A missing folder means there is nothing to archive, and the response carries no
                // error code.
                if (!Directory.Exists(accountFolder))
                {
                    return new ResultBllResponse<BiluDataCache>()
                    {
                        Result = null,
                    };
                }

                var files = Directory.GetFiles(accountFolder);
                if (files.Length == 0)
                {
                    return new BllResponse();
                }

                // Only the newest snapshot of each record id is archived; older ones are deleted
                // below without a copy. GetLatestFileByBilu returns bare file names, hence the
                // Path.Combine with the account folder.
                foreach (var file in this.GetLatestFileByBilu(files))
                {
                    var content = DESCoderHelper.DESEncrypt(
                        File.ReadAllText(Path.Combine(accountFolder, file), Encoding.UTF8), "<DESKEY>");

                    File.WriteAllText(Path.Combine(this._hisFolder, $"{account}+{file}"), content, Encoding.UTF8);
                }

                // Every file is deleted, info.txt included, so the next save for this account
                // starts with a fresh folder and a stored length of 0.
                foreach (var file in files)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                        Logger.Fatal($"删除文件[{file}]失败：{ex.Message}");
                        this._myLogger.Fatal($"删除文件[{file}]失败：{ex.Message}");
                    }
                }

                try
                {
                    // The recursive delete also takes anything left behind; its own failure is
                    // only logged, and the call still returns success.
                    Directory.Delete(accountFolder, true);
                }
                catch (Exception ex)
                {
                    Logger.Fatal($"删除文件价[{accountFolder}]失败：{ex.Message}");
                    this._myLogger.Fatal($"删除文件价[{accountFolder}]失败：{ex.Message}");
                }

                return new BllResponse();
            }
            catch (Exception ex)
            {
                Logger.Fatal("断电保存持久化状态设置失败：" + ex);
                _myLogger.Fatal("断电保存持久化状态设置失败：" + ex);

                return new BllResponse
                {
                    ErrorCode = "998",
                    ErrorMsg = "断电保存异常：" + ex.Message
                };
            }
        }

        /// <summary>
        /// 获取文件夹内最新的文件
        /// </summary>
        private string GetLatestFile(string[] files)
        {
            // An empty array returns null at once; an array in which no name parses also ends with
            // null.
            if (files.Length == 0)
                return null;

            long latest = 0;
            string latestFile = null;

            foreach (var f in files)
            {
                if (string.IsNullOrEmpty(f) || !f.EndsWith(".txt"))
                    continue;

                var fileName = Path.GetFileName(f);

                // A name must contain exactly one '.' and one '+', so info.txt and any name whose
                // record id contains either character are skipped.
                var pair = fileName.Split('.');

                if (pair.Length != 2)
                    continue;

                var nums = pair[0].Split('+');

                if (nums.Length != 2)
                {
                    continue;
                }

                // The timestamp part is parsed as a 64-bit number, and a non-numeric part throws
                // to the caller's catch. Only a strictly greater value wins, so on equal
                // timestamps the first file in the array is kept.
                var date = Convert.ToInt64(nums[1]);
                if (date > latest)
                {
                    latest = date;
                    latestFile = f;
                }
            }

            return latestFile;
        }

        /// <summary>
        /// Groups snapshot names by record id and keeps the largest timestamp for each, using the
        /// same parsing rules as GetLatestFile; the result order follows the dictionary.
        /// </summary>
        private List<string> GetLatestFileByBilu(string[] files)
        {
            bool jude = true;
            Dictionary<string, string> _map = new Dictionary<string, string>();
            foreach (var f in files)
            {
                if (string.IsNullOrEmpty(f) || !f.EndsWith(".txt"))
                    continue;

                var fileName = Path.GetFileName(f);

                var pair = fileName.Split('.');
                if (pair.Length != 2) continue;
                var nums = pair[0].Split('+');
                if (nums.Length != 2) continue;

                if (_map.ContainsKey(nums[0]))
                {
                    // A later timestamp replaces the stored one for that id; an equal or earlier
                    // one is ignored.
                    if (_map.ContainsKey(nums[0]) == jude && Convert.ToInt64(_map[nums[0]]) < Convert.ToInt64(nums[1]))
                    {
                        _map.Remove(nums[0]);
                        _map.Add(nums[0], nums[1]);
                    }
                }
                else
                {
                    _map.Add(nums[0], nums[1]);
                }
            }

            List<string> result = new List<string>();
            foreach (var item in _map)
            {
                // The rebuilt name equals the original file name, because the name passed the
                // checks above only if it was exactly id, '+', timestamp and ".txt".
                result.Add(string.Format("{0}+{1}.txt", item.Key, item.Value));
            }

            return result;
        }
    }
}
