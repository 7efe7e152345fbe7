using Newtonsoft.Json;
using System.IO;

namespace TalriLix.BaseDAL.InnerApi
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
        /// 文件流（作为multipart文件部分发送，不进入JSON参数）
        /// </summary>
        [JsonIgnore]
        public Stream FileContent { get; set; }
    }
}
