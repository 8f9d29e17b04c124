/*
 * Exposes a fixed set of images as public static Bitmap fields, each filled once from the matching
 * member of GlobalImageResources when the class's static fields are initialized. Callers read the
 * fields directly, so every reader gets the reference already stored in the field rather than
 * reading GlobalImageResources again. The fields are not readonly, so assigning to one replaces
 * that image for all later readers.
 */
using System.Drawing;

namespace IntellispecResources.Resources
{
    public class GlobalImageResourcesBase
    {
        /// <summary>
        /// The constructor does nothing; every member is static, so an instance carries no state
        /// and the fields can be used without creating one.
        /// </summary>
        public GlobalImageResourcesBase()
        {
        }

        /// <summary>
        /// Initializers run in the order written, before any static field is first used. If reading
        /// a member of GlobalImageResources throws, the type initializer fails, and every later
        /// access to any field of this class throws as well.
        /// </summary>
        public static Bitmap Alarms = GlobalImageResources.Alarms;
        public static Bitmap Algorithm = GlobalImageResources.Algorithm;
        public static Bitmap Camera = GlobalImageResources.Camera;
        public static Bitmap Channel = GlobalImageResources.Channel;
        public static Bitmap Correlation = GlobalImageResources.Correlation;
        public static Bitmap Enhancements = GlobalImageResources.Enhancements;
        public static Bitmap Exit = GlobalImageResources.Exit;
        public static Bitmap Help = GlobalImageResources.Help;
        public static Bitmap Home = GlobalImageResources.Home;
        public static Bitmap InspectionCorrelation = GlobalImageResources.InspectionCorrelation;
        public static Bitmap Inspections = GlobalImageResources.Inspections;
        public static Bitmap Lighting = GlobalImageResources.Lighting;

        public static Bitmap Logical = GlobalImageResources.Logical;
        public static Bitmap LogIn = GlobalImageResources.LogIn;

        public static Bitmap LogOut = GlobalImageResources.LogOut;

        public static Bitmap NextArrow = GlobalImageResources.NextArrow;

        public static Bitmap Orientation = GlobalImageResources.Orientation;
        public static Bitmap PartProgram = GlobalImageResources.PartProgram;
        public static Bitmap PartSelect = GlobalImageResources.PartSelect;
        public static Bitmap PartTracking = GlobalImageResources.PartTracking;

        public static Bitmap pencil_icon = GlobalImageResources.pencil_icon;
        public static Bitmap Power = GlobalImageResources.Power;
        public static Bitmap Selmerix_logo_green_ = GlobalImageResources.Selmerix_logo_green_;
        public static Bitmap PreviousArrow = GlobalImageResources.PreviousArrow;

        public static Bitmap Regions = GlobalImageResources.Regions;
        public static Bitmap Registration = GlobalImageResources.Registration;

        public static Bitmap resize = GlobalImageResources.resize;
        public static Bitmap s_mouse = GlobalImageResources.s_mouse;
        public static Bitmap SensoColorCamera = GlobalImageResources.SensoColorCamera;
        public static Bitmap SensoGrayrCamera = GlobalImageResources.SensoGrayrCamera;
        public static Bitmap SensorMass = GlobalImageResources.SensorMass;
        public static Bitmap Servo = GlobalImageResources.Servo;
        public static Bitmap smallfail = GlobalImageResources.smallfail;
        public static Bitmap smallsuccess = GlobalImageResources.smallsuccess;
        public static Bitmap SystemSettings = GlobalImageResources.SystemSettings;

        public static Bitmap touch_screen_1 = GlobalImageResources.touch_screen_1;
        public static Bitmap TreeView = GlobalImageResources.TreeView;

        public static Bitmap undo = GlobalImageResources.undo;
        public static Bitmap unlock = GlobalImageResources.unlock;
        public static Bitmap Video_Camera_record = GlobalImageResources.Video_Camera_record;
        /// <summary>
        /// The field named VIDSAM takes its image from GlobalImageResources.VIDSAMP, so look for
        /// the source under that longer name.
        /// </summary>
        public static Bitmap VIDSAM = GlobalImageResources.VIDSAMP;
        public static Bitmap NoPartLoaded = GlobalImageResources.NoPartLoaded;
    }
}
