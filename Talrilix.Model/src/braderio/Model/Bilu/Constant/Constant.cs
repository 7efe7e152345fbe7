/*
 * Holds fixed strings for the record-editing client. They cover a timestamp format, user-facing
 * Chinese error and prompt messages, and the markers that split question-and-answer text, each
 * marker given in two forms.
 */
namespace Talrilix.braderio.Model.Bilu.Constant
{
    /// <summary>
    /// 笔录编辑常量
    /// </summary>
    public class Constant
    {
        /// <summary>
        /// Uses a 24-hour clock with seconds and zero padding, so every formatted value is exactly
        /// 19 characters long.
        /// </summary>
        public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// 未知错误提示
        /// </summary>
        public const string FatalErrMess = "操作失败，请重新操作或联系管理员！";
        /// <summary>
        /// 服务丢失提示
        /// </summary>
        public const string SessionLoss = "服务器会话失效，请重新登录！";
        /// <summary>
        /// 连接服务未知错误提示
        /// </summary>
        public const string ConnectFatal = "服务没有正常响应，请检查网络或联系系统管理员！";
        /// <summary>
        /// 笔录编辑页面_连接服务未知错误提示
        /// </summary>
        public const string BLEditConnetFa = "服务没有正常响应，是否退出笔录？选择是表示直接退出并将笔录保存为临时文件，下次登陆可继续制作，选择否表示继续留在当前页面。";
        /// <summary>
        /// 笔录编辑页面_服务丢失
        /// </summary>
        public const string BLEditConnetLoss = "服务器会话失效，是否重新登录？选择是表示直接退出并将笔录保存为临时文件，回到登录界面，选择否表示继续留在当前页面。";
        /// <summary>
        /// 本地账号登录
        /// </summary>
        public const string LocalFatal = "本地账号登录，功能权限受限！";
        /// <summary>
        /// 在线笔录编辑与共享冲突
        /// </summary>
        public const string BLEditConflict = "有正在编辑的笔录，请先处理！";
        /// <summary>
        /// 平台账号本地登录
        /// </summary>
        public const string FDUserLocalFatal = "当前为本地登录，请联网登录后再进行操作！";
        public const string BLEncryptFatal = "信息加解密错误！";
        public const string EncryptFatalCode = "1";
        /// <summary>
        /// Shown when the chosen ID document type cannot be checked against population, fugitive
        /// and criminal-record data; only the ID card type supports those checks.
        /// </summary>
        public const string ZJLXError = "当前证件类型不支持核查常口、在逃、前科等数据。如需核查请使用身份证类型。";

        public const string ParamError = "参数配置异常，请联系管理员。";
        public const string ParamSettingError = "参数未配置，请联系管理员。";
        public const string TableZeroDataError = "数据表记录不存在。";
        public const string TableToModelError = "表数据转换成实体类异常。";
        /// <summary>
        /// 问答中回答关键词
        /// </summary>
        public const string KeyStringAnswerA = "答：";
        /// <summary>
        /// The same answer marker with an ASCII colon instead of the full-width one, so text typed
        /// with either colon can be matched; the question markers below follow the same pairing.
        /// </summary>
        public const string KeyStringAnswerB = "答:";
        /// <summary>
        /// 问答中问题关键词
        /// </summary>
        public const string KeyStringQuestionA = "问：";
        public const string KeyStringQuestionB = "问:";

        /// <summary>
        /// 文泉云识别工作处理站中回答关键词
        /// </summary>
        public const string MKeyStringAnswerA = "D~";
        /// <summary>
        /// Lower-case form of the D~ marker; the W~ and w~ pair below follows the same pattern.
        /// </summary>
        public const string MKeyStringAnswerB = "d~";
        /// <summary>
        /// 文泉云识别工作处理站中问题关键词
        /// </summary>
        public const string MKeyStringQuestionA = "W~";
        public const string MKeyStringQuestionB = "w~";
    }
}
