/*
 * A request names its API and validates itself; T fixes the response type.
 */
namespace TalriLix.BaseDAL.InnerApi
{
    public interface IRequest<T> where T : BaseResponse
    {
        string GetApiName();

        void Validate();
    }
}
