namespace Talrilix.braderio.Model.Bilu.Constant
{
    /// <summary>
    /// 人员角色类型代码常量
    /// </summary>
    public class DmRyjsConst
    {
        /// <summary>
        /// 被询唤人
        /// </summary>
        public const string Bxwr = "10";
        /// <summary>
        /// 纪检监察
        /// </summary>
        public const string Jhr = "91";
    }
}
