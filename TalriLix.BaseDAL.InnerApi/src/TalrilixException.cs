/*
 * Defines an exception that carries an optional error code and message alongside the standard
 * exception message; only the code-and-message constructor sets ErrorCode, and the parameterless
 * and serialization constructors leave both properties null.
 */
using System;
using System.Runtime.Serialization;

namespace TalriLix.BaseDAL.InnerApi
{
    /// <summary>
    /// Talrilix Exception
    /// </summary>
    public class TalrilixException : Exception
    {
        public TalrilixException()
        {
        }

        public TalrilixException(string message) : base(message)
        {
            ErrorMsg = message;
        }

        protected TalrilixException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public TalrilixException(string message, Exception innerException) : base(message, innerException)
        {
            ErrorMsg = message;
        }

        /// <summary>
        /// Message joins both parts, so code A1 with text Failed gives A1:Failed.
        /// </summary>
        public TalrilixException(string errorCode, string errorMsg) : base(errorCode + ":" + errorMsg)
        {
            ErrorCode = errorCode;
            ErrorMsg = errorMsg;
        }

        /// <summary>
        /// Error Code
        /// </summary>
        public string ErrorCode { get; }

        /// <summary>
        /// Error Msg
        /// </summary>
        public string ErrorMsg { get; }
    }
}
