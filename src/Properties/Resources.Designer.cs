namespace nordaren.Properties {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("nordaren.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string AddRemoteCalendarItem0 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem0", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem1 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem1", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem2 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem2", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem3 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem3", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem4 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem4", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem5 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem5", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem6 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem6", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem7 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem7", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem8 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem8", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem9 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem9", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem10 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem10", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem11 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem11", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem12 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem12", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem13 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem13", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem14 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem14", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem15 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem15", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem16 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem16", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem17 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem17", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem18 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem18", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem19 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem19", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem20 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem20", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem24 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem24", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem25 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem25", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem26 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem26", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem27 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem27", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem28 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem28", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem29 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem29", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem30 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem30", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem31 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem31", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem32 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem32", resourceCulture);
            }
        }
        
        internal static string AddRemoteCalendarItem33 {
            get {
                return ResourceManager.GetString("AddRemoteCalendarItem33", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap loading_bar {
            get {
                object obj = ResourceManager.GetObject("loading_bar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap refresh {
            get {
                object obj = ResourceManager.GetObject("refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap save {
            get {
                object obj = ResourceManager.GetObject("save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
