namespace BLL.Properties {
    /// <summary>
    ///   强类型资源类：状态图片（空白占位图）和StaticConfig（bug/api的url是Bug上报地址）
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("BLL.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap ok {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ok", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap no {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("no", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap delete {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("delete", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap scan1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("scan1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap scan2 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("scan2", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap scan3 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("scan3", resourceCulture)));
            }
        }

        internal static string StaticConfig {
            get {
                return ResourceManager.GetString("StaticConfig", resourceCulture);
            }
        }
    }
}
