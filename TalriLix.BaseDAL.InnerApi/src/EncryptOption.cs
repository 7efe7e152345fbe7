/*
 * Four encryption choices for calls, plus two aliases of None and Both.
 */
namespace TalriLix.BaseDAL.InnerApi
{
    public enum EncryptOption
    {
        None,
        RequestEncrypt,
        ResponseEncrypt,
        Both,
        加密明文 = None,
        EncAndSign = Both
    }
}
