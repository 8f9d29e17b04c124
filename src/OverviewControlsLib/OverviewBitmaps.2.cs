/*
 * Holds shared button, tab, slider and key bitmaps in public static fields that LoadBitmaps fills
 * from the assembly's resources, with IsLoaded reporting whether that has finished. Every field is
 * null until LoadBitmaps runs, so code that draws with them needs that call first.
 */
using System.Drawing;

namespace OverviewControlsLib {
    public class OverviewBitmaps {
        /// <summary>
        /// Theme names accepted by LoadBitmaps.
        /// </summary>
        public enum Themes {
            SelmerixGreen,
            VelrezaBlue,
        }
        #region Bitmap definitions ////////////////////////////////////////////////////

        /// <summary>
        /// Fields come in families that share a stem, with plain, _pressed, _lit, _gray or
        /// _disabled variants and size suffixes; they are writable, so any code can replace an
        /// entry after loading.
        /// </summary>
        public static  Bitmap ChartMenuBottomItem;
        public static  Bitmap ChartMenuButton;
        public static  Bitmap ChartMenuButton_pressed;
        public static  Bitmap ChartMenuItem;
        public static  Bitmap ImageBackdrop_LG;
        public static  Bitmap ImageBackdrop_MD;
        public static  Bitmap ImageBackdrop_SM;
        public static  Bitmap ImageCycleTab_LG;
        public static  Bitmap ImageCycleTab_LG_lit;
        public static  Bitmap ImageCycleTab_LG_pressed;
        public static  Bitmap ImageCycleTab_MD;
        public static  Bitmap ImageCycleTab_MD_lit;
        public static  Bitmap ImageCycleTab_MD_pressed;
        public static  Bitmap ImageTab_LG;
        public static  Bitmap ImageTab_LG_lit;
        public static  Bitmap ImageTab_LG_pressed;
        public static  Bitmap ImageTab_LG2;
        public static  Bitmap ImageTab_LG2_lit;
        public static  Bitmap ImageTab_LG2_pressed;
        public static  Bitmap ImageTab_MD;
        public static  Bitmap ImageTab_MD_lit;
        public static  Bitmap ImageTab_MD_pressed;
        public static  Bitmap ImageTab_MD2;
        public static  Bitmap ImageTab_MD2_lit;
        public static  Bitmap ImageTab_MD2_pressed;
        public static  Bitmap LaneButton_LG;
        public static  Bitmap LaneButton_LG_pressed;
        public static  Bitmap LaneButton_MD;
        public static  Bitmap LaneButton_MD_pressed;
        public static  Bitmap LaneButton_SM;
        public static  Bitmap LaneButton_SM_pressed;
        public static  Bitmap Login;
        public static  Bitmap Login_pressed;
        public static  Bitmap LoginBottomItem;
        public static  Bitmap LoginMenuItem;
        public static  Bitmap Offline_LG;
        public static  Bitmap Offline_LG_pressed;
        public static  Bitmap Offline_SM;
        public static  Bitmap Offline_SM_pressed;
        public static  Bitmap Offline_XL;
        public static  Bitmap Offline_XL_pressed;
        public static  Bitmap Online_LG;
        public static  Bitmap Online_LG_pressed;
        public static  Bitmap Online_SM;
        public static  Bitmap Online_SM_pressed;
        public static  Bitmap Online_XL;
        public static  Bitmap Online_XL_pressed;
        public static  Bitmap PartProgram_LG;
        public static  Bitmap PartProgram_LG_pressed;
        public static  Bitmap PartProgramMenuItem_LG;
        public static  Bitmap PartProgramBottomItem_LG;
        public static  Bitmap PartProgram_XL;
        public static  Bitmap PartProgram_XL_disabled;
        public static  Bitmap PartProgram_LG_disabled;
        public static  Bitmap PartProgram_XL_pressed;
        public static  Bitmap PartProgramMenuItem_XL;
        public static  Bitmap PartProgramBottomItem_XL;
        public static  Bitmap SelectionButton;
        public static  Bitmap SelectionButton_pressed;
        public static  Bitmap SensorButton;
        public static  Bitmap SliderBar;
        public static  Bitmap SliderButton;
        public static  Bitmap SliderFirstButton;
        public static  Bitmap SliderFirstButton_pressed;
        public static  Bitmap SliderFirstButton_gray;
        public static  Bitmap SliderLastButton;
        public static  Bitmap SliderLastButton_pressed;
        public static  Bitmap SliderLastButton_gray;
        public static  Bitmap SliderLeftButton;
        public static  Bitmap SliderLeftButton_pressed;
        public static  Bitmap SliderLeftButton_gray;
        public static  Bitmap SliderRightButton;
        public static  Bitmap SliderRightButton_pressed;
        public static  Bitmap SliderRightButton_gray;
        public static  Bitmap SmallDownKey;
        public static  Bitmap SmallDownKey_pressed;
        public static  Bitmap SmallFirstKey;
        public static  Bitmap SmallFirstKey_pressed;
        public static  Bitmap SmallLastKey;
        public static  Bitmap SmallLastKey_pressed;
        public static  Bitmap SmallPageDownKey;
        public static  Bitmap SmallPageDownKey_pressed;
        public static  Bitmap SmallPageUpKey;
        public static  Bitmap SmallPageUpKey_pressed;
        public static  Bitmap SmallUpKey;
        public static  Bitmap SmallUpKey_pressed;
        #endregion
        #region private fields
        /// <summary>
        /// Set only at the end of LoadBitmaps and never cleared.
        /// </summary>
        private static bool _IsLoaded = false;
        #endregion
        #region public methods

        /// <summary>
        /// True once a LoadBitmaps call has run through to its end.
        /// </summary>
        public static bool IsLoaded() {
            return OverviewBitmaps._IsLoaded;
        }

        /// <summary>
        /// Loads the bitmaps.
        /// </summary>
        public static void LoadBitmaps(OverviewBitmaps.Themes Theme) {
            // Assigns each field from Properties.Resources in turn; if a resource read throws, the
            // fields assigned so far keep their new values and IsLoaded stays false. A second call
            // reassigns every field.
            OverviewBitmaps.ChartMenuBottomItem = Properties.Resources.ChartMenuBottomItem;
            OverviewBitmaps.ChartMenuButton = Properties.Resources.ChartMenuButton;
            OverviewBitmaps.ChartMenuButton_pressed = Properties.Resources.ChartMenuButton_pressed;
            OverviewBitmaps.ChartMenuItem = Properties.Resources.ChartMenuItem;
            OverviewBitmaps.ImageBackdrop_LG = Properties.Resources.ImageBackdrop_LG;
            OverviewBitmaps.ImageBackdrop_MD = Properties.Resources.ImageBackdrop_MD;
            OverviewBitmaps.ImageBackdrop_SM = Properties.Resources.ImageBackdrop_SM;
            OverviewBitmaps.ImageCycleTab_LG = Properties.Resources.ImageCycleTab_LG;
            OverviewBitmaps.ImageCycleTab_LG_lit = Properties.Resources.ImageCycleTab_LG_lit;
            OverviewBitmaps.ImageCycleTab_LG_pressed = Properties.Resources.ImageCycleTab_LG_pressed;
            OverviewBitmaps.ImageCycleTab_MD = Properties.Resources.ImageCycleTab_MD;
            OverviewBitmaps.ImageCycleTab_MD_lit = Properties.Resources.ImageCycleTab_MD_lit;
            OverviewBitmaps.ImageCycleTab_MD_pressed = Properties.Resources.ImageCycleTab_MD_pressed;
            OverviewBitmaps.ImageTab_LG = Properties.Resources.ImageTab_LG;
            OverviewBitmaps.ImageTab_LG_lit = Properties.Resources.ImageTab_LG_lit;
            OverviewBitmaps.ImageTab_LG_pressed = Properties.Resources.ImageTab_LG_pressed;
            OverviewBitmaps.ImageTab_LG2 = Properties.Resources.ImageTab_LG2;
            OverviewBitmaps.ImageTab_LG2_lit = Properties.Resources.ImageTab_LG2_lit;
            OverviewBitmaps.ImageTab_LG2_pressed = Properties.Resources.ImageTab_LG2_pressed;
            OverviewBitmaps.ImageTab_MD = Properties.Resources.ImageTab_MD;
            OverviewBitmaps.ImageTab_MD_lit = Properties.Resources.ImageTab_MD_lit;
            OverviewBitmaps.ImageTab_MD_pressed = Properties.Resources.ImageTab_MD_pressed;
            OverviewBitmaps.ImageTab_MD2 = Properties.Resources.ImageTab_MD2;
            OverviewBitmaps.ImageTab_MD2_lit = Properties.Resources.ImageTab_MD2_lit;
            OverviewBitmaps.ImageTab_MD2_pressed = Properties.Resources.ImageTab_MD2_pressed;
            // The lane button fields take resources named with Large, Medium and Small, and a
            // lowercase laneButton prefix for the pressed images, so field and resource names
            // differ here.
            OverviewBitmaps.LaneButton_LG = Properties.Resources.LaneButton_Large;
            OverviewBitmaps.LaneButton_LG_pressed = Properties.Resources.laneButton_pressed_Large;
            OverviewBitmaps.LaneButton_MD = Properties.Resources.LaneButton_Medium;
            OverviewBitmaps.LaneButton_MD_pressed = Properties.Resources.laneButton_pressed_Medium;
            OverviewBitmaps.LaneButton_SM = Properties.Resources.LaneButton_Small;
            OverviewBitmaps.LaneButton_SM_pressed = Properties.Resources.laneButton_pressed_Small;
            OverviewBitmaps.Login = Properties.Resources.Login;
            OverviewBitmaps.Login_pressed = Properties.Resources.Login_pressed;
            OverviewBitmaps.LoginBottomItem = Properties.Resources.LoginBottomItem;
            OverviewBitmaps.LoginMenuItem = Properties.Resources.LoginMenuItem;
            OverviewBitmaps.Offline_LG = Properties.Resources.Offline_LG;
            OverviewBitmaps.Offline_LG_pressed = Properties.Resources.Offline_LG_pressed;
            OverviewBitmaps.Offline_SM = Properties.Resources.Offline_SM;
            OverviewBitmaps.Offline_SM_pressed = Properties.Resources.Offline_SM_pressed;
            OverviewBitmaps.Offline_XL = Properties.Resources.Offline_XL;
            OverviewBitmaps.Offline_XL_pressed = Properties.Resources.Offline_XL_pressed;
            OverviewBitmaps.Online_LG = Properties.Resources.Online_LG;
            OverviewBitmaps.Online_LG_pressed = Properties.Resources.Online_LG_pressed;
            OverviewBitmaps.Online_SM = Properties.Resources.Online_SM;
            OverviewBitmaps.Online_SM_pressed = Properties.Resources.Online_SM_pressed;
            OverviewBitmaps.Online_XL = Properties.Resources.Online_XL;
            OverviewBitmaps.Online_XL_pressed = Properties.Resources.Online_XL_pressed;
            OverviewBitmaps.PartProgram_LG = Properties.Resources.PartProgram_LG;
            OverviewBitmaps.PartProgram_LG_pressed = Properties.Resources.PartProgram_LG_pressed;
            OverviewBitmaps.PartProgramMenuItem_LG = Properties.Resources.PartProgramMenuItem_LG;
            OverviewBitmaps.PartProgramBottomItem_LG = Properties.Resources.PartProgramBottomItem_LG;
            OverviewBitmaps.PartProgram_XL = Properties.Resources.PartProgram_XL;
            OverviewBitmaps.PartProgram_XL_disabled = Properties.Resources.PartProgram_XL_disabled;
            OverviewBitmaps.PartProgram_LG_disabled = Properties.Resources.PartProgram_LG_disabled;
            OverviewBitmaps.PartProgram_XL_pressed = Properties.Resources.PartProgram_XL_pressed;
            OverviewBitmaps.PartProgramMenuItem_XL = Properties.Resources.PartProgramMenuItem_XL;
            OverviewBitmaps.PartProgramBottomItem_XL = Properties.Resources.PartProgramBottomItem_XL;
            OverviewBitmaps.SelectionButton = Properties.Resources.SelectionButton;
            OverviewBitmaps.SelectionButton_pressed = Properties.Resources.SelectionButton_pressed;
            OverviewBitmaps.SensorButton = Properties.Resources.SensorButton;
            OverviewBitmaps.SliderBar = Properties.Resources.SliderBar;
            OverviewBitmaps.SliderButton = Properties.Resources.SliderButton;
            OverviewBitmaps.SliderFirstButton = Properties.Resources.SliderFirstButton;
            OverviewBitmaps.SliderFirstButton_pressed = Properties.Resources.SliderFirstButton_pressed;
            OverviewBitmaps.SliderFirstButton_gray = Properties.Resources.SliderFirstButton_gray;
            OverviewBitmaps.SliderLastButton = Properties.Resources.SliderLastButton;
            OverviewBitmaps.SliderLastButton_pressed = Properties.Resources.SliderLastButton_pressed;
            OverviewBitmaps.SliderLastButton_gray = Properties.Resources.SliderLastButton_gray;
            OverviewBitmaps.SliderLeftButton = Properties.Resources.SliderLeftButton;
            OverviewBitmaps.SliderLeftButton_pressed = Properties.Resources.SliderLeftButton_pressed;
            OverviewBitmaps.SliderLeftButton_gray = Properties.Resources.SliderLeftButton_gray;
            OverviewBitmaps.SliderRightButton = Properties.Resources.SliderRightButton;
            OverviewBitmaps.SliderRightButton_pressed = Properties.Resources.SliderRightButton_pressed;
            OverviewBitmaps.SliderRightButton_gray = Properties.Resources.SliderRightButton_gray;
            OverviewBitmaps.SmallDownKey = Properties.Resources.SmallDownKey;
            OverviewBitmaps.SmallDownKey_pressed = Properties.Resources.SmallDownKey_pressed;
            OverviewBitmaps.SmallFirstKey = Properties.Resources.SmallFirstKey;
            OverviewBitmaps.SmallFirstKey_pressed = Properties.Resources.SmallFirstKey_pressed;
            OverviewBitmaps.SmallLastKey = Properties.Resources.SmallLastKey;
            OverviewBitmaps.SmallLastKey_pressed = Properties.Resources.SmallLastKey_pressed;
            OverviewBitmaps.SmallPageDownKey = Properties.Resources.SmallPageDownKey;
            OverviewBitmaps.SmallPageDownKey_pressed = Properties.Resources.SmallPageDownKey_pressed;
            OverviewBitmaps.SmallPageUpKey = Properties.Resources.SmallPageUpKey;
            OverviewBitmaps.SmallPageUpKey_pressed = Properties.Resources.SmallPageUpKey_pressed;
            OverviewBitmaps.SmallUpKey = Properties.Resources.SmallUpKey;
            OverviewBitmaps.SmallUpKey_pressed = Properties.Resources.SmallUpKey_pressed;
            // Set last, so IsLoaded is true only after every assignment above succeeded.
            _IsLoaded = true;
        }
        #endregion




    }
}
