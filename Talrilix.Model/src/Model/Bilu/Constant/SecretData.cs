namespace Talrilix.Model.Bilu.Constant
{
    /// <summary>
    /// 秘钥
    /// </summary>
    public class SecretData
    {
        /// <summary>
        /// 磐石数据库密码
        /// </summary>
        public const string DbPassword = "<DB_PASSWORD>";
        
        /// <summary>
        /// DES加解密密钥
        /// </summary>
        public const string DesSecret = "<DES_SECRET>";

        /// <summary>
        /// Texts placed before and after a value when its MD5 is computed.
        /// </summary>
        public const string Md5Begin = "<MD5_SALT_BEGIN>";
        
        public const string Md5End = "<MD5_SALT_END>";
        /// <summary>
        /// 笔录加解密
        /// </summary>
        public const string ContentSecret = "<CONTENT_SECRET>";
        /// <summary>
        /// 认证 DES密钥
        /// </summary>
        public const string AuthDesSecret = "<AUTH_DES_SECRET>";
        /// <summary>
        /// 认证 RSA密钥
        /// </summary>
        public const string RSAPrivateKey = "<RSA_PRIVATE_KEY>";
        /// <summary>
        /// 上传报告
        /// </summary>
        public const string ReportSecret = "<REPORT_SECRET>";
    }
}
