/*
 * Adds a typed Result payload to BllResponse's error code and messages.
 */
namespace TalriLix.BaseBLL.Common
{
    public class ResultBllResponse<T> : BllResponse
    {
        public T Result { get; set; }
    }
}
