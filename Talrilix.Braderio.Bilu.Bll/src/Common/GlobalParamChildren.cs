/*
 * Extends GlobalParam with folder paths for record templates, notification templates, video output
 * and temporary files. All of them are built from PathMain when the class is initialised. The Frx
 * and Word template folders are chosen per call from the PathFileName system setting, so a changed
 * setting takes effect on the next GetPathFrx or GetPathWord call.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Talrilix.braderio.Model.Bilu.Constant;
using Talrilix.Model.Bilu.Constant;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.LocalRequest;
using TalriLix.BaseBLL.Model.Entity;
using TalriLix.BaseUtils;
using Newtonsoft.Json;

namespace Talrilix.Braderio.Bilu.Bll.Common
{
    public class GlobalParamChildren : GlobalParam
    {
        /// <summary>
        /// These roots are private; callers reach them only through GetPathFrx and GetPathWord,
        /// which append the subfolder chosen by GetReportPathFileName.
        /// </summary>
        private static string PathFrx = PathMain + @"\data\BiluFrx\监察委";
        private static string PathWord = PathMain + @"\data\BiluWord\监察委";

        /// <summary>
        /// 新政务笔录模板路径
        /// </summary>
        public static string PathFrxWs = PathMain + @"\data\WsFrx";

        /// <summary>
        /// 新政务笔录模板路径
        /// </summary>
        public static string PathWsWord = PathMain + @"\data\WsWord";


        /// <summary>
        /// 通知单模板路径
        /// </summary>
        public static string PathNotification = PathMain + @"\data\NotificationDoc";

        /// <summary>
        /// 笔录录像文件夹路径
        /// </summary>
        public static string PathBlVideo = PathMain + @"\output\录音录像";

        /// <summary>
        /// 落地模板解析工具临时目录
        /// </summary>
        public static string PathOutPutTmp = PathMain + @"\output\tmp";


        /// <summary>
        /// 故障检测的连接数据库设置
        /// </summary>
        public static ConnCheckSetting EchoSetting = new ConnCheckSetting();
        /// <summary>
        /// 产品类型/*解析Frx模板切换地址*/
        /// </summary>
        public static ProductType Product = ProductType.烟台;

        /// <summary>
        /// 根据当前产品类型获取对应模板路径
        /// </summary>
        /// <returns></returns>
        public static String GetReportPathFileName()
        {
            // The ?. gives null when no PathFileName setting exists. Null, like any value other
            // than "1" or "2", falls to the default and returns the same folder name as "1".
            switch (BaseDataCache.SysSetting.Find(x=>x.ProKey== "PathFileName")?.ProValue)
            {
                case "1":return "通用监察委";
                case "2":return "烟台监察委";
                default: return "通用监察委";
                   
            }
        }

        /// <summary>
        /// 根据当前产品类型获取对应模板Frx路径
        /// </summary>
        /// <returns></returns>
        public static String GetPathFrx()
        {
            var fileName = GetReportPathFileName();
            // With setting "2", for example, the result is PathFrx with the case "2" folder name
            // appended as a subfolder.
            return Path.Combine(PathFrx, fileName);
        }

        /// <summary>
        /// 根据当前产品类型获取对应模板Word路径
        /// </summary>
        /// <returns></returns>
        public static String GetPathWord()
        {
            var fileName = GetReportPathFileName();
            return Path.Combine(PathWord, fileName);
        }
    }
}
