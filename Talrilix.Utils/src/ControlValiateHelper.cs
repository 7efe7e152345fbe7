/*
 * Filters KeyPress input so that only single digits and control characters such as backspace reach
 * the control; minus, dot, space and any other character above code 32 that int.Parse rejects are
 * cancelled by setting KeyChar to '\0'.
 */
using System.Windows.Forms;

namespace Talrilix.Utils
{
    /// <summary>
    /// 控件输入验证帮助类
    /// </summary>
    public class ControlValiateHelper
    {
        /// <summary>
        /// 验证控件是否为数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public static void NumberCheck(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '-' || e.KeyChar == '.')
            {
                e.KeyChar = '\0';
                return;
            }
            if (e.KeyChar == ' ')
            {
                e.KeyChar = '\0';
            }

            if (e.KeyChar > 32)
            {
                try
                {
                    int.Parse(e.KeyChar.ToString());
                }
                catch
                {
                    e.KeyChar = '\0';
                }
            }
        }
    }
}
