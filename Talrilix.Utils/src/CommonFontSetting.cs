/*
 * Replaces the font face of a form's or control's descendants while keeping each control's point
 * size. Both entry points pass the direct children to SetControlFont, which recurses only through
 * Panels; any exception ends the walk and is logged as a warning.
 */
using System.Windows.Forms;
using System.Drawing;
using TalriLix.BaseUtils;

namespace Talrilix.Utils
{
    /// <summary>
    /// 界面字体自动缩放
    /// </summary>
    public class CommonFontSetting
    {
        public static void SetDefaultFont(System.Windows.Forms.Form form)
        {
            if (form == null) return;
            form.AutoScaleMode = AutoScaleMode.Font;
            try
            {
                foreach (Control ctl in form.Controls)
                {
                    SetControlFont(ctl);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Warn("设置字体异常:" + ex.Message);
            }
        }
        public static void SetDefaultFont(Control ctl)
        {
            if (ctl == null) return;
            try
            {
                foreach (Control c in ctl.Controls)
                {
                    SetControlFont(c);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Warn("设置字体异常:" + ex.Message);
            }
        }

        private static void SetControlFont(Control ctl)
        {
            // Panel children are handled before the face check, so they change even if the panel
            // already uses the target face; panels themselves keep their font.
            if (ctl is Panel && ctl.HasChildren)
            {
                foreach (Control c in ctl.Controls)
                {
                    SetControlFont(c);
                }
            }
            if (ctl.Font.Name == "微软雅黑")
            {
                return;
            }
            if (!(ctl is Panel))
            {
                float oldFontSize = ctl.Font.Size;
                Font font = new Font("微软雅黑", ctl.Font.Size);
                // Yields the control's own point size: a 12-pixel font at 96 DPI has SizeInPoints
                // 9 and the probe font is 12 points, so 9 * 12 / 12 = 9.
                Font newFont = new Font("微软雅黑", ctl.Font.SizeInPoints * oldFontSize / font.SizeInPoints);
                ctl.Font = newFont;
            }
        }
    }
}
