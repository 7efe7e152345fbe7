/*
 * Two ways to post, each with one alias member sharing its value.
 */
namespace TalriLix.BaseDAL.InnerApi
{
    public enum PostUrlStyle
    {
        MethodInParameter,
        MethodInUrl,
        IP端口方式 = MethodInParameter,
        NameValueCollection = MethodInUrl
    }
}
