/*
 * Product names, codes, URL protocol prefixes and a product enum. Matching member names line up
 * across the three string classes and the enum.
 */
namespace Talrilix.braderio.Model.Bilu.Constant
{
    /// <summary>
    /// 产品软件名称
    /// </summary>
    public static class ProductSoftName
    {
        public const string BRADERIOBilu = "监察智捷办案系统";
        public const string BRADERIOBiluHigh = "监察智捷办案系统(高级版)";
    }

    /// <summary>
    /// 产品软件编号
    /// </summary>
    public static class ProductSoftBh
    {
        public const string BRADERIOBilu = "BRADERIO";
        public const string BRADERIOBiluHigh = "BRADERIO_NET";
    }

    /// <summary>
    /// 产品协议地址
    /// </summary>
    public static class ProductUrlProtocol
    {
        /// <summary>
        /// Each prefix is a scheme followed by ":///".
        /// </summary>
        public const string BRADERIOBilu = "FDJCW:///";
        public const string BRADERIOBiluHigh = "JCWNET:///";
    }

    /// <summary>
    /// 产品类型
    /// </summary>
    public enum ProductType
    {
        BRADERIOBilu = 1,
        BRADERIOBiluHigh = 2,
        /// <summary>
        /// This third product has no matching name, code or protocol constant above.
        /// </summary>
        烟台 = 3,
    }
}
