/*
 * Closes the generic ResultResponse over NoticeInfo for a single announcement.
 */
using TalriLix.BaseDAL.InnerApi;

namespace Talrilix.Model.MessageCenter
{
    public class NoticeDetailResponse : ResultResponse<NoticeInfo>
    {
    }
}
