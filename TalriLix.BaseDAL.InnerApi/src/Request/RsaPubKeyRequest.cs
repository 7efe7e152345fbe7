/*
 * Calls "loadRSAPublicKey" with no parameters and no validation; the reply is a string dictionary.
 */
using System.Collections.Generic;

namespace TalriLix.BaseDAL.InnerApi.Request
{
    public class RsaPubKeyRequest : IRequest<ResultResponse<Dictionary<string,string>>>
    {
        public string GetApiName()
        {
            return "loadRSAPublicKey";
        }

        public void Validate()
        {
            return;
        }
    }
}
