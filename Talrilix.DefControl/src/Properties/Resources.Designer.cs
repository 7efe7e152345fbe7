namespace Talrilix.DefControl.Properties
{
    /// <summary>
    /// 强类型资源类，对应 Properties/Resources.resx（关闭、错误、问号图标）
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
                    resourceMan = new global::System.Resources.ResourceManager("Talrilix.DefControl.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap icon_close
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_close", resourceCulture); }
        }

        internal static System.Drawing.Bitmap icon_error
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_error", resourceCulture); }
        }

        internal static System.Drawing.Bitmap icon_question
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("icon_question", resourceCulture); }
        }
    }
}
