/*
 * Holds the overview controls' bitmaps in public static fields and fills them in two passes.
 * LoadBitmaps first assigns every field from the project's compiled resources, then calls
 * LoadThemedBitmaps, which asks the theme manager singleton for images for the online, offline,
 * going-offline and sensor-button fields, passing each field's current resource bitmap in the
 * call. Only after both passes finish does it set the flag that IsLoaded reports. Until
 * LoadBitmaps runs, every field holds null, so anything reading them earlier gets no image.
 */
using System.Drawing;
using OverviewControlsLib.Properties;

namespace OverviewControlsLib
{
    /// <summary>
    /// Every member is static, so the class works as one shared image table for the process and
    /// instances carry no state of their own.
    /// </summary>
    public class OverviewBitmaps
    {
        /// <summary>
        /// Set true only by the last statement of LoadBitmaps; if any resource access or themed
        /// lookup throws before that, it stays false. Nothing resets it, so a later LoadBitmaps
        /// call reloads every field while the flag stays true.
        /// </summary>
        static private bool _IsLoaded = false;
        
        /// <summary>
        /// The fields are public and writable, so code outside this class can swap any image after
        /// loading, and a new LoadBitmaps call overwrites all of them again. The themed pass
        /// replaces only 16 of these fields; all others keep the resource image from the first
        /// pass.
        /// </summary>
        public static Bitmap ChartMenuBottomItem;
        public static Bitmap ChartMenuButton;
        public static Bitmap ChartMenuButton_pressed;
        public static Bitmap ChartMenuItem;
        public static Bitmap GoingOffline_LG;
        public static Bitmap GoingOffline_SM;
        public static Bitmap GoingOffline_XL;
        public static Bitmap ImageBackdrop_LG;
        public static Bitmap ImageBackdrop_MD;
        public static Bitmap ImageBackdrop_SM;
        public static Bitmap ImageCycleTab_LG;
        public static Bitmap ImageCycleTab_LG_lit;
        public static Bitmap ImageCycleTab_LG_pressed;
        public static Bitmap ImageCycleTab_MD;
        public static Bitmap ImageCycleTab_MD_lit;
        public static Bitmap ImageCycleTab_MD_pressed;
        public static Bitmap ImageTab_LG;
        public static Bitmap ImageTab_LG_lit;
        public static Bitmap ImageTab_LG_pressed;
        public static Bitmap ImageTab_LG2;
        public static Bitmap ImageTab_LG2_lit;
        public static Bitmap ImageTab_LG2_pressed;
        public static Bitmap ImageTab_MD;
        public static Bitmap ImageTab_MD_lit;
        public static Bitmap ImageTab_MD_pressed;
        public static Bitmap ImageTab_MD2;
        public static Bitmap ImageTab_MD2_lit;
        public static Bitmap ImageTab_MD2_pressed;
        public static Bitmap LaneButton_LG;
        public static Bitmap LaneButton_LG_pressed;
        public static Bitmap LaneButton_MD;
        public static Bitmap LaneButton_MD_pressed;
        public static Bitmap LaneButton_SM;
        public static Bitmap LaneButton_SM_pressed;
        public static Bitmap Login;
        public static Bitmap Login_pressed;
        public static Bitmap LoginBottomItem;
        public static Bitmap LoginMenuItem;
        public static Bitmap Offline_LG;
        public static Bitmap Offline_LG_pressed;
        public static Bitmap Offline_SM;
        public static Bitmap Offline_SM_pressed;
        public static Bitmap Offline_XL;
        public static Bitmap Offline_XL_pressed;            
        public static Bitmap Online_LG;
        public static Bitmap Online_LG_pressed;
        public static Bitmap Online_SM;
        public static Bitmap Online_SM_pressed;
        public static Bitmap Online_XL;
        public static Bitmap Online_XL_pressed;
        public static Bitmap PartProgram_LG;
        public static Bitmap PartProgram_LG_pressed;
        public static Bitmap PartProgramMenuItem_LG;
        public static Bitmap PartProgramBottomItem_LG;
        public static Bitmap PartProgram_XL;
        public static Bitmap PartProgram_XL_disabled;
        public static Bitmap PartProgram_LG_disabled;
        public static Bitmap PartProgram_XL_pressed;
        public static Bitmap PartProgramMenuItem_XL;
        public static Bitmap PartProgramBottomItem_XL;
        public static Bitmap SelectionButton;
        public static Bitmap SelectionButton_pressed;
        public static Bitmap SensorButton;
        public static Bitmap SliderBar;
        public static Bitmap SliderButton;
        public static Bitmap SliderFirstButton;
        public static Bitmap SliderFirstButton_pressed;
        public static Bitmap SliderFirstButton_gray;
        public static Bitmap SliderLastButton;
        public static Bitmap SliderLastButton_pressed;
        public static Bitmap SliderLastButton_gray;
        public static Bitmap SliderLeftButton;
        public static Bitmap SliderLeftButton_pressed;
        public static Bitmap SliderLeftButton_gray;
        public static Bitmap SliderRightButton;
        public static Bitmap SliderRightButton_pressed;
        public static Bitmap SliderRightButton_gray;
        public static Bitmap SmallDownKey;
        public static Bitmap SmallDownKey_pressed;
        public static Bitmap SmallFirstKey;
        public static Bitmap SmallFirstKey_pressed;
        public static Bitmap SmallLastKey;
        public static Bitmap SmallLastKey_pressed;
        public static Bitmap SmallPageDownKey;
        public static Bitmap SmallPageDownKey_pressed;
        public static Bitmap SmallPageUpKey;
        public static Bitmap SmallPageUpKey_pressed;
        public static Bitmap SmallUpKey;
        public static Bitmap SmallUpKey_pressed;


        /// <summary>
        /// Reports only whether LoadBitmaps has run to the end at least once; it checks no field,
        /// so a field set to null afterwards still leaves this true.
        /// </summary>
        static public bool IsLoaded()
        {
            return _IsLoaded;
        }

        /// <summary>
        /// Private and called only from LoadBitmaps, after the default pass, because each GetImage
        /// call receives the field's current value as its second argument; run before that pass,
        /// every call would receive null.
        /// </summary>
        private static void LoadThemedBitmaps()
        {
            // The theme manager is fetched once through its static Instance accessor and reused
            // for all 16 lookups below.
            IntellispecResources.Themes.ThemesManagerV2 theme_mgr = IntellispecResources.Themes.ThemesManagerV2.Instance();

            // Each result is cast to Bitmap; if the theme manager returns an Image of another
            // type, the cast throws InvalidCastException, which leaves LoadBitmaps early with
            // _IsLoaded still false.
            Offline_LG = (Bitmap)theme_mgr.GetImage(IntellispecResources.PoolIcon.OfflineLG, Offline_LG);
            Offline_LG_pressed = (Bitmap)theme_mgr.GetImage(IntellispecResources.PoolIcon.OfflinePressedLG, Offline_LG_pressed);
            Offline_SM = (Bitmap)theme_mgr.GetImage(IntellispecResources.PoolIcon.OfflineSM, Offline_SM);
            Offline_SM_pressed = (Bitmap)theme_mgr.GetImage(IntellispecResources.PoolIcon.OfflinePressedSM, Offline_SM_pressed);
            Offline_XL = (Bitmap)theme_mgr.GetImage(IntellispecResources.PoolIcon.OfflineXL, Offline_XL);
            Offline_XL_pressed = (Bitmap)theme_mgr.GetImage(IntellispecResources.PoolIcon.OfflinePressedXL, Offline_XL_pressed);

            // The online group mirrors the offline group: three sizes, each with a pressed
            // variant, each looked up by its own PoolIcon member.
            Online_LG = (Bitmap)theme_mgr.GetImage(IntellispecResources.PoolIcon.OnlineLG, Online_LG);
            Online_LG_pressed = (Bitmap)theme_mgr.GetImage(IntellispecResources.PoolIcon.OnlinePressedLG, Online_LG_pressed);
            Online_SM = (Bitmap)theme_mgr.GetImage(IntellispecResources.PoolIcon.OnlineSM, Online_SM);
            Online_SM_pressed = (Bitmap)theme_mgr.GetImage(IntellispecResources.PoolIcon.OnlinePressedSM, Online_SM_pressed);
            Online_XL = (Bitmap)theme_mgr.GetImage(IntellispecResources.PoolIcon.OnlineXL, Online_XL);
            Online_XL_pressed = (Bitmap)theme_mgr.GetImage(IntellispecResources.PoolIcon.OnlinePressedXL, Online_XL_pressed);
        
            // The going-offline images have no pressed variants, so this group makes only three
            // lookups.
            GoingOffline_LG = (Bitmap)theme_mgr.GetImage(IntellispecResources.PoolIcon.GoingOfflineLG, GoingOffline_LG);
            GoingOffline_SM = (Bitmap)theme_mgr.GetImage(IntellispecResources.PoolIcon.GoingOfflineSM, GoingOffline_SM);
            GoingOffline_XL = (Bitmap)theme_mgr.GetImage(IntellispecResources.PoolIcon.GoingOfflineXL, GoingOffline_XL);

            // Unlike every lookup above, this one uses a string key rather than a PoolIcon member.
            SensorButton = (Bitmap)theme_mgr.GetImage("SensorButton", SensorButton);
        }


        /// <summary>
        /// After the default pass, every field has been assigned, so a field is null only if a
        /// resource property or a themed lookup yields null. The themed pass must come second,
        /// since it reads the values this pass stores.
        /// </summary>
        static public void LoadBitmaps()
        {
            // Load the default bitmaps
            ChartMenuBottomItem = Resources.ChartMenuBottomItem;
            ChartMenuButton = Resources.ChartMenuButton;
            ChartMenuButton_pressed = Resources.ChartMenuButton_pressed;
            ChartMenuItem = Resources.ChartMenuItem;
            // The going-offline fields are assigned here and again in LoadThemedBitmaps; these
            // first values are the ones the themed pass hands to the theme manager.
            GoingOffline_LG = Resources.GoingOffline_LG;
            GoingOffline_SM = Resources.GoingOffline_SM;
            GoingOffline_XL = Resources.GoingOffline_XL;
            ImageBackdrop_LG = Resources.ImageBackdrop_LG;
            ImageBackdrop_MD = Resources.ImageBackdrop_MD;
            ImageBackdrop_SM = Resources.ImageBackdrop_SM;
            ImageCycleTab_LG = Resources.ImageCycleTab_LG;
            ImageCycleTab_LG_lit = Resources.ImageCycleTab_LG_lit;
            ImageCycleTab_LG_pressed = Resources.ImageCycleTab_LG_pressed;
            ImageCycleTab_MD = Resources.ImageCycleTab_MD;
            ImageCycleTab_MD_lit = Resources.ImageCycleTab_MD_lit;
            ImageCycleTab_MD_pressed = Resources.ImageCycleTab_MD_pressed;
            ImageTab_LG = Resources.ImageTab_LG;
            ImageTab_LG_lit = Resources.ImageTab_LG_lit;
            ImageTab_LG_pressed = Resources.ImageTab_LG_pressed;
            ImageTab_LG2 = Resources.ImageTab_LG2;
            ImageTab_LG2_lit = Resources.ImageTab_LG2_lit;
            ImageTab_LG2_pressed = Resources.ImageTab_LG2_pressed;
            ImageTab_MD = Resources.ImageTab_MD;
            ImageTab_MD_lit = Resources.ImageTab_MD_lit;
            ImageTab_MD_pressed = Resources.ImageTab_MD_pressed;
            ImageTab_MD2 = Resources.ImageTab_MD2;
            ImageTab_MD2_lit = Resources.ImageTab_MD2_lit;
            ImageTab_MD2_pressed = Resources.ImageTab_MD2_pressed;
            // Field and resource names differ for the lane buttons: the LG, MD and SM fields take
            // the Large, Medium and Small resources, and the pressed resources use a lower-case
            // laneButton prefix with pressed before the size.
            LaneButton_LG = Resources.LaneButton_Large;
            LaneButton_LG_pressed = Resources.laneButton_pressed_Large;
            LaneButton_MD = Resources.LaneButton_Medium;
            LaneButton_MD_pressed = Resources.laneButton_pressed_Medium;
            LaneButton_SM = Resources.LaneButton_Small;
            LaneButton_SM_pressed = Resources.laneButton_pressed_Small;
            Login = Resources.Login;
            Login_pressed = Resources.Login_pressed;
            LoginBottomItem = Resources.LoginBottomItem;
            LoginMenuItem = Resources.LoginMenuItem;
            // The six offline and six online images assigned from here are reassigned by
            // LoadThemedBitmaps right after this pass, which receives these values in its lookups.
            Offline_LG = Resources.Offline_LG;
            Offline_LG_pressed = Resources.Offline_LG_pressed;
            Offline_SM = Resources.Offline_SM;
            Offline_SM_pressed = Resources.Offline_SM_pressed;
            Offline_XL = Resources.Offline_XL;
            Offline_XL_pressed = Resources.Offline_XL_pressed;
            Online_LG = Resources.Online_LG;
            Online_LG_pressed = Resources.Online_LG_pressed;
            Online_SM = Resources.Online_SM;
            Online_SM_pressed = Resources.Online_SM_pressed;
            Online_XL = Resources.Online_XL;
            Online_XL_pressed = Resources.Online_XL_pressed;
            PartProgram_LG = Resources.PartProgram_LG;
            PartProgram_LG_pressed = Resources.PartProgram_LG_pressed;
            PartProgramMenuItem_LG = Resources.PartProgramMenuItem_LG;
            PartProgramBottomItem_LG = Resources.PartProgramBottomItem_LG;
            PartProgram_XL = Resources.PartProgram_XL;
            PartProgram_XL_disabled = Resources.PartProgram_XL_disabled;
            PartProgram_LG_disabled = Resources.PartProgram_LG_disabled;
            PartProgram_XL_pressed = Resources.PartProgram_XL_pressed;
            PartProgramMenuItem_XL = Resources.PartProgramMenuItem_XL;
            PartProgramBottomItem_XL = Resources.PartProgramBottomItem_XL;
            SelectionButton = Resources.SelectionButton;
            SelectionButton_pressed = Resources.SelectionButton_pressed;
            SensorButton = Resources.SensorButton;
            SliderBar = Resources.SliderBar;
            SliderButton = Resources.SliderButton;
            SliderFirstButton = Resources.SliderFirstButton;
            SliderFirstButton_pressed = Resources.SliderFirstButton_pressed;
            SliderFirstButton_gray = Resources.SliderFirstButton_gray;
            SliderLastButton = Resources.SliderLastButton;
            SliderLastButton_pressed = Resources.SliderLastButton_pressed;
            SliderLastButton_gray = Resources.SliderLastButton_gray;
            SliderLeftButton = Resources.SliderLeftButton;
            SliderLeftButton_pressed = Resources.SliderLeftButton_pressed;
            SliderLeftButton_gray = Resources.SliderLeftButton_gray;
            SliderRightButton = Resources.SliderRightButton;
            SliderRightButton_pressed = Resources.SliderRightButton_pressed;
            SliderRightButton_gray = Resources.SliderRightButton_gray;
            SmallDownKey = Resources.SmallDownKey;
            SmallDownKey_pressed = Resources.SmallDownKey_pressed;
            SmallFirstKey = Resources.SmallFirstKey;
            SmallFirstKey_pressed = Resources.SmallFirstKey_pressed;
            SmallLastKey = Resources.SmallLastKey;
            SmallLastKey_pressed = Resources.SmallLastKey_pressed;
            SmallPageDownKey = Resources.SmallPageDownKey;
            SmallPageDownKey_pressed = Resources.SmallPageDownKey_pressed;
            SmallPageUpKey = Resources.SmallPageUpKey;
            SmallPageUpKey_pressed = Resources.SmallPageUpKey_pressed;
            SmallUpKey = Resources.SmallUpKey;
            SmallUpKey_pressed = Resources.SmallUpKey_pressed;

            // Load the themed Bitmaps
            LoadThemedBitmaps();

            // Set last so that IsLoaded turns true only after both the default and the themed
            // passes have finished without throwing.
            _IsLoaded = true;
            
        }

    }
}
