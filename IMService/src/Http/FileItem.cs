using System.IO;
using System.Web;

namespace IMService.Model.Http
{
    /// <summary>
    /// 文件内容类
    /// </summary>
    public class FileItem
    {
        /// <summary>
        /// 文件名称
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// 文件流
        /// </summary>
        public Stream FileContent { get; set; }
    }
}
