namespace Talrilix.Model.Wenshu
{
    /// <summary>
    /// Document template location; WSBH links it to the field settings stored under the same
    /// document number.
    /// </summary>
    public class T_WS_TemplatePath
    {
        /// <summary>
        /// id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 文书编号
        /// </summary>
        public string WSBH { get; set; }
        /// <summary>
        /// 模板路径
        /// </summary>
        public string MBLJ { get; set; }
        /// <summary>
        /// 模板版本号
        /// </summary>
        public string MBLB { get; set; }
        /// <summary>
        /// 模板状态
        /// </summary>
        public string MBZT { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string BZ { get; set; }

    }
}
