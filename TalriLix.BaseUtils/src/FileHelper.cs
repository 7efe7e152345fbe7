using System;
using System.IO;
using System.Runtime.InteropServices;

namespace TalriLix.BaseUtils
{
    /// <summary>
    /// Uses the legacy _lopen call to probe whether another process holds a file.
    /// </summary>
    public static class FileHelper
    {
        private const int OF_READWRITE = 2;
        private const int OF_SHARE_DENY_NONE = 0x40;
        private static readonly IntPtr HFILE_ERROR = new IntPtr(-1);
 
    
        [DllImport("kernel32.dll")]
        private static extern IntPtr _lopen(string lpPathName, int iReadWrite);
        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr hObject);

        /// <summary>
        /// 判断文件是否被打开
        /// </summary>
        /// <param name="strfilepath">文件路径</param>
        /// <param name="existCheck">默认检查文件是否存在,如果认为文件一定存在可以设置为false</param>
        /// <returns>-1文件不存在0，未被打开，1已经打开</returns>
        public static int FileIsOpened(string strfilepath, bool existCheck = true)
        {
            var filepath = strfilepath;
            if (existCheck && !File.Exists(filepath))
                return -1;

            // Opening read/write with share-deny-none fails only when another process holds the
            // file with a conflicting share mode.
            // (managed probe in place of kernel32 _lopen, which Mono lacks)
            try
            {
                using (new FileStream(filepath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite)) { }
            }
            catch (Exception)
            {
                // Any open failure counts as "opened", including access denied, and also a missing
                // file when existCheck is false.
                return 1;
            }
            return 0;
        }
     
    }
}
