namespace IntellispecResources.Resources {
    /// <summary>
    ///   The strongly-typed resource class of GlobalImageResources.resx (the images that
    ///   GlobalImageResourcesBase hands to the screens), in the form of the project's other
    ///   Resources.Designer classes.
    /// </summary>
    internal class GlobalImageResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal GlobalImageResources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("IntellispecResources.Resources.GlobalImageResources", typeof(GlobalImageResources).Assembly);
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

        internal static System.Drawing.Bitmap Alarms {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Alarms", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Algorithm {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Algorithm", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Camera {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Camera", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Channel {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Channel", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Correlation {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Correlation", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Enhancements {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Enhancements", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Exit {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Exit", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Help {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Help", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Home {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Home", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap InspectionCorrelation {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("InspectionCorrelation", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Inspections {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Inspections", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Lighting {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Lighting", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Logical {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Logical", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap LogIn {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LogIn", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap LogOut {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("LogOut", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap NextArrow {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("NextArrow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Orientation {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Orientation", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap PartProgram {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PartProgram", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap PartSelect {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PartSelect", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap PartTracking {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PartTracking", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap pencil_icon {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("pencil_icon", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Power {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Power", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Selmerix_logo_green_ {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Selmerix_logo_green_", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap PreviousArrow {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("PreviousArrow", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Regions {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Regions", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Registration {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Registration", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap resize {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("resize", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap s_mouse {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("s_mouse", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap SensoColorCamera {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SensoColorCamera", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap SensoGrayrCamera {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SensoGrayrCamera", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap SensorMass {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SensorMass", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Servo {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Servo", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap smallfail {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("smallfail", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap smallsuccess {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("smallsuccess", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap SystemSettings {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("SystemSettings", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap touch_screen_1 {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("touch_screen_1", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap TreeView {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("TreeView", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap undo {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("undo", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap unlock {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("unlock", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap Video_Camera_record {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Video_Camera_record", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap VIDSAMP {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("VIDSAMP", resourceCulture)));
            }
        }

        internal static System.Drawing.Bitmap NoPartLoaded {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("NoPartLoaded", resourceCulture)));
            }
        }
    }
}
