/*
 * Walks the control tree of a form or user control and sets the input method mode on leaf controls
 * whose exact runtime type name is in a list. Each of the two entry overloads supplies a fixed
 * list of type names and passes the top-level Controls collection to the recursive overload. That
 * overload compares full type names and descends into every child collection.
 */
using TalriLix.BaseBLL;
using System.Collections.Generic;

using System.Windows.Forms;

namespace TalriLix.BaseUI
{
    /// <summary>
    /// 进行控件的属性设置
    /// </summary>
    public class ControlCapture
    {
        /// <summary>
        /// 进行整个窗体的输入法操作
        /// </summary>
        /// <param name="ctc">需要设置输入法的控件集合</param>
        /// <param name="controlTypeName">需要设置输入法的控件类型名称集合</param>
        public static void SetFormImeMode(Control.ControlCollection ctc, List<string> controlTypeName)
        {
            foreach (Control ctl in ctc)
            {
                // Controls that contain children are not changed themselves, but their children
                // are still reached by the recursive call below.
                if (!ctl.HasChildren)
                {
                    foreach (string controlName in controlTypeName)
                    {
                        // The match uses the full type name, so subclasses of a listed type do not
                        // match.
                        if (ctl.GetType().ToString() == controlName)
                        {
                            ctl.ImeMode = ImeMode.Hangul;
                        }
                    }
                }
                SetFormImeMode(ctl.Controls, controlTypeName);
            }
        }

        public static void SetFormImeMode(Form setForm)
        {
            var ctc = setForm.Controls;
            var controlNames = new List<string>()
                {
                    "System.Windows.Forms.TextBox",
                    "System.Windows.Forms.ComboBox",
                    "DevComponents.DotNetBar.Controls.TextBoxX",
                };
            SetFormImeMode(ctc, controlNames);
        }

        public static void SetFormImeMode(UserControl SetForm)
        {
            var ctc = SetForm.Controls;
            var controlNames = new List<string>()
                {
                    "System.Windows.Forms.TextBox",
                    "System.Windows.Forms.ComboBox",
                };
            SetFormImeMode(ctc, controlNames);
        }

    }
}
