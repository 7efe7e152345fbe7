/*
 * Sets the IME mode of input controls in a form or user control to ImeMode.Hangul. The public
 * overloads build a list of full type names and hand the control tree to the recursive overload,
 * which changes only controls whose type name exactly matches an entry.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Talrilix.Utils
{
    /// <summary>
    /// 控件相关操作
    /// </summary>
    public class ControlCapture
    {
        public static void SetFormImeMode(Control.ControlCollection ctc, List<string> controlTypeName)
        {
            foreach (Control ctl in ctc)
            {
                // Only leaf controls are matched, but recursion continues into every control, so
                // containers are walked without being changed; a subclass of a listed type does
                // not match because the full name is compared.
                if (!ctl.HasChildren)
                {
                    foreach (var item in controlTypeName)
                    {
                        if (ctl.GetType().ToString() == item)
                        {
                            ctl.ImeMode = ImeMode.Hangul;
                        }
                    }
                }
                SetFormImeMode(ctl.Controls, controlTypeName);
            }
        }
        /// <summary>
        /// 设置界面输入控件的输入法模式
        /// </summary>
        /// <param name="setForm"></param>
        public static void SetFormImeMode(Form setForm)
        {
            Control.ControlCollection ctc = setForm.Controls;
            List<string> controlTypeName = new List<string>()
            {
                "System.Windows.Forms.TextBox",
                "System.Windows.Forms.ComboBox",
                "DevComponents.DotNetBar.Controls.TextBoxX"
            };
            SetFormImeMode(ctc, controlTypeName);
        }
        /// <summary>
        /// 设置界面输入控件的输入法模式
        /// </summary>
        /// <param name="SetForm"></param>
        public static void SetFormImeMode(UserControl SetForm)
        {
            // This overload lists only the two WinForms types, not the third name used for forms.
            Control.ControlCollection ctc = SetForm.Controls;
            List<string> controlTypeName = new List<string>();
            controlTypeName.Add("System.Windows.Forms.TextBox");
            controlTypeName.Add("System.Windows.Forms.ComboBox");
            SetFormImeMode(ctc, controlTypeName);
        }
    }
}
