/*
 * A RichTextBox that, on Windows with msftedit.dll available, creates its window with the
 * RICHEDIT50W class and skips background erasing. It also takes over vertical scrolling. The mouse
 * wheel moves the scroll bar by a tenth of a page. When a scroll ends, the position snaps down to
 * a multiple of that tenth. Scroll state is read through GetScrollBarInfo, which marshals a
 * SCROLLINFO into unmanaged memory and back.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Talrilix.DefControl
{
    public class RichTextBoxEx : RichTextBox
    {
        private const int WM_VSCROLL = 0x115;
        private const int WM_MOUSEWHEEL = 0x20A;
        private const int SB_ENDSCROLL = 8;
        private const int EM_LINESCROLL = 0xB6;

        private IContainer components;

        /// <summary>
        /// Native entry points used for the window class check and for scroll handling.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "LoadLibrary", CharSet = CharSet.Auto)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32.dll", EntryPoint = "SetScrollPos")]
        private static extern int SetScrollPos(IntPtr hWnd, int nBar, int nPos, bool bRedraw);

        [DllImport("user32.dll", EntryPoint = "GetScrollInfo")]
        private static extern bool GetScrollInfo(IntPtr hWnd, ScrollBarDisposition bar, IntPtr lpsi);

        public RichTextBoxEx() : base()
        {
            InitializeComponent();
            this.ScrollBars = RichTextBoxScrollBars.Both;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // The RICHEDIT50W class is used only when msftedit.dll loads (Windows only); otherwise
                // the base class's window class stays.
                if (Environment.OSVersion.Platform == PlatformID.Win32NT && LoadLibrary("msftedit.dll") != IntPtr.Zero)
                {
                    // 0x20 is WS_EX_TRANSPARENT, added only together with the RICHEDIT50W class.
                    createParams.ExStyle |= 0x20;
                    createParams.ClassName = "RICHEDIT50W";
                }
                return createParams;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // The background is never erased, and the base handler is not called.
            return;//阻止闪烁
        }

        protected override void WndProc(ref Message m)
        {
            bool handled = false;
            switch (m.Msg)
            {
                case WM_VSCROLL:
                    // Only the end of a scroll is adjusted; line, page and thumb scroll messages
                    // go straight to the base handler.
                    if ((int)m.WParam == SB_ENDSCROLL)
                    {
                        SCROLLINFO info = GetScrollBarInfo(this, ScrollBarDisposition.Vertical);
                        // The step is a tenth of the page. For example, page 200 gives a step of
                        // 20, and position 135 gives an offset of 15, so the bar moves to 120. A
                        // page under 10 makes the step 0, and the modulo throws
                        // DivideByZeroException.
                        int offset = info.pos % Convert.ToInt32(info.page / 10u);
                        if (offset != 0)
                        {
                            SetScrollPos(this.Handle, (int)ScrollBarDisposition.Vertical, info.pos - offset, false);
                            SendMessage(this.Handle, EM_LINESCROLL, 0, 0);
                        }
                    }
                    break;
                case WM_MOUSEWHEEL:
                    // Wheel messages never reach base.WndProc, so the built-in wheel scrolling is
                    // replaced entirely; off Windows the scroll bar calls below do not exist and the
                    // built-in wheel scrolling stays.
                    handled = Environment.OSVersion.Platform == PlatformID.Win32NT;
                    if (!handled)
                    {
                        break;
                    }
                    // The wheel delta sits in the high word, so the sign of the low 32 bits is the
                    // sign of the delta. A negative delta scrolls down.
                    if (unchecked((int)m.WParam.ToInt64()) < 0)
                    {
                        SCROLLINFO info = GetScrollBarInfo(this, ScrollBarDisposition.Vertical);
                        // Moves down only while the visible page has not reached the end of the
                        // range.
                        if (info.pos + info.page < info.max)
                        {
                            // Moves the bar a tenth of a page, for example 20 for a 200-unit page.
                            // It then sends a line-down scroll (1) so the text follows. That
                            // message passes back through this WndProc and reaches the base
                            // handler.
                            SetScrollPos(this.Handle, (int)ScrollBarDisposition.Vertical, (int)(info.pos + info.page / 10u), true);
                            SendMessage(this.Handle, WM_VSCROLL, 1, 0);
                        }
                    }
                    else
                    {
                        SCROLLINFO info = GetScrollBarInfo(this, ScrollBarDisposition.Vertical);
                        // Moves up only while above the range minimum, then sends a line-up scroll
                        // (0).
                        if (info.pos > info.min)
                        {
                            SetScrollPos(this.Handle, (int)ScrollBarDisposition.Vertical, (int)(info.pos - info.page / 10u), true);
                            SendMessage(this.Handle, WM_VSCROLL, 0, 0);
                        }
                    }
                    break;
            }
            // Every message except a handled wheel message also goes to the base handler.
            if (!handled)
            {
                base.WndProc(ref m);
            }
        }

        private static SCROLLINFO GetScrollBarInfo(Control control, ScrollBarDisposition sbDisp)
        {
            SCROLLINFO info = default(SCROLLINFO);
            // The size field must hold the struct size, and the mask asks for range, page,
            // position and track position.
            info.size = (uint)Marshal.SizeOf(typeof(SCROLLINFO));
            info.mask = (uint)SBInfoFlags.All;
            IntPtr pointer = Marshal.AllocHGlobal((int)info.size);
            Marshal.StructureToPtr(info, pointer, false);
            GetScrollInfo(control.Handle, sbDisp, pointer);
            info = (SCROLLINFO)Marshal.PtrToStructure(pointer, typeof(SCROLLINFO));
            // The buffer is freed only after the result has been copied back into the managed
            // struct.
            Marshal.FreeHGlobal(pointer);
            return info;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        /// <summary>
        /// Flag values that select which SCROLLINFO fields GetScrollInfo fills.
        /// </summary>
        [Flags]
        private enum SBInfoFlags : uint
        {
            Range = 0x1,
            Page = 0x2,
            Position = 0x4,
            TrackPosition = 0x10,
            All = Range | Page | Position | TrackPosition
        }

        /// <summary>
        /// Field order and types follow the Win32 SCROLLINFO layout, which the marshalling in
        /// GetScrollBarInfo depends on.
        /// </summary>
        private struct SCROLLINFO
        {
            public uint size;
            public uint mask;
            public int min;
            public int max;
            public uint page;
            public int pos;
            public int trackPos;
        }

        /// <summary>
        /// Passed as the bar identifier to GetScrollInfo and SetScrollPos; 1 selects the vertical
        /// bar.
        /// </summary>
        private enum ScrollBarDisposition : int
        {
            Horizontal = 0,
            Vertical = 1
        }
    }
}
