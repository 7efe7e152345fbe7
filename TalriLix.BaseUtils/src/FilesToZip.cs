/*
 * Builds and extracts zip archives with SharpZipLib. The ZipFile overloads that take an out err
 * pack only the top-level files of one folder, with an optional password, and report failure
 * through a false return and a message. The two-argument ZipFile packs a whole folder tree through
 * the recursive Zip helper and lets exceptions reach the caller. Each UnZipFile overload reads
 * entries one at a time from a ZipInputStream, creates the folders an entry needs and copies its
 * bytes to disk, first checking the entry with IsInsideDirectory. No state is kept between calls,
 * and each method opens its own streams.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;

namespace TalriLix.BaseUtils
{
    /// <summary>
    /// FilesToZip类用于文件夹的压缩与解压缩。可用于多个文件夹的压缩，也可用于单个文件的压缩。
    /// </summary>
    public class FilesToZip
    {
        /// <summary>
        /// 将指定的文件夹压缩到指定的位置 
        /// </summary>
        /// <param name="dirPath">要压缩的文件夹</param>
        /// <param name="zipFilePath">压缩文件的保存路径</param>
        /// <param name="err">错误信息</param>
        public static bool ZipFile(string dirPath, string zipFilePath, out string err)
        {
            // err is set at once, so a true return always comes with an empty message.
            err = "";
            // Only a top-level folder's files are zipped; subfolders are skipped.
            if (dirPath == string.Empty)
            {
                // Only string.Empty matches here; a null dirPath goes on to Directory.Exists,
                // which returns false for null and so gives the "does not exist" message.
                err = "要压缩的文件夹不能为空！";
                return false;
            }

            //判断压缩文件夹是否存在
            if (!Directory.Exists(dirPath))
            {
                err = "要压缩的文件夹不存在！";
                return false;
            }

            //压缩文件名为空时使用文件夹名＋.zip
            if (zipFilePath == string.Empty)
            {
                //压缩文件所在目录
                if (dirPath.EndsWith("\\"))
                    dirPath = dirPath.Substring(0, dirPath.Length - 1);

                // An empty zip path becomes a sibling of the folder, for example C:\data gives
                // C:\data.zip.
                zipFilePath = dirPath + ".zip";
            }

            // The checks above return before any file is created; only listing, creating and
            // writing happen inside the try.
            try
            {
                // The list is taken before the zip is created, so a new zip written into dirPath
                // itself is not in it.
                string[] filenames = Directory.GetFiles(dirPath);
                // File.Create replaces any existing file at zipFilePath.
                using (ZipOutputStream s = new ZipOutputStream(File.Create(zipFilePath)))
                {

                    // Level 9 is the top of SharpZipLib's 0–9 scale.
                    s.SetLevel(9); // 压缩质量和压缩速度的平衡点
                    // For example, a 10,000-byte file is copied in reads of 4096, 4096 and 1808
                    // bytes, then a read of 0 ends the loop.
                    byte[] buffer = new byte[4096]; //缓冲区大小
                    foreach (string file in filenames)
                    {
                        // The entry name is the bare file name, so all entries sit at the root of
                        // the archive.
                        ZipEntry entry = new ZipEntry(Path.GetFileName(file));
                        // The entry time is the moment of zipping, not the file's last-write time.
                        entry.DateTime = DateTime.Now;
                        // PutNextEntry begins a new entry, and the Write calls that follow feed
                        // its data until the next PutNextEntry or Finish.
                        s.PutNextEntry(entry);

                        using (FileStream fs = File.OpenRead(file))
                        {
                            int sourceBytes;
                            do
                            {
                                // The final zero-byte read writes nothing and then ends the loop.
                                sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                s.Write(buffer, 0, sourceBytes);
                            } while (sourceBytes > 0);
                        }
                    }
                    // Finish writes the closing directory that lists the entries, which readers
                    // need in order to open the archive.
                    s.Finish();
                    s.Close();
                }
            }
            catch (Exception ex)
            {
                // Exceptions are recorded in err and the method returns false.
                err = ex.Message;
                // A zip file created before the failure may remain at zipFilePath.
                return false;
            }
            // An empty folder still succeeds and gives a zip with no entries.
            return true;
        }


        /// <summary>
        /// Runs the same steps as the three-argument ZipFile, but sets pwd on the output stream so
        /// the entries are protected by it.
        /// </summary>
        public static bool ZipFile(string dirPath, string zipFilePath, string pwd, out string err)
        {
            err = "";
            if (dirPath == string.Empty)
            {
                err = "要压缩的文件夹不能为空！";
                return false;
            }

            //判断压缩文件夹是否存在
            if (!Directory.Exists(dirPath))
            {
                err = "要压缩的文件夹不存在！";
                return false;
            }

            //压缩文件名为空时使用文件夹名＋.zip
            if (zipFilePath == string.Empty)
            {
                //压缩文件所在目录
                if (dirPath.EndsWith("\\"))
                    dirPath = dirPath.Substring(0, dirPath.Length - 1);

                // As in the other overload, C:\data\ is trimmed to C:\data and gives C:\data.zip.
                zipFilePath = dirPath + ".zip";
            }

            try
            {
                // As before, only files directly in dirPath are listed, and subfolders are not
                // entered.
                string[] filenames = Directory.GetFiles(dirPath);

                using (ZipOutputStream s = new ZipOutputStream(File.Create(zipFilePath)))
                {

                    s.SetLevel(9); // 压缩质量和压缩速度的平衡点
                    // Set before the first PutNextEntry so that every entry is encrypted.
                    s.Password = pwd;
                    byte[] buffer = new byte[4096]; //缓冲区大小

                    foreach (string file in filenames)
                    {
                        ZipEntry entry = new ZipEntry(Path.GetFileName(file));
                        entry.DateTime = DateTime.Now;
                        s.PutNextEntry(entry);
                        using (FileStream fs = File.OpenRead(file))
                        {
                            int sourceBytes;
                            do
                            {
                                sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                s.Write(buffer, 0, sourceBytes);
                            } while (sourceBytes > 0);
                        }
                    }
                    // Finish writes the closing directory after the last encrypted entry.
                    s.Finish();
                    s.Close();
                }
            }
            catch (Exception ex)
            {
                // As in the other overload, a partly written zip may be left behind.
                err = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 解压缩一个 zip 文件。
        /// </summary>
        /// <param name="zipFilePath">zip 文件的路径</param>
        /// <param name="unZipDir">解压缩的目标路径，如果为空，则默认为当前文件夹下与 ZIP文件同名的文件夹</param>
        /// <param name="err">出错信息</param>
        /// <returns>解压是否成功</returns>
        public static bool UnZipFile(string zipFilePath, string unZipDir, out string strPath, out string err)
        {
            // Both out values are set first, so each return path leaves them assigned; strPath
            // stays empty unless a file entry is written.
            err = "";
            strPath = "";
            if (zipFilePath == string.Empty)
            {
                err = "压缩文件不能为空！";
                return false;
            }

            // A null zipFilePath also ends here, because File.Exists returns false for null.
            if (!File.Exists(zipFilePath))
            {
                err = "压缩文件不存在！";
                return false;
            }
            //解压文件夹为空时默认与压缩文件同一级目录下，跟压缩文件同名的文件夹
            if (unZipDir == string.Empty)
                unZipDir = zipFilePath.Replace(Path.GetFileName(zipFilePath), Path.GetFileNameWithoutExtension(zipFilePath));
            // With the default, C:\zips\a.zip gives C:\zips\a, and this step makes it C:\zips\a\
            // so that unZipDir + entry.Name forms a path inside it.
            if (!unZipDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                unZipDir += Path.DirectorySeparatorChar.ToString();


            // This runs outside the try, so a failure to create the folder throws instead of being
            // reported through err.
            if (!Directory.Exists(unZipDir))
                Directory.CreateDirectory(unZipDir);

            try
            {
                // Entries are read in stored order, and GetNextEntry moves the stream to the start
                // of each entry's data.
                using (ZipInputStream zipReader = new ZipInputStream(File.OpenRead(zipFilePath)))
                {

                    ZipEntry entry;
                    while ((entry = zipReader.GetNextEntry()) != null)
                    {
                        // Entries whose names resolve outside unZipDir (for example "..\x") are
                        // skipped silently.
                        if (!IsInsideDirectory(unZipDir, unZipDir + entry.Name))
                            continue;

                        // For "docs\x.txt" dirPath is "docs" and fileName is "x.txt"; for a folder
                        // entry "docs\" fileName is empty, so only the folder is created.
                        string dirPath = Path.GetDirectoryName(entry.Name);
                        string fileName = Path.GetFileName(entry.Name);
                        // CreateDirectory creates every missing level and does nothing if the
                        // folder exists.
                        if (dirPath.Length > 0)
                            Directory.CreateDirectory(unZipDir + dirPath);

                        if (!dirPath.EndsWith("\\"))
                            dirPath += "\\";

                        if (fileName != string.Empty)
                        {
                            // File.Create replaces an existing file with the same name.
                            using (FileStream streamWriter = File.Create(unZipDir + entry.Name))
                            {
                                // strPath ends up holding the last file extracted.
                                strPath = unZipDir + entry.Name;

                                bool isOK = zipReader.CanWrite;

                                int size = 2048;
                                byte[] data = new byte[2048];
                                while (true)
                                {
                                    // Read returns 0 at the end of the current entry, not of the
                                    // whole archive, so this loop copies exactly one entry.
                                    size = zipReader.Read(data, 0, data.Length);
                                    if (size > 0)
                                        streamWriter.Write(data, 0, size);
                                    else
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Files extracted before the failure stay on disk.
                err = ex.Message;
                return false;
            }
            return true;
        }


        /// <summary>
        /// 解压加密的文件
        /// </summary>
        /// <param name="zipFilePath"></param>
        /// <param name="unZipDir"></param>
        /// <param name="Pwd"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public static bool UnZipFile(string zipFilePath, string unZipDir, string Pwd, out string strPath, out string err)
        {
            // The setup and path checks follow the same rules as the overload without a password.
            strPath = "";
            err = "";
            if (zipFilePath == string.Empty)
            {
                err = "压缩文件不能为空！";
                return false;
            }

            if (!File.Exists(zipFilePath))
            {
                err = "压缩文件不存在！";
                return false;
            }
            //解压文件夹为空时默认与压缩文件同一级目录下，跟压缩文件同名的文件夹
            if (unZipDir == string.Empty)
                unZipDir = zipFilePath.Replace(Path.GetFileName(zipFilePath), Path.GetFileNameWithoutExtension(zipFilePath));
            if (!unZipDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                unZipDir += Path.DirectorySeparatorChar.ToString();


            if (!Directory.Exists(unZipDir))
                Directory.CreateDirectory(unZipDir);

            try
            {
                using (ZipInputStream zipReader = new ZipInputStream(File.OpenRead(zipFilePath)))
                {

                    ZipEntry entry;
                    while ((entry = zipReader.GetNextEntry()) != null)
                    {
                        if (!IsInsideDirectory(unZipDir, unZipDir + entry.Name))
                            continue;

                        string dirPath = Path.GetDirectoryName(entry.Name);
                        string fileName = Path.GetFileName(entry.Name);
                        if (dirPath.Length > 0)
                            Directory.CreateDirectory(unZipDir + dirPath);

                        if (!dirPath.EndsWith("\\"))
                            dirPath += "\\";

                        if (fileName != string.Empty)
                        {
                            // strPath is set before File.Create here, so if that call throws,
                            // strPath still names the file that failed.
                            strPath = unZipDir + entry.Name;
                            using (FileStream streamWriter = File.Create(unZipDir + entry.Name))
                            {
                                bool isOK = zipReader.CanWrite;
                                // Set after the entry has been opened but before its data is read,
                                // for each entry in turn.
                                zipReader.Password = Pwd;
                                int size = 2048;
                                byte[] data = new byte[2048];
                                while (true)
                                {
                                    size = zipReader.Read(data, 0, data.Length);
                                    if (size > 0)
                                        streamWriter.Write(data, 0, size);
                                    else
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Entries already written stay on disk when an entry fails, for example on a wrong
                // password.
                err = ex.Message;
                return false;
            }
            return true;
        }




        /// <summary>     
        /// 将文件或文件夹压缩成Zip包 
        /// </summary>     
        /// <param name="strFile">要打包的路径</param>     
        /// <param name="strZip">打包结果的Zip文件名</param>     
        public static void ZipFile(string strFile, string strZip)
        {
            // Throws on an empty strFile. The trailing separator is needed for the entry-name
            // offset computed in Zip.
            if (strFile[strFile.Length - 1] != Path.DirectorySeparatorChar)
                strFile += Path.DirectorySeparatorChar;

            // The stream is not in a using block, so an exception leaves the output file open.
            ZipOutputStream s = new ZipOutputStream(File.Create(strZip));
            // Level 6 on the 0–9 scale is lower than the 9 used by the folder-only overloads.
            s.SetLevel(6);
            // strFile is passed twice, once as the folder to walk and once as the fixed root used
            // to name entries.
            Zip(strFile, s, strFile);
            // Finish must come after all entries, since it writes the directory that lists them.
            s.Finish();
            s.Close();
        }


        /// <summary>     
        /// 解压Zip压缩包 
        /// </summary>     
        /// <param name="targetFile">目标文件</param>     
        /// <param name="fileDir">需要解压的文件夹</param>     
        public static void UnZipFile(string targetFile, string fileDir)
        {
            // Only targetFile is trimmed; fileDir is used as given and gets "\\" added when paths
            // are built.
            using (var fs = File.OpenRead(targetFile.Trim()))
            {
                using (var zipInputStream = new ZipInputStream(fs))
                {
                    ZipEntry theEntry;
                    // rootDir is the output folder for the current entry and is worked out again
                    // for each entry.
                    var rootDir = fileDir;
                    while ((theEntry = zipInputStream.GetNextEntry()) != null)
                    {
                        // Entries that would land outside fileDir are skipped.
                        if (!IsInsideDirectory(fileDir + "\\", fileDir + "\\" + theEntry.Name))
                            continue;

                        var dirName = Path.GetDirectoryName(theEntry.Name);

                        // A null dirName happens only for root-like names, and those entries are
                        // skipped.
                        if (dirName == null)
                            continue;

                        // The directory part is cut to its first level with a trailing backslash,
                        // so "a\b" becomes "a\".
                        if (dirName.IndexOf("\\", StringComparison.Ordinal) >= 0)
                        {
                            dirName = dirName.Substring(0, dirName.IndexOf("\\", StringComparison.Ordinal) + 1);
                        }

                        // path keeps the full directory part, such as "a\b", while dirName holds
                        // only the first level.
                        var path = Path.GetDirectoryName(theEntry.Name);
                        var fileName = Path.GetFileName(theEntry.Name);

                        // path is compared with a single space, never with an empty string, so
                        // this first branch runs for nearly every entry.
                        if (path != " ")
                        {
                            // CreateDirectory creates every missing level of path under fileDir.
                            rootDir = fileDir + "\\" + path;
                            if (!Directory.Exists(rootDir))
                            {
                                Directory.CreateDirectory(rootDir);
                            }
                        }
                        else if (path == " " && fileName != "")
                        {
                            rootDir = fileDir;
                        }
                        else if (path != " " && fileName != "" && path.IndexOf("\\", StringComparison.Ordinal) > 0)
                        {
                            rootDir = fileDir + "\\" + path;
                        }

                        // For a\c.txt path and dirName are both "a", which gives the same folder
                        // as above; for a\b\c.txt dirName is "a\" and path is "a\b", so the
                        // earlier rootDir stands.
                        if (path == dirName)
                        {
                            rootDir = fileDir + "\\" + dirName;
                        }

                        if (fileName != String.Empty)
                        {
                            // An existing file with the same name is replaced.
                            using (var streamWriter = File.Create(rootDir + "\\" + fileName))
                            {
                                var data = new byte[2048];
                                while (true)
                                {
                                    // Read stops at the end of the current entry, so each entry is
                                    // copied on its own.
                                    var size = zipInputStream.Read(data, 0, data.Length);
                                    if (size > 0)
                                        streamWriter.Write(data, 0, size);
                                    else
                                        break;
                                }
                            }
                        }

                    }
                }
            }
        }

        private static bool IsInsideDirectory(string baseDir, string targetPath)
        {
            // Both paths are normalised to full paths and the root gets a trailing separator, so a
            // sibling such as "C:\out2" does not match "C:\out".
            var root = Path.GetFullPath(baseDir);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                root += Path.DirectorySeparatorChar;
            var full = Path.GetFullPath(targetPath);
            // With base C:\out, entry "..\x.txt" resolves to C:\x.txt and fails the test, while
            // C:\OUT\a.txt passes because the comparison ignores case; the second test accepts the
            // folder itself given without a trailing separator.
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase)
                || string.Equals(full + Path.DirectorySeparatorChar, root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// strFile is the folder being walked and staticFile the fixed root, passed on unchanged at
        /// every depth so entry names stay relative to it; folders that hold no files add no
        /// entries.
        /// </summary>
        private static void Zip(string strFile, ZipOutputStream s, string staticFile)
        {
            // Recurses into subfolders, adding files depth-first.
            if (strFile[strFile.Length - 1] != Path.DirectorySeparatorChar)
                strFile += Path.DirectorySeparatorChar;

            // One Crc32 object serves every file in this folder and is cleared with Reset before
            // each use.
            Crc32 crc = new Crc32();
            // GetFileSystemEntries returns both files and subfolders, which Directory.Exists then
            // tells apart.
            string[] filenames = Directory.GetFileSystemEntries(strFile);
            foreach (string file in filenames)
            {
                if (Directory.Exists(file))
                {
                    Zip(file, s, staticFile);
                }

                else
                {
                    
                    using (var fs = File.OpenRead(file))
                    {
                        // Reads the whole file into memory. A single Read call is assumed to fill
                        // the buffer.
                        var buffer = new byte[fs.Length];
                        fs.Read(buffer, 0, buffer.Length);
                        // The entry name is the path after the last backslash of the root, so for
                        // a root of C:\a\ it is relative to C:\a.
                        var entry = new ZipEntry(file.Substring(staticFile.LastIndexOf("\\", StringComparison.Ordinal) + 1))
                        {
                            DateTime = DateTime.Now,
                            Size = fs.Length
                        };

                        // The whole content is already in buffer, so the file is closed before the
                        // entry is written.
                        fs.Close();
                        crc.Reset();
                        crc.Update(buffer);
                        // Size and CRC are set before PutNextEntry, because the data is written in
                        // one block after it.
                        entry.Crc = crc.Value;
                        s.PutNextEntry(entry);
                        // The buffer is written in one call and compressed at the level the caller
                        // set, 6 in ZipFile.
                        s.Write(buffer, 0, buffer.Length);
                    }
                }
            }
        }





    }
}
