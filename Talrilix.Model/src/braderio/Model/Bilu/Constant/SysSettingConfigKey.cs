namespace Talrilix.braderio.Model.Bilu.Constant
{
    /// <summary>
    /// Key names used to look up system settings; each value must match the stored key exactly,
    /// including letter case.
    /// </summary>
    public class SysSettingConfigKey
    {
        /// <summary>
        /// 登录模式 (存放数据字典英文名称);常口,特情,人像,营商
        /// </summary>
        public const string LoginType = "LoginType";

        /// <summary>
        /// 软件下载地址
        /// </summary>
        public const string SoftwareDownloadUrl = "download_Url";

        /// <summary>
        /// 登录页面文字欢迎词
        /// </summary>
        public const string LoginText = "login_Text";

        /// <summary>
        /// 单位名称
        /// </summary>
        public const string UnitName = "UnitName";

        /// <summary>
        /// 版权所属
        /// </summary>
        public const string CompanyName = "CompanyName";

        /// <summary>
        /// 关于我们文字
        /// </summary>
        public const string Aboutus = "aboutus";

        /// <summary>
        /// 登录页面底部栏版权显示文字
        /// </summary>
        public const string CopyRight = "CopyRight";

        /// <summary>
        /// 软件版本地址
        /// </summary>
        public const string SoftUpdate = "soft_update";

        /// <summary>
        /// 登录页面标题图片
        /// </summary>
        public const string IndexHeader = "index_header";

        /// <summary>
        /// 系统应用的菜单
        /// </summary>
        public const string MangeMenu = "mange_Menu";

        /// <summary>
        /// 系统应用的菜单
        /// </summary>
        public const string IndexSoftName = "index_SoftName";

        /// <summary>
        /// 自主注册功能是否开放
        /// </summary>
        public const string IsUserRegistOpen = "isUserRegistOpen";

        //Y表示启用  N和空表示不启用
        /// <summary>
        /// 注册用户是否衡量审批通过(Y表示启用  N和空表示不启用) 
        /// </summary>
        public const string RegistUserAudit = "registUserAudit";

        /// <summary>
        /// 三合一是否使用测试环境
        /// </summary>
        public const string IsTestSIS = "IsTestSIS";

        /// <summary>
        /// 表示是否开启了三合一
        /// </summary>
        public const string IsOpenSIS = "IsOpenSIS";

        /// <summary>
        /// 三合一第三方访问URL
        /// </summary>
        public const string SISThirdPartUrl = "SISThirdPartUrl";

        /// <summary>
        /// 专网和外网标识
        /// </summary>
        public const string SoftType = "SoftType";

        /// <summary>
        /// 是否启用讯飞语音
        /// </summary>
        public const string IsXunFei = "IsXunFei";

        /// <summary>
        /// 讯飞ip
        /// </summary>
        public const string XunFeiIP = "XunFeiIP";

        /// <summary>
        /// 讯飞URl
        /// </summary>
        public const string XunFeiUrl = "XunFeiURL";

        /// <summary>
        /// 人员详细信息可修改字段(文本框)
        /// </summary>
        public const string TextEdit = "TextEdit";

        /// <summary>
        /// 性别等下拉框字段
        /// </summary>
        public const string SelectUrl = "SelectUrl";

        /// <summary>
        /// 是否是澳门信息系统
        /// </summary>
        public const string IsMas = "IsMas";

        /// <summary>
        /// LOG URL
        /// </summary>
        public const string ChangSu_logURL = "ChangSu_logURL";

        /// <summary>
        /// Settings key for the speech service address; VoiceServiceName reads its service name
        /// from a key with the same prefix.
        /// </summary>
        public const string HaiYanUrl = "HaiYanURL";

        /// <summary>
        /// 声讯助手设置
        /// </summary>
        public const string EchoSetting = "EchoSetting";

        /// <summary>
        /// 身讯宝URL参数key
        /// </summary>
        public const string SxbCompareUrl = "ShenXunBaoUrl";

        /// <summary>
        /// 是否启用身讯宝key
        /// </summary>
        public const string IsOpenShenXunBao = "ShenXunBao";

        /// <summary>
        /// Settings key for whether signature checking is turned on.
        /// </summary>
        public const string IsCheckSign = "CheckSign";

        #region 福建云视讯

        /// <summary>
        /// Credentials and connection keys for the video conferencing service, grouped in this
        /// region.
        /// </summary>
        public const string AppKey = "AppKey";
        public const string AppSecret = "AppSecret";

        /// <summary>
        /// Expected values are develop for the development environment and production for the live
        /// one.
        /// </summary>
        public const string LoginTagType = "LoginTagType";//两种登录状态 develop开发环境 production正式环境

        /// <summary>
        /// Settings key for the address used to obtain a token.
        /// </summary>
        public const string TokenUrl = "TokenUrl";

        /// <summary>
        /// Holds the WebSocket connection address.
        /// </summary>
        public const string LoginIMUrl = "LoginIMUrl"; //ws连接地址

        /// <summary>
        /// An empty value means the default port 3000 is used.
        /// </summary>
        public const string LoginIMUrlPort = "LoginIMUrlPort"; //    3000  如果为空，默认3000

        /// <summary>
        /// An empty value means the default HTTP port 4000 is used.
        /// </summary>
        public const string LoginIMHttpPort = "LoginIMHttpPort"; //  4000  如果为空，默认4000

        /// <summary>
        /// Decides whether starting a meeting requires inviting participants.
        /// </summary>
        public const string CooperationNeedInvite = "CooperationNeedInvite"; //发起会议是否需要邀请参会人

        #endregion

        /// <summary>
        /// Used to filter out files whose upload failed.
        /// </summary>
        public const string IsUpLoad = "IsUpLoad";//过滤python上传失败的文件

        /// <summary>
        /// 语音转文字服务名称
        /// </summary>
        public const string VoiceServiceName = "HaiYanServiceName";

        /// <summary>
        /// Settings key for third-party search.
        /// </summary>
        public const string ThirdSearchKey = "ThirdSearchKey";

        /// <summary>
        /// 视频界面文字:处理站动态提示
        /// </summary>
        public const string LogoText = "logo_text";

        /// <summary>
        /// Turns smart question suggestions on or off.
        /// </summary>
        public const string IsSmartQuestion = "IsSmartQuestion"; //是否开启智能问题

        /// <summary>
        /// Turns suggestion of the next smart question on or off.
        /// </summary>
        public const string IsSmartNextQuestion = "IsSmartNextQuestion"; //是否开启智能下一个问题

        /// <summary>
        /// Selects how interview records are uploaded.
        /// </summary>
        public const string BlUpLoadType = "BLUploadType";//笔录上传方式

        /// <summary>
        /// Decides whether the prompt text shown after speech ends can be pasted.
        /// </summary>
        public const string BLEditIsPaste = "BLEditIsPaste";//笔录编辑话说完文字提示能否被粘贴

        /// <summary>
        /// 0 means no time limit; a value above 0 keeps the confirm button disabled until that time
        /// has passed.
        /// </summary>
        public const string BLEditTime = "BLEditTime";//笔录编辑话说完文字提示时间限定:0表示不限时，大于0表示在限定时间内不让点击确认按钮

        //人像比对服务器配置
        public const string SZSHSystemKey = "SZSHSystemKey";

        /// <summary>
        /// Settings keys whose names are used exactly as stored.
        /// </summary>
        public const string SISSFZH = "SISSFZH";

        public const string AYZA = "AYZA";

        /// <summary>
        /// Switch for the IP settings feature; it is the only key name here that starts with a
        /// lower-case letter.
        /// </summary>
        public const string isOpenIPSet = "isOpenIPSet";

        /// <summary>
        /// 怀化栏目标识
        /// </summary>
        public const string HuaiHuaURL = "HuaiHuaURL";

        /// <summary>
        /// 指令训练是否开启
        /// </summary>
        public const string IsTrial = "IsTrial";

        /// <summary>
        /// Settings key used as stored.
        /// </summary>
        public const string GLZXURL = "GLZXURL";

        /// <summary>
        /// Settings key for the system saver time.
        /// </summary>
        public const string SystemSaverTime = "SystemSaverTime";
        /// <summary>
        /// 是否允许重复同步处警照片 1允许 0不允许
        /// </summary>
        public const string AllowPhotoRepeat = "AllowPhotoRepeat";

        /// <summary>
        /// Remembers the video category selected on the record editing page.
        /// </summary>
        public const string VideoType = "VideoType";//笔录编辑界面选中的视频类别
        /// <summary>
        /// 智能搜索栏目跳转搜索页面显示的搜索结果数量
        /// </summary>
        public const string SearchResultShowCount = "SearchResultShowCount";

        /// <summary>
        /// 智能搜索界面便签标识
        /// </summary>
        public const string BQBZ = "BQBZ";

        #region 远征

        /// <summary>
        /// The stored key names are the generic words Status and Key, so they must not be reused
        /// for anything else.
        /// </summary>
        public const string YunSouStatus = "Status";

        public const string YunSouKey = "Key";
        #endregion

        /// <summary>
        /// 功能开关
        /// </summary>
        public const string FuncSwitch = "FuncSwitch";

        /// <summary>
        /// 笔录编辑界面——点击其他页面后，再点击随时提问，是否自动跳转到最后一个问题
        /// </summary>
        public const string EditQuestionOrder = "EditQuestionOrder";

        /// <summary>
        /// When the case page is closed, the document is saved by default.
        /// </summary>
        public const string BLCloseSavePrint = "BLCloseSavePrint";//关闭办案页面默认保存文书

        /// <summary>
        /// Saves the record file when power is lost.
        /// </summary>
        public const string PowerCutSave = "PowerCutSave";//断电保存笔录文件

        /// <summary>
        /// Decides whether case management can link cases from outside units.
        /// </summary>
        public const string AJSelectOutDep= "AJSelectOutDep";//案件管理是否可以关联外部单位的案件

        /// <summary>
        /// 办案人员输入上限
        /// </summary>
        public const string BLGZSAdd = "BLGZSAdd";

        /// <summary>
        /// Settings key used as stored.
        /// </summary>
        public const string BRBLJZRMust = "BRBLJZRMust";

        /// <summary>
        /// The stored key is PathFileName, which is not the same as the constant's name.
        /// </summary>
        public const string ReportPathFileName = "PathFileName";
    }
}
