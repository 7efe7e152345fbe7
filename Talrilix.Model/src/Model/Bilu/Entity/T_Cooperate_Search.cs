namespace Talrilix.Model.Bilu.Entity
{
    /// <summary>
    /// Search conditions for cooperation records; the date range bounds are kept as text.
    /// </summary>
    public class T_Cooperate_Search
    {
        /// <summary>
        /// 办案编号
        /// </summary>
        public string Ajbh { get; set; }

        /// <summary>
        /// 案件名称
        /// </summary>
        public string Ajmc { get; set; }

        /// <summary>
        /// 办案时间-开始
        /// </summary>
        public string AfsjBegin { get; set;}

        /// <summary>
        /// 办案时间-结束
        /// </summary>
        public string AfsjEnd { get; set;}

        /// <summary>
        /// 协作名称
        /// </summary>
        public string CooperateName { get; set; }

        /// <summary>
        /// 发起人
        /// </summary>
        public string Director { get; set; }
        
        /// <summary>
        /// 参与人
        /// </summary>
        public string Participants { get; set; }
    }
}
