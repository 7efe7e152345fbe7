namespace TalriLix.BaseUtils
{
    /// <summary>
    /// 加密算法
    /// </summary>
    public enum EncryptType
    {
        /// <summary>
        /// MD5
        /// </summary>
        MD5,
        /// <summary>
        /// 采用PBE口令加密
        /// </summary>
        PBE,
        /// <summary>
        /// DES
        /// </summary>
        DES,
        /// <summary>
        /// 云端上传的密码, 本地不能校验
        /// </summary>
        UploadCloud
    }
}
