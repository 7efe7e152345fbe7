/*
 * Relays connection state changes to subscribers.
 */
using System;
using TalriLix.BaseBLL.Common;
using TalriLix.BaseBLL.EventCenter;

namespace Talrilix.Braderio.Bilu.Bll.UserEvent
{
    /// <summary>
    /// 连接状态变化事件，CheckConnectBsn在连接状态改变时通知
    /// </summary>
    public class ConnectCheckEvent : IBaseEvent
    {
        /// <summary>
        /// 连接状态改变，参数为当前连接状态
        /// </summary>
        public event Action<bool> ConnectChanged;

        public void Notisfy()
        {
            // Sends the value of GlobalParam.ConnectStatus at the moment of the call; with no
            // subscribers nothing happens.
            ConnectChanged?.Invoke(GlobalParam.ConnectStatus);
        }
    }
}
