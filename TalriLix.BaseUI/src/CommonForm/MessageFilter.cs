/*
 * Resets OperCount to zero on any key press, mouse move, click, double-click or wheel message, and
 * never blocks a message. It acts only once registered with Application.AddMessageFilter.
 */
using System.Windows.Forms;

namespace TalriLix.BaseUI.CommonForm
{
    public class MessageFilter : IMessageFilter
    {
        public int OperCount { get; set; }

        /// <summary>
        /// 有键盘或鼠标操作时将操作计数清零，消息不被拦截
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case (int)WinMessage.WM_KEYDOWN:
                case (int)WinMessage.WM_MOUSEMOVE:
                case (int)WinMessage.WM_LBUTTONDOWN:
                case (int)WinMessage.WM_LBUTTONDBCLK:
                case (int)WinMessage.WM_RBUTTONDOWN:
                case (int)WinMessage.WM_MBUTTONDOWN:
                case (int)WinMessage.WM_MOUSEWHEEL:
                    OperCount = 0;
                    break;
                default:
                    break;
            }

            // Returning false lets every message, matched or not, go on to its target control.
            return false;
        }
    }
}
