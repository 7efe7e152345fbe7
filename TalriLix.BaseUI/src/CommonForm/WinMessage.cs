namespace TalriLix.BaseUI.CommonForm
{
    /// <summary>
    /// Win32 message IDs compared with Message.Msg, so values must match exactly.
    /// </summary>
    public enum WinMessage
    {
        WM_KEYDOWN = 0x100, //键盘
        WM_MOUSEMOVE = 0x200, //鼠标移动
        WM_LBUTTONDOWN = 0x201, //左键
        WM_LBUTTONDBCLK = 0x203, //左键双击
        WM_RBUTTONDOWN = 0x204, //右键
        WM_MBUTTONDOWN = 0x207, //中键
        WM_MOUSEWHEEL = 0x20A //鼠标滚轮
    };
}
