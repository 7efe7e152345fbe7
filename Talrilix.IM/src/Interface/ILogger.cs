/*
 * Logging contract: one method taking a message and an optional exception, which defaults to null.
 */
using System;

namespace Talrilix.IM.Interface
{
    /// <summary>
    /// IM日志接口
    /// </summary>
    public interface ILogger
    {
        void Logger(string message, Exception ex = null);
    }
}
