/*
 * Holds the program's shared UI bitmaps in static fields that the static constructor fills once
 * through LoadBitmaps. LoadBitmaps first picks embedded resources by screen resolution.
 * LoadThemedBitmaps then replaces the button images and the background with images from the theme
 * manager, handing each call the resource image just loaded. Finally LoadBitmaps stores a GDI
 * handle to the resource background. The hUniversal_Background property returns that stored
 * handle, except under the 6i theme, where it loads a system or lane background on first read,
 * caches it and returns a handle to it instead.
 */
using System;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Drawing;

using Misc.Diagnostics;
using Misc.Exceptions;
using Misc.GUI;

using IntellispecResources;
using IntellispecResources.Themes;

using GUI = Misc.GUI;

namespace ImageLib
{
    public class Bitmaps
    {
        /// <summary>
        /// The first member is fixed at 0 and the second takes the next value, 1.
        /// </summary>
        public enum Themes
        {
            SelmerixGreen = 0,
            VelrezaBlue
        }

        #region member variables

        /// <summary>
        /// Button images in normal and pressed pairs. LoadBitmaps sets each one from a 48x48
        /// resource on a 1080p monitor or a 64x64 one otherwise, and LoadThemedBitmaps then
        /// overwrites each pair with the theme manager's image.
        /// </summary>
        public static Bitmap _alarmConfig;
        public static Bitmap _alarmConfig_pressed;
        public static Bitmap _config;
        public static Bitmap _config_pressed;
        public static Bitmap _favorites;
        public static Bitmap _favorites_pressed;
        public static Bitmap _help;
        public static Bitmap _help_pressed;
        public static Bitmap _home;
        public static Bitmap _home_pressed;
        public static Bitmap _language;
        public static Bitmap _language_pressed;
        public static Bitmap _wizard;
        public static Bitmap _wizard_pressed;

        /// <summary>
        /// Loaded from embedded resources by LoadBitmaps. Among these, only Header_Icon_Divider and
        /// Universal_Background depend on resolution, and Universal_Background is replaced again by
        /// the themed image.
        /// </summary>
        public static Bitmap Hands;
        public static Bitmap Header_Icon_Divider;
        public static Bitmap Horizontal_Line_Big;
        public static Bitmap Horizontal_Line_Sensor;
        public static Bitmap MoreLaneInformationBar;
        public static Bitmap Screen_Title_Tab;
        public static Bitmap SensorInformationBar;
        public static Bitmap SmallButton;
        public static Bitmap SmallButton_pressed;
        public static Bitmap SmallPageDownKey_pressed;
        public static Bitmap SmallPageUpKey_pressed;
        public static Bitmap SmallDownKey_pressed;
        public static Bitmap SmallUpKey_pressed;
        public static Bitmap Universal_Background;
        public static Bitmap Vertical_Line_Sensor;

        // These bitmaps are never modified, so they can be treated as constants.
        //
        public static Bitmap CameraDevice;
        /// <summary>
        /// This and the next field are converted from icon resources with ToBitmap rather than
        /// assigned directly.
        /// </summary>
        public static Bitmap BatteryAlarm;
        public static Bitmap SystemOvertemp;
        /// <summary>
        /// Its resource depends on the 6i theme, the FatMan setting and the resolution, chosen in
        /// LoadBitmaps.
        /// </summary>
        public static Bitmap ExperimentalBomb;
        
        /// <summary>
        /// Filled on the first read of hUniversal_Background under the 6i theme and kept
        /// afterwards, so each is loaded at most once.
        /// </summary>
        static Bitmap PelbezoSystemBackground;
        static Bitmap PelbezoLaneBackground;

        /// <summary>
        /// GDI bitmap handles made by GetHbitmap; m_hUniversal_Background is what the setter writes
        /// and what the getter returns outside the 6i theme.
        /// </summary>
        static IntPtr m_hUniversal_Background;
        static IntPtr m_hPelbezoSystemBackground;
        static IntPtr m_hPelbezoLaneBackground;

        #endregion // member variables

        public static IntPtr hUniversal_Background
        {
            get
            {
                // Under the 6i theme the value given to the setter is not returned; the getter
                // chooses between the system-overview and lane backgrounds instead.
                if (GUI.ThemesHelper.Is6i)
                {
                    if (GUI.ThemesHelper.SystemOverviewApp())
                    {
                        if (PelbezoSystemBackground == null)
                        {
                            // The 1x1 bitmap serves only as the second argument of GetSixiImage
                            // and is disposed as soon as the using block ends.
                            using (Bitmap tmp = new Bitmap(1, 1))
                            {
                                PelbezoSystemBackground = GUI.ThemesHelper.GetSixiImage("PelbezoUniversalBackground", tmp);
                                // Red is the background colour passed to GetHbitmap, used behind
                                // any transparent pixels of the image.
                                m_hPelbezoSystemBackground = PelbezoSystemBackground.GetHbitmap(Color.Red);
                            }
                        }

                        return m_hPelbezoSystemBackground;
                    }

                    // lanes?
                    //
                    if (PelbezoLaneBackground == null)
                    {
                        // Every 6i application other than the system overview gets the lane
                        // background, cached in the same way.
                        using (Bitmap tmp = new Bitmap(1, 1))
                        {
                            PelbezoLaneBackground = GUI.ThemesHelper.GetSixiImage("PelbezoUniversalBackgroundLane", tmp);
                            m_hPelbezoLaneBackground = PelbezoLaneBackground.GetHbitmap(Color.Red);
                        }
                    }

                    return m_hPelbezoLaneBackground;
                }

                // Outside 6i this is the handle that LoadBitmaps stored last.
                return m_hUniversal_Background;
            }

            set
            {
                m_hUniversal_Background = value;
            }
        }
        

        /// <summary>
        /// False until LoadBitmaps reaches its last line; it stays false if any load step throws.
        /// </summary>
        static bool _IsLoaded;

        #region constructors and initializers

        /// <summary>
        /// Lets callers check whether the static constructor's load completed, since a handled
        /// exception there can leave the fields partly filled.
        /// </summary>
        public static bool IsLoaded()
        {
            return _IsLoaded;
        }


        /// <summary>
        /// Instances carry no state; creating one, like touching any static member, runs the static
        /// constructor first.
        /// </summary>
        public Bitmaps()
        {

        }

        /// <summary>
        /// Runs LoadBitmaps once, before the type is first used. At run time an exception goes to
        /// DefaultExceptionHandler.Handle and is rethrown only when that returns true, surfacing as
        /// a TypeInitializationException; otherwise it is swallowed. In the designer the exception
        /// is only traced.
        /// </summary>
        static Bitmaps()
        {
            _IsLoaded = false;

            // initialize all of the bitmaps
            //
            try
            {
                LoadBitmaps();
            }
            catch (System.Exception e)
            {
                if (!RuntimeUtils.IsDesignTime())
                {
                    if (DefaultExceptionHandler.Handle(e))
                    {
                        throw;
                    }
                }
                else
                {
                    Trace.WriteLine(string.Format("Exception in {0}: '{1}'", typeof(Bitmaps).FullName, e.Message));
                }
            }
        }

        #endregion // constructors and initializers

        /// <summary>
        /// Replaces the resource images loaded by LoadBitmaps with the theme manager's images. Each
        /// GetImage call gets a resolution-specific key and the field's current bitmap as its
        /// second argument, and the result is cast to Bitmap. The wizard pair instead uses
        /// GetSixiImage, with the same key for both resolutions.
        /// </summary>
        private static void LoadThemedBitmaps(bool is1080p)
        {
            ThemesManagerV2 manager = ThemesManagerV2.Instance();

            _alarmConfig = (Bitmap)manager.GetImage(is1080p ? PoolIcon.wizard_alarm_1080 : PoolIcon.wizard_alarm, _alarmConfig);
            _alarmConfig_pressed = (Bitmap)manager.GetImage(is1080p ? PoolIcon.wizard_alarm_pressed_1080 : PoolIcon.wizard_alarm_pressed, _alarmConfig_pressed);

            _config = (Bitmap)manager.GetImage(is1080p ? PoolIcon.configuration_1080 : PoolIcon.configuration, _config);
            _config_pressed = (Bitmap)manager.GetImage(is1080p ? PoolIcon.configuration_pressed_1080 : PoolIcon.configuration_pressed, _config_pressed);

            _favorites = (Bitmap)manager.GetImage(is1080p ? PoolIcon.favorites_1080 : PoolIcon.favorites, _favorites);
            _favorites_pressed = (Bitmap)manager.GetImage(is1080p ? PoolIcon.favorites_pressed_1080 : PoolIcon.favorites_pressed, _favorites_pressed);

            _help = (Bitmap)manager.GetImage(is1080p ? PoolIcon.help_1080 : PoolIcon.help, _help);
            _help_pressed = (Bitmap)manager.GetImage(is1080p ? PoolIcon.help_pressed_1080 : PoolIcon.help_pressed, _help_pressed);

            _home = (Bitmap)manager.GetImage(is1080p ? PoolIcon.home_1080 : PoolIcon.home, _home);
            _home_pressed = (Bitmap)manager.GetImage(is1080p ? PoolIcon.home_pressed_1080 : PoolIcon.home_pressed, _home_pressed);

            _language = (Bitmap)manager.GetImage(is1080p ? PoolIcon.language_1080 : PoolIcon.language, _language);
            _language_pressed = (Bitmap)manager.GetImage(is1080p ? PoolIcon.language_pressed_1080 : PoolIcon.language_pressed, _language_pressed);

            // The background uses string keys rather than PoolIcon values.
            Universal_Background = (Bitmap)manager.GetImage(is1080p ? "Universal_Background_1080" : "Universal_Background", Universal_Background);

            // This handle comes from the themed image, but LoadBitmaps overwrites it right after
            // this method returns.
            hUniversal_Background = Universal_Background.GetHbitmap();

            _wizard = ThemesHelper.GetSixiImage("_48x48_wizard", _wizard);
            _wizard_pressed = ThemesHelper.GetSixiImage("_48x48_wizard_pressed", _wizard_pressed);
        }

        public static void LoadBitmaps()
        {
            // A 1080p monitor gets the smaller 48x48 set and the _SM divider; other monitors get
            // the 64x64 set.
            bool is1080p = Screens.WindowSizes.Is1080pMonitor();
            
            _alarmConfig = is1080p ?          ImageLib.Properties.Resources._48x48_alarmConfig : ImageLib.Properties.Resources._64x64_alarmConfig;
            _alarmConfig_pressed = is1080p ?  ImageLib.Properties.Resources._48x48_alarmConfig_pressed : ImageLib.Properties.Resources._64x64_alarmConfig_pressed;

            _config = is1080p ?          ImageLib.Properties.Resources._48x48_config : ImageLib.Properties.Resources._64x64_config;
            _config_pressed = is1080p ?  ImageLib.Properties.Resources._48x48_config_pressed : ImageLib.Properties.Resources._64x64_config_pressed;

            _favorites = is1080p ?          ImageLib.Properties.Resources._48x48_favorites : ImageLib.Properties.Resources._64x64_favorites;
            _favorites_pressed = is1080p ?  ImageLib.Properties.Resources._48x48_favorites_pressed : ImageLib.Properties.Resources._64x64_favorites_pressed;

            _help = is1080p ?          ImageLib.Properties.Resources._48x48_help : ImageLib.Properties.Resources._64x64_help;
            _help_pressed = is1080p ?  ImageLib.Properties.Resources._48x48_help_pressed : ImageLib.Properties.Resources._64x64_help_pressed;

            _home = is1080p ?          ImageLib.Properties.Resources._48x48_home : ImageLib.Properties.Resources._64x64_home;
            _home_pressed = is1080p ?  ImageLib.Properties.Resources._48x48_home_pressed : ImageLib.Properties.Resources._64x64_home_pressed;

            _language = is1080p ?          ImageLib.Properties.Resources._48x48_language : ImageLib.Properties.Resources._64x64_language;
            _language_pressed = is1080p ?  ImageLib.Properties.Resources._48x48_language_pressed : ImageLib.Properties.Resources._64x64_language_pressed;

            _wizard = is1080p ?          ImageLib.Properties.Resources._48x48_wizard : ImageLib.Properties.Resources._64x64_wizard;
            _wizard_pressed = is1080p ?  ImageLib.Properties.Resources._48x48_wizard_pressed : ImageLib.Properties.Resources._64x64_wizard_pressed;

            Header_Icon_Divider = is1080p ? ImageLib.Properties.Resources.Header_Icon_Divider_SM : ImageLib.Properties.Resources.Header_Icon_Divider;

            // Under 6i the bomb is always 64x64. Otherwise FatMan.On picks the wide 96x48 or
            // 128x64 image and off picks the square 48x48 or 64x64, each pair split by resolution;
            // for example, non-6i with FatMan on and a 1080p monitor gives Bomb_96x48.
            if (GUI.ThemesHelper.Is6i)
            {
                ExperimentalBomb = ImageLib.Properties.Resources.Bomb_64x64;
            }
            else
            {
                if (Environment.SeriesV.UserInterface.FatMan.On)
                {
                    ExperimentalBomb = is1080p ? ImageLib.Properties.Resources.Bomb_96x48 : ImageLib.Properties.Resources.Bomb_128x64;
                }
                else
                {
                    ExperimentalBomb = is1080p ? ImageLib.Properties.Resources.Bomb_48x48 : ImageLib.Properties.Resources.Bomb_64x64;
                }
            }

            Hands = ImageLib.Properties.Resources.Hands;
            Horizontal_Line_Big = ImageLib.Properties.Resources.Horizontal_Line_Big;
            Horizontal_Line_Sensor = ImageLib.Properties.Resources.Horizontal_Line_Sensor;
            MoreLaneInformationBar = ImageLib.Properties.Resources.MoreLaneInformationBar;
            Screen_Title_Tab = ImageLib.Properties.Resources.Screen_Title_Tab;
            SensorInformationBar = ImageLib.Properties.Resources.SensorInformationBar;
            SmallButton = ImageLib.Properties.Resources.SmallButton;
            SmallButton_pressed = ImageLib.Properties.Resources.SmallButton_pressed;
            SmallPageDownKey_pressed = ImageLib.Properties.Resources.SmallPageDownKey_pressed;
            SmallPageUpKey_pressed = ImageLib.Properties.Resources.SmallPageUpKey_pressed;
            SmallDownKey_pressed = ImageLib.Properties.Resources.SmallDownKey_pressed;
            SmallUpKey_pressed = ImageLib.Properties.Resources.SmallUpKey_pressed;
            Universal_Background = is1080p ? ImageLib.Properties.Resources.Universal_Background_1080 : ImageLib.Properties.Resources.Universal_Background;
            Vertical_Line_Sensor = ImageLib.Properties.Resources.Vertical_Line_Sensor;

            CameraDevice = ImageLib.Properties.Resources.CameraDevice;
            BatteryAlarm = ImageLib.Properties.Resources.batteryAlarm.ToBitmap();
            SystemOvertemp = ImageLib.Properties.Resources.systemOvertmp.ToBitmap();


            // themed bitmaps
            //
            LoadThemedBitmaps(is1080p);


            // This runs after LoadThemedBitmaps, so the stored handle comes from the resource
            // background rather than from the themed Universal_Background, and it replaces the
            // handle that method set.
            hUniversal_Background = is1080p 
                ? ImageLib.Properties.Resources.Universal_Background_1080.GetHbitmap()
                : ImageLib.Properties.Resources.Universal_Background.GetHbitmap();

            // Set last, so it is true only when every step above succeeded.
            _IsLoaded = true;
        }
    }
}
