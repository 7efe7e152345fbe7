/*
 * Defines the interrogation record with the regular question-and-answer style on top of BaseBilu,
 * and supplies the notice, reading-choice and print-confirmation texts for the person questioned.
 * A new record builds its head content and then the default template, while loading by id skips
 * the head content.
 */
using Talrilix.braderio.Model.Bilu.Enum;

namespace Talrilix.Braderio.Bilu.Bll.BiluCore.ChildrenBilu
{
    public class Xsxw4Bilu : BaseBilu
    {
        /// <summary>
        /// The type and style are set first, then the head content, then the default template.
        /// </summary>
        public Xsxw4Bilu()
        {
            BiluType = BiluTypeEnum.讯问;
            ContentSytle = BiluContentStyle.常规问答式;
            HeadContent = GetHeadContent();
            GetDefaultTemplateContent();
        }

        /// <summary>
        /// The record is loaded through the base constructor; unlike the parameterless constructor,
        /// GetHeadContent is not called here.
        /// </summary>
        public Xsxw4Bilu(string blId) : base(blId)
        {
            BiluType = BiluTypeEnum.讯问;
            ContentSytle = BiluContentStyle.常规问答式;
            GetDefaultTemplateContent();
        }

        public override TalriLix.BaseBLL.Common.BllResponse SaveBiluData()
        {
            return base.SaveBiluData();
        }

        /// <summary>
        /// 设定业务文本
        /// </summary>
        public override void SetBusinessMsg()
        {
            // These are the labels for the two reading choices: the person reads the record, or
            // the interrogator reads it aloud.
            BusinessMsg.RdoCrimeText = "由被调查人本人阅读";
            BusinessMsg.RdopoliceText = "由讯问人向被调查人宣读";
            BusinessMsg.LblNoticeText = "第一次讯问笔录应向被调查人告知其享有的权利和义务";
            // This is prefilled question-and-answer text for when the person reads the rights
            // notice; BcheckMsg covers a person who cannot read it.
            BusinessMsg.AcheckMsg = "问：这是《被调查人权利义务告知书》，请你阅读，如果你没有阅读能力，我们向你宣读。\r\n答：（将《被调查人权利义务告知书》送交被XX人阅读）（被XX人阅读XX分钟），我看过了《被调查人权利义务告知书》，我已经清楚我的权利义务。（被问话人在《被调查人权利义务告知书》上签名捺印）。";
            BusinessMsg.BcheckMsg = "问：这是《被调查人权利义务告知书》，请你阅读，如果你没有阅读能力，我们向你宣读。\r\n答：我不能阅读，你们宣读给我听。";
            BusinessMsg.PrintConfirmMsg =
                "   《中华人民共和国刑事诉讼法》第一百二十二条：讯问笔录应当交犯罪嫌疑人核对，对于没有阅读能力的，应当向他宣读。如果记载有遗漏或者差错，犯罪嫌疑人可以提出补充或者改正。犯罪嫌疑人承认笔录没有错误后，应当签名或者盖章。讯问人员也应当在笔录上签名。犯罪嫌疑人请求自行书写供述的，应当准许。必要的时候，侦查人员也可以要犯罪嫌疑人亲笔书写供词。应当由其在笔录上逐页签名（盖章）、捺指印，并在末页写明“以上笔录我看过（或向我宣读过），和我说的相符。”。拒绝签名（盖章）、捺指印的，讯问人员应当在笔录上注明。";
        }

        /// <summary>
        /// Sealed so that subclasses cannot change the head content; it returns the base result as
        /// it is.
        /// </summary>
        public sealed override string GetHeadContent()
        {
            return base.GetHeadContent();
        }
    }
}
