namespace Talrilix.braderio.Model.Bilu.DbTable
{
    /// <summary>
    /// 笔录模版答案(default)
    /// </summary>
    public class T_BLMB_ANSWER
    {
        /// <summary>
        /// 软件类型
        /// </summary>
        public string hdbh { get; set; }
        /// <summary>
        /// 问代码
        /// </summary>
        public string xwbh { get; set; }
        /// <summary>
        /// 模板编号
        /// </summary>
        public string mbbh { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int sx { get; set; }
        /// <summary>
        /// 内容
        /// </summary>
        public string nr { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string zhgxsj { get; set; }
        /// <summary>
        /// 是否默认
        /// </summary>
        public string sfmr { get; set; }
    }
}
