namespace TalriLix.BaseControl.Properties
{
    /// <summary>
    /// Strongly typed access to Properties/Resources.resx (images of the title-bar buttons, paging
    /// bars, tabs, message box and web error panel).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("TalriLix.BaseControl.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap close_x_blue_enter
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("close_x_blue_enter", resourceCulture); }
        }

        internal static System.Drawing.Bitmap close_x_blue_leave
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("close_x_blue_leave", resourceCulture); }
        }

        internal static System.Drawing.Bitmap close_x_white_enter
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("close_x_white_enter", resourceCulture); }
        }

        internal static System.Drawing.Bitmap close_x_white_leave
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("close_x_white_leave", resourceCulture); }
        }

        internal static System.Drawing.Bitmap min_blue_enter
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("min_blue_enter", resourceCulture); }
        }

        internal static System.Drawing.Bitmap min_blue_leave
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("min_blue_leave", resourceCulture); }
        }

        internal static System.Drawing.Bitmap min_white_enter
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("min_white_enter", resourceCulture); }
        }

        internal static System.Drawing.Bitmap min_white_leave
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("min_white_leave", resourceCulture); }
        }

        internal static System.Drawing.Bitmap max_white_enter
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("max_white_enter", resourceCulture); }
        }

        internal static System.Drawing.Bitmap max_white_leave
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("max_white_leave", resourceCulture); }
        }

        internal static System.Drawing.Bitmap recover_white_enter
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("recover_white_enter", resourceCulture); }
        }

        internal static System.Drawing.Bitmap recover_white_leave
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("recover_white_leave", resourceCulture); }
        }

        internal static System.Drawing.Bitmap dfirst
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dfirst", resourceCulture); }
        }

        internal static System.Drawing.Bitmap dprev
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dprev", resourceCulture); }
        }

        internal static System.Drawing.Bitmap dnext
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dnext", resourceCulture); }
        }

        internal static System.Drawing.Bitmap dlast
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dlast", resourceCulture); }
        }

        internal static System.Drawing.Bitmap first1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("first1", resourceCulture); }
        }

        internal static System.Drawing.Bitmap prev
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("prev", resourceCulture); }
        }

        internal static System.Drawing.Bitmap next
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("next", resourceCulture); }
        }

        internal static System.Drawing.Bitmap last
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("last", resourceCulture); }
        }

        internal static System.Drawing.Bitmap stop_icon_32
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("stop_icon_32", resourceCulture); }
        }

        internal static System.Drawing.Bitmap tab_选中
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tab_选中", resourceCulture); }
        }

        internal static System.Drawing.Bitmap tab_默认
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tab_默认", resourceCulture); }
        }

        internal static System.Drawing.Bitmap webError
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("webError", resourceCulture); }
        }
    }
}
