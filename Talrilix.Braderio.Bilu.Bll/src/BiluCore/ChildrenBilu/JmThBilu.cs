/*
 * Defines the reminder and admonishment talk record, whose business texts speak of the talker and
 * the person talked to. Only the parameterless constructor fills HeadContent; the blId constructor
 * hands the id to BaseBilu and keeps whatever HeadContent the base left.
 */
using Talrilix.braderio.Model.Bilu.Enum;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore.ChildrenBilu
{
    /// <summary>
    /// Reminder, warning or admonishment talk record (提醒和警示/诫勉谈话); both constructors set the same type and
    /// content style before loading the default template.
    /// </summary>
    public class JmThBilu : BaseBilu
    {
        public JmThBilu()
        {
            BiluType = BiluTypeEnum.JmThBl;
            ContentSytle = BiluContentStyle.常规问答式;
            // GetHeadContent is sealed here, so this constructor call cannot reach a subclass
            // override and yields BaseBilu's result.
            HeadContent = GetHeadContent();
            GetDefaultTemplateContent();
        }

        public JmThBilu(string blId) : base(blId)
        {
            BiluType = BiluTypeEnum.JmThBl;
            ContentSytle = BiluContentStyle.常规问答式;
            GetDefaultTemplateContent();
        }

        /// <summary>
        /// 设定业务文本
        /// </summary>
        public override void SetBusinessMsg()
        {
            BusinessMsg.RdoCrimeText = "由被谈话人本人阅读";
            BusinessMsg.RdopoliceText = "由谈话人向被谈话人宣读";
            BusinessMsg.LblNoticeText = "第一次谈话笔录应向被谈话人告知其享有的权利和义务";
            // AcheckMsg is the exchange for someone who read the rights notice, BcheckMsg for
            // someone who asks to hear it; \r\n splits question from answer.
            BusinessMsg.AcheckMsg = "问：这是《被谈话人权利义务告知书》，请你阅读，如果你没有阅读能力，我们向你宣读。\r\n答：我看过了《被谈话人权利义务告知书》，我已经清楚我的权利义务。";
            BusinessMsg.BcheckMsg = "问：这是《被谈话人权利义务告知书》，请你阅读，如果你没有阅读能力，我们向你宣读。\r\n答：我不能阅读，你们宣读给我听。";
            BusinessMsg.PrintConfirmMsg = "   谈话笔录应当交被谈话人核对，对于没有阅读能力的，应当向他宣读。被谈话人确认笔录没有错误后，应当逐页签名（盖章）、捺指印。";
        }

        public sealed override string GetHeadContent()
        {
            return base.GetHeadContent();
        }
    }
}
