namespace FieldUpdate.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FieldUpdate.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        

        internal static System.Drawing.Bitmap backgroundbig {
            get {
                object obj = ResourceManager.GetObject("backgroundbig", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap backoff2 {
            get {
                object obj = ResourceManager.GetObject("backoff2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap backon2 {
            get {
                object obj = ResourceManager.GetObject("backon2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap browseoff {
            get {
                  object obj = ResourceManager.GetObject("browseoff", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap browseon {
            get {
                  object obj = ResourceManager.GetObject("browseon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap connectscreen {
            get {
                object obj = ResourceManager.GetObject("connectscreen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Icon dili_EL_WiFi {
            get {
                  object obj = ResourceManager.GetObject("dili_EL_WiFi", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Icon ecd_EL_WiFi {
            get {
                object obj = ResourceManager.GetObject("ecd_EL_WiFi", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap ecd_infoon {
            get {
                object obj = ResourceManager.GetObject("ecd_infoon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Icon EL_WiFi {
            get {
                object obj = ResourceManager.GetObject("EL_WiFi", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap infoon {
            get {
                object obj = ResourceManager.GetObject("infoon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap inputbox {
            get {
                object obj = ResourceManager.GetObject("inputbox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap okbut {
            get {
                object obj = ResourceManager.GetObject("okbut", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap progress1 {
            get {
                object obj = ResourceManager.GetObject("progress1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap progress2 {
            get {
                  object obj = ResourceManager.GetObject("progress2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap progress3 {
            get {
                  object obj = ResourceManager.GetObject("progress3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap progress4 {
            get {
                 object obj = ResourceManager.GetObject("progress4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap progress5 {
            get {
                 object obj = ResourceManager.GetObject("progress5", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap progress6 {
            get {
                object obj = ResourceManager.GetObject("progress6", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap progress7 {
            get {
                 object obj = ResourceManager.GetObject("progress7", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap progress8 {
            get {
                object obj = ResourceManager.GetObject("progress8", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap progressno {
            get {
                object obj = ResourceManager.GetObject("progressno", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap progressyes {
            get {
                 object obj = ResourceManager.GetObject("progressyes", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap sensor {
            get {
                object obj = ResourceManager.GetObject("sensor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap tick {
            get {
                  object obj = ResourceManager.GetObject("tick", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap uploadoff {
            get {
                object obj = ResourceManager.GetObject("uploadoff", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        

        internal static System.Drawing.Bitmap uploadon {
            get {
                 object obj = ResourceManager.GetObject("uploadon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
