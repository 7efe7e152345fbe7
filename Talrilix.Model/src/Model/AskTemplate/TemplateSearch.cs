namespace Talrilix.Model.AskTemplate
{
    /// <summary>
    /// Every filter is a string, so a filter that is not set is null rather than a default value.
    /// BeginDate and EndDate have no format enforced here. Only Mbbh, Mbmc and the other properties
    /// of the first region are described by their comments; the last region holds extra fields used
    /// for searching.
    /// </summary>
    public class TemplateSearch
    {
        #region 属性

        /// <summary>
        /// 模板编号
        /// </summary>
        public string Mbbh { get; set; }
        /// <summary>
        /// 模板名称
        /// </summary>
        public string Mbmc { get; set; }
        /// <summary>
        /// 模板内容
        /// </summary>
        public string Mbnr { get; set; }
        /// <summary>
        /// 案件类型
        /// </summary>
        public string Ajlx { get; set; }
        /// <summary>
        /// 笔录类型
        /// </summary>
        public string Bllx { get; set; }
        /// <summary>
        /// 问话对象
        /// </summary>
        public string Whdx { get; set; }
        /// <summary>
        /// （模板类型）个人，公共，分享，收藏
        /// </summary>
        public string Mblx { get; set; }

        /// <summary>
        /// 机构当位
        /// </summary>
        public string Jgdw { get; set; }

        /// <summary>
        /// 案由编号
        /// </summary>
        public string AYBH { get; set; }
        #endregion
        #region 名称为搜索时需要额外查询的字段
        /// <summary>
        /// 开始时间
        /// </summary>
        public string BeginDate { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public string EndDate { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string TName { get; set; }
        #endregion
    }
}
