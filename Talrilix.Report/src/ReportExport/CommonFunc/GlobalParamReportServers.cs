/*
 * Holds directory paths computed once from the application base directory. Start is that directory
 * without trailing separators, and PathMain is its parent. With a base of C:\app\bin\, Start is
 * C:\app\bin and PathMain is C:\app. The Word and output folders sit under PathMain, and the
 * record template folders sit under Start.
 */
using System;

namespace Talrilix.Report.ReportExport.CommonFunc
{
    /// <summary>
    /// 报表服务全局路径参数
    /// </summary>
    public class GlobalParamReportServers
    {
        /// <summary>
        /// 程序启动目录
        /// </summary>
        public static readonly string Start = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');

        /// <summary>
        /// 主目录（启动目录的上级目录）
        /// </summary>
        public static string PathMain { get; } = Start.Substring(0, Start.LastIndexOfAny(new[] { '\\', '/' }));

        public static string PathWsWord = PathMain + "\\data\\WsWord";

        public static string PathOutPutTmp = PathMain + "\\output\\tmp";

        public static string PathBiluFrx = Start + "\\data\\BiluFrx";

        public static string PathBiluWord = Start + "\\data\\BiluWord";
    }
}
