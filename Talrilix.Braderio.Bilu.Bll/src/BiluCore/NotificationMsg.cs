namespace Talrilix.Braderio.Bilu.Bll.BiluCore
{
    /// <summary>
    /// Holds the prompt and notice texts used by the transcript form, one property per message.
    /// </summary>
    public class NotificationMsg
    {
        /// <summary>
        /// 从你从事的是正当职业
        /// </summary>
        public string RdoCrimeText { set; get; }

        /// <summary>
        /// 我是警察 
        /// </summary>
        public string RdopoliceText { set; get; }

        /// <summary>
        /// 必须承诺真实性
        /// </summary>
        public string LblNoticeText { set; get; }

        /// <summary>
        /// 未选择"告知文书"
        /// </summary>
        public string AcheckMsg { set; get; }

        /// <summary>
        /// 未选择"询问内容"
        /// </summary>
        public string BcheckMsg { set; get; }

        /// <summary>
        /// 未选择"是否影响询问"
        /// </summary>
        public string SelectedMsg { set; get; }

        /// <summary>
        /// 被询问人的监护人不得在场
        /// </summary>
        public string GuardianMsg { set; get; }

        /// <summary>
        /// 打印确认信息
        /// </summary>
        public string PrintConfirmMsg { get; set; }

    }
}
