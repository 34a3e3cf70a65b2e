namespace miledor.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("miledor.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static System.Drawing.Bitmap sel {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sel", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap install {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("install", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap reset {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("reset", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap uninstall {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("uninstall", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap close {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("close", resourceCulture)));
            }
        }
        
        internal static System.Drawing.Bitmap serversetup {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("serversetup", resourceCulture)));
            }
        }
    }
}
