namespace Talrilix.Model.Wenshu
{
    /// <summary>
    /// 代码表：13 模块类别 G/T $GLH$  事件 G/T $GLH$ $NR$ 环节 G/T $GLH$  子环节 G/T $GLH$ 讯问 G $NR$  被讯问人信息 G/T $NR$ 
    /// </summary>
    public class DmWsml
    {
        /// <summary>
        /// Record identifier.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 栏目名称
        /// </summary>
        public string Jdmc { get; set; }

        /// <summary>
        /// 父节点
        /// </summary>
        public string Fid { get; set; }
        /// <summary>
        /// 关键点id
        /// </summary>
        public string Gjdid { get; set; }
        /// <summary>
        /// 阶段类型
        /// </summary>
        public string Jdlx { get; set; }

        /// <summary>
        /// Property name used as it stands.
        /// </summary>
        public string Mbbh { get; set; }
    }
}
