/*
 * Calls the "echo" API with no parameters; Validate never rejects, and the reply is a string
 * dictionary.
 */
using System.Collections.Generic;

namespace TalriLix.BaseDAL.InnerApi.Request
{
    public class ConnectCheckRequest : IRequest<ResultResponse<Dictionary<string,string>>>
    {
        public string GetApiName()
        {
            return "echo";
        }

        public void Validate()
        {
            return;
        }
    }
}
