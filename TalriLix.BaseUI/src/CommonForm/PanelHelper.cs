/*
 * Turns any control into a drag handle for a form by attaching mouse handlers that move the form
 * with the pointer. Each call keeps its own start point and dragging flag in the lambdas' closure,
 * so several handles on one form work independently.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalriLix.BaseUI.CommonForm
{
    /// <summary>
    /// 按住控件拖动所在窗体（托管代码实现，不调用 user32）
    /// </summary>
    public static class PanelHelper
    {
        /// <summary>
        /// 按住 control 的左键拖动句柄为 formHandle 的窗体
        /// </summary>
        public static void PanelMouseDownMove(Control control, IntPtr formHandle)
        {
            PanelMouseDownMove(control, Control.FromHandle(formHandle) as Form);
        }

        internal static void PanelMouseDownMove(Control control, Form form)
        {
            if (form == null)
            {
                return;
            }
            Point start = Point.Empty;
            bool dragging = false;
            control.MouseDown += (sender, e) =>
            {
                if (e.Button != MouseButtons.Left)
                {
                    return;
                }
                dragging = true;
                start = Control.MousePosition;
            };
            control.MouseMove += (sender, e) =>
            {
                if (!dragging)
                {
                    return;
                }
                Point now = Control.MousePosition;
                // Screen coordinates are used because the control moves with the form. start then
                // advances, so a pointer going from (100,100) to (110,95) shifts the form once by
                // +10,-5.
                form.Location = new Point(form.Left + now.X - start.X, form.Top + now.Y - start.Y);
                start = now;
            };
            control.MouseUp += (sender, e) => { dragging = false; };
        }
    }
}
