/*
 * Contract for an event object that raises its notification through Notisfy.
 */
namespace TalriLix.BaseBLL.EventCenter
{
    public interface IBaseEvent
    {
        void Notisfy();
    }
}
