/*
 * Closes the generic ResultResponse over NoticePage for paged announcement results.
 */
using TalriLix.BaseDAL.InnerApi;

namespace Talrilix.Model.MessageCenter
{
    public class NoticePageResponse : ResultResponse<NoticePage>
    {
    }
}
