using System;
using System.Drawing;
using TalriLix.BaseUtils;
using log4net.Util;

namespace TalriLix.BaseBLL.Common
{
    public class GlobalParam
    {
        /// <summary>
        /// 单位总部接口服务的上下文路径，获取授权码时需要
        /// </summary>
        public static string UnitServerContextUrl { get; set; }

        /// <summary>
        /// 总部URL
        /// </summary>
        public static string UnitServerUrl { get; set; }
        /// <summary>
        /// 中心总队URL
        /// </summary>
        public static string TalrilixCenterUrl { get; set; }

        /// <summary>
        /// 当前软件版本号
        /// </summary>
        public static string SoftVersion;
         
        /// <summary>
        /// 当前软件名称
        /// </summary>
        public static string SoftName;

        /// <summary>
        /// 当前登录账户
        /// </summary>
        public static string LoginAccount { get; set; }

        /// <summary>
        /// 上传模式，0云上传，1光盘上传，默认云上传
        /// </summary>
        public static EncryptType LoginEncryptType { get; set; } = EncryptType.UploadCloud;
        /// <summary>
        /// 软件类型,JWS，ADM,ZFCY...
        /// </summary>
        public static string SoftType;
        /// <summary>
        /// The base directory without its trailing separator, so PathMain is its parent folder. For
        /// example, "C:\App\bin\" becomes Start "C:\App\bin" and PathMain "C:\App".
        /// </summary>
        public static readonly string Start = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        /// <summary>
        /// Cut at the last separator, "\\" on Windows or "/" on Linux.
        /// </summary>
        public static string PathMain { get; } = Start.Substring(0, Start.LastIndexOfAny(new[] { '\\', '/' }));
        public static string PathCfg { get; } = PathMain + "\\cfg";
        public static string PathTempSave { get; } = PathMain + "\\output\\临时保存";


        /// <summary>
        /// 屏保时间 按照分钟，0为不使用屏保
        /// </summary>
        public static int ScreenSaverTime = 20;
   
  
        /// <summary>
        /// 网络类型 true本地 false远程
        /// </summary>
        public static bool IsLocalNet = false;
    
        /// <summary>
        /// 弹出窗口图标
        /// </summary>
        public static Icon PopFormIcon = null;
        /// <summary>
        /// Logo图片
        /// </summary>
        public static Image LogoImage = null;
        /// <summary>
        /// 弹出窗口标题颜色
        /// </summary>
        public static Color PopFormTitleBackColor = Color.Transparent;
        /// <summary>
        /// 是否有网络被验证连接状态
        /// </summary>
        public static bool ConnectStatus = true;

        /// <summary>
        /// 服务通知接口调用的线程ID
        /// </summary>
        public static int MainThreadId;        
    }
}
