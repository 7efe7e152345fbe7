using TalriLix.BaseBLL.Common;
using TalriLix.BaseControl;
using System.Windows.Forms;

namespace TalriLix.BaseUI
{
    /// <summary>
    /// 扩展消息提示框的原生MessageBox
    /// </summary>
    public class MessageBoxEx
    {
        /// <summary>
        /// 显示窗体(消息文本)
        /// </summary>
        /// <param name="text">等同MessageBox.Show(text)</param>
        /// <returns></returns>
        public static DialogResult Show(string text)
        {
            MessageBoxForm box = new MessageBoxForm(text);
            // Styling must be applied before ShowDialog, which blocks until the dialog is closed.
            ApplySetting(box);
            // With no owner, ShowDialog makes the currently active window the owner.
            return box.ShowDialog();
        }

        /// <summary>
        /// 显示窗体(消息文本)
        /// </summary>
        /// <param name="text">等同MessageBox.Show(text)</param>
        /// <returns></returns>
        public static DialogResult Show(string text, Form baseForm)
        {
            MessageBoxForm box = new MessageBoxForm(text);
            ApplySetting(box);
            // baseForm becomes the owner. A null value behaves like the ownerless overload.
            return box.ShowDialog(baseForm);
        }
        /// <summary>
        /// 显示窗体(消息文本)
        /// </summary>
        /// <param name="owner">窗体所有者</param>
        /// <param name="text">消息文本</param>
        public static DialogResult Show(IWin32Window owner, string text)
        {
            MessageBoxForm box = new MessageBoxForm(text);
            ApplySetting(box);
            // The dialog is modal to the given owner rather than to whichever window happens to be
            // active.
            return box.ShowDialog(owner);
        }

        /// <summary>
        /// 显示窗体(消息文本，标题)
        /// </summary>
        /// <param name="text">等同MessageBox.Show(text, caption)</param>
        /// <param name="caption"></param>
        /// <returns></returns>
        public static DialogResult Show(string text, string caption)
        {
            // Overloads with more arguments differ only in what reaches the MessageBoxForm
            // constructor; styling and display are the same.
            MessageBoxForm box = new MessageBoxForm(text, caption);
            ApplySetting(box);
            return box.ShowDialog();
        }

        /// <summary>
        /// 显示窗体(消息文本，标题)
        /// </summary>
        /// <param name="owner">窗体所有者</param>
        /// <param name="text">消息文本</param>
        /// <param name="caption"></param>
        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            MessageBoxForm box = new MessageBoxForm(text, caption);
            ApplySetting(box);
            return box.ShowDialog(owner);
        }


        /// <summary>
        /// 显示窗体(消息文本，标题，按钮)
        /// </summary>
        /// <param name="text">消息文本</param>
        /// <param name="caption">标题</param>
        /// <param name="buttons">按钮</param>
        /// <returns></returns>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            MessageBoxForm box = new MessageBoxForm(text, caption, buttons);
            ApplySetting(box);
            return box.ShowDialog();
        }

        /// <summary>
        /// 显示窗体(消息文本，标题，按钮)
        /// </summary>
        /// <param name="owner">窗体所有者</param>
        /// <param name="text">消息文本</param>
        /// <param name="caption">标题</param>
        /// <param name="buttons">按钮</param>
        /// <returns></returns>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            MessageBoxForm box = new MessageBoxForm(text, caption, buttons);
            ApplySetting(box);
            return box.ShowDialog(owner);
        }

        /// <summary>
        /// 显示窗体(消息文本，标题，按钮，图标)
        /// </summary>
        /// <param name="text">消息文本</param>
        /// <param name="caption">标题</param>
        /// <param name="buttons">按钮</param>
        /// <param name="icon">图标</param>
        /// <returns></returns>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            MessageBoxForm box = new MessageBoxForm(text, caption, buttons, icon);
            ApplySetting(box);
            return box.ShowDialog();
        }

        /// <summary>
        /// 显示窗体(消息文本，标题，按钮，图标)
        /// </summary>
        /// <param name="owner">窗体所有者</param>
        /// <param name="text">消息文本</param>
        /// <param name="caption">标题</param>
        /// <param name="buttons">按钮</param>
        /// <param name="icon">图标</param>
        /// <returns></returns>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            MessageBoxForm box = new MessageBoxForm(text, caption, buttons, icon);
            ApplySetting(box);
            return box.ShowDialog(owner);
        }
        /// <summary>
        /// 显示窗体(消息文本，标题，按钮，图标，默认按钮)
        /// </summary>
        /// <param name="text">消息文本</param>
        /// <param name="caption">标题</param>
        /// <param name="buttons">按钮</param>
        /// <param name="icon">图标</param>
        /// <param name="defaultbutton">默认按钮</param>
        /// <returns></returns>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton)
        {
            MessageBoxForm box = new MessageBoxForm(text, caption, buttons, icon, defaultbutton);
            ApplySetting(box);
            return box.ShowDialog();
        }
        /// <summary>
        /// Every Show overload calls this. It forces a white background and, when a global pop-up
        /// icon is configured, replaces the form's icon.
        /// </summary>
        private static void ApplySetting(MessageBoxForm box)
        {
            box.BackColor = System.Drawing.Color.White;
            // When PopFormIcon is null, the icon MessageBoxForm already has is kept.
            if (GlobalParam.PopFormIcon != null)
            {
                box.Icon = GlobalParam.PopFormIcon;
            }
        }
    }
}
