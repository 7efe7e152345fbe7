namespace Talrilix.IM.Properties {
    /// <summary>
    ///   强类型资源类（Properties/Resources.resx）
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Talrilix.IM.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap mainblackground {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("mainblackground", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap main_head {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("main_head", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap msg_press {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("msg_press", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap msg_hover {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("msg_hover", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap msg_normal {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("msg_normal", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap chat_user_normal {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("chat_user_normal", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap chat_group_normal {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("chat_group_normal", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap chat_user_ing {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("chat_user_ing", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap chat_group_ing {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("chat_group_ing", resourceCulture)));
            }
        }

        internal static System.Drawing.Icon IM_Logo {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("IM_Logo", resourceCulture)));
            }
        }

        internal static System.Drawing.Icon IM_Logo_msg {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("IM_Logo_msg", resourceCulture)));
            }
        }
    }
}
