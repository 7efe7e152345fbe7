/*
 * Small Windows Forms and Win32 interop helpers.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Talrilix.IM.Realization
{
    public static class Win32Helper
    {
        /// <summary>
        /// 控件的垂直滚动条是否显示
        /// </summary>
        public static bool IsVerticalScrollBarVisible(Control control)
        {
            // Only ScrollableControl exposes VerticalScroll; any other control reports false.
            ScrollableControl scrollable = control as ScrollableControl;
            return scrollable != null && scrollable.VerticalScroll.Visible;
        }
    }

    /// <summary>
    /// WM_COPYDATA 携带的数据
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        /// <summary>
        /// Byte length of the data that lpData points to.
        /// </summary>
        public int cbData;
        [MarshalAs(UnmanagedType.LPStr)]
        public string lpData;
    }
}
