/*
 * Holds the shared string constants: configuration keys and categories, error codes, user-facing
 * message texts, ini section and key names, and local setting key names. It also holds one static
 * table that maps request types to an encryption option. Error codes are numeric strings rather
 * than integers, so code must compare them as strings. The request classes' Validate methods throw
 * the literal "900", which equals RequestParamError here.
 */
using System;
using System.Collections.Generic;

namespace TalriLix.BaseBLL.Model.Constant
{
    public class ConfigKey
    {
        /// <summary>
        /// 系统保存时间
        /// </summary>
        public const string SystemSaverTime = "SystemSaverTime";
    }

    /// <summary>
    /// The codes are strings grouped by range. Single and double digits cover signing, session,
    /// time-sync, business and authorization failures. The 9xx values cover request, response and
    /// client-side faults, and 103 to 106 are status codes. Values are not in numeric order (995 to
    /// 999 are split across two groups), so check for a duplicate before adding a new one.
    /// </summary>
    public class TalrilixErrorCode
    {
        public const string Success = "0";
        public const string SignFail = "1";

        public const string LoginTimeout = "2";
        public const string ServerFail = "3";
        //客户端没有对应的api
        public const string ApiNotExist = "4";
        //客户端会话被踢
        public const string SessionKickOut = "5";
        public const string TimeSyncFail = "6";
        //服务器业务处理失败
        public const string ServerBussinessError = "8";
        //权限认证
        public const string Unauthorize = "9";
        public const string Unauthorize2 = "10";
        public const string Unauthorize3 = "11";

        /// <summary>
        /// 请求参数不可为空
        /// </summary>
        public const string RequestParamError = "900";
        /// <summary>
        /// ResponseDataError "901" sits next to RequestParamError "900" and is separate from the
        /// client-side group 995 to 999 below.
        /// </summary>
        public const string ResponseDataError = "901";
        public const string WebError = "996";
        public const string RequestError = "999";

        //----------------当前明定的状态异常总体可处理状态码提示
        public const string KickOutStatus = "103";  //被强制下线
        public const string UdiskAuthorizeFail = "105";  //U盘验证失败
        public const string UdiskUnAuthorize = "106";  //当前U盘没有权限
        //----------------------------------------------------
        public const string ClientDbError = "997";  //客户端数据库
        public const string ClientError = "998";    //客户端问题
        public const string ClientFatal = "995";    //客户端致命异常
    }

    public class ConfigType
    {
        /// <summary>
        /// 系统初始化
        /// </summary>
        public const string Init = "Init";

        /// <summary>
        /// 云搜
        /// </summary>
        public const string YunSou = "YunSou";

        public const string HttpProxy = "HttpProxy";

        /// <summary>
        /// API相关配置
        /// </summary>
        public const string API = "API";

        /// <summary>
        /// 笔录制作配置
        /// </summary>
        public const string BLEdit = "BLEdit";

        /// <summary>
        /// 功能开关
        /// </summary>
        public const string Module = "Module";

        /// <summary>
        /// 黑库
        /// </summary>
        public const string HK = "HK";
    }

    public class Constant
    {
        /// <summary>
        /// Uses a 24-hour clock and zero-padded fields with separators. SystemVersionManage fills
        /// message times with the separator-free "yyyyMMddHHmmss" instead, so the two formats are
        /// not interchangeable.
        /// </summary>
        public const string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        public const string FatalErrMess = "操作失败，请重新操作或联系管理员！";
        public const string SessionLoss = "服务器会话失效，请重新登录！";
        public const string ConnectFatal = "服务没有正常响应，请检查网络或联系系统管理员！";
        public const string BLEditConnetFa = "服务没有正常响应，是否退出笔录？选择是表示直接退出并将笔录保存为临时文件，下次登陆可继续制作，选择否表示继续留在当前页面。";
        public const string BLEditConnetLoss = "服务器会话失效，是否重新登录？选择是表示直接退出并将笔录保存为临时文件，回到登录界面，选择否表示继续留在当前页面。";
        public const string LocalFatal = "本地账号登录，功能权限受限！";
        public const string BLEditConflict = "有正在编辑的笔录，请先处理！";
        public const string FDUserLocalFatal = "当前为本地登录，请联网登录后再进行操作！";
        public const string BLEncryptFatal = "信息加解密错误！";
        /// <summary>
        /// This is a code for encryption failures kept apart from TalrilixErrorCode. It has the
        /// same text as SignFail "1", so only the context tells them apart.
        /// </summary>
        public const string EncryptFatalCode = "1";

        /// <summary>
        /// Keyed by the CLR type of a request object. Only the password login request is listed,
        /// marked EncAndSign. The readonly modifier stops the field from being reassigned, but
        /// entries can still be added or removed at runtime.
        /// </summary>
        public static readonly Dictionary<Type, TalriLix.BaseDAL.InnerApi.EncryptOption> ApiEncryptConfig = new Dictionary<Type, TalriLix.BaseDAL.InnerApi.EncryptOption>()
        {
            { typeof(ServRequest.LoginModule.LoginPwdNetRequest), TalriLix.BaseDAL.InnerApi.EncryptOption.EncAndSign}
        };

        public const string ZJLXError = "当前证件类型不支持核查常口、在逃、前科等数据。如需核查请使用身份证类型。";

        public const string ParamError = "参数配置异常，请联系管理员。";

        public const string ParamSettingError = "参数未配置，请联系管理员。";
    }

    /// <summary>
    /// 进程ini相关配置项
    /// </summary>
    public class IniConfigConstant
    {
        /// <summary>
        /// 节点服务器节点名称
        /// </summary>
        public const string INI_UNIT_SERVER = "UnitServer";

        /// <summary>
        /// 节点服务器地址
        /// </summary>
        public const string INI_UNIT_SERVER_URL = "UnitServerUrl";
    }

    /// <summary>
    /// Key names for local settings. TalrilixCenterUrl is stored under the key "GLZXURL", so the
    /// constant name and the stored key differ.
    /// </summary>
    public class LocalConfigKey
    {
        /// <summary>
        /// These are the names under which values are stored, not the values themselves.
        /// </summary>
        public const string AppKey = "AppKey";
        public const string AppSecret = "AppSecret";
        public const string HttpProxyType = "HttpProxyType";
        public const string HttpProxyHost = "HttpProxyHost";
        public const string HttpProxyPort = "HttpProxyPort";
        public const string HttpProxyCredentials = "HttpProxyCredentials";
        public const string HttpProxyName = "HttpProxyName";
        public const string IsEnableCredentials = "IsEnableCredentials";
        public const string TalrilixCenterUrl = "GLZXURL";

        public const string SoftType = "SoftType";
    }
}
