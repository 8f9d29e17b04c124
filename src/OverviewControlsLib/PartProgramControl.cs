/*
 * A drop-down menu button, built on TransMenu, that lists part programs and exposes the selected
 * one as a PartProgramDescriptor with its name and ID. The ButtonSize setter restyles size,
 * pressed and unpressed images and font in one step. A mouse-down reaches the menu only while
 * IsEnabled is true; otherwise it raises PermissionNeeded. A right click also raises
 * LaunchPartManagement before normal click handling.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using IntellispecResources;
using WelsaRia;
using Misc.Intellispec;
using Misc.GUI;
using PermissionsLib;
using GUIElementsLib;
using Misc.Collections;

namespace OverviewControlsLib
{
    public class PartProgramControl:TransMenu
    {
        #region Attributes
        /// <summary>
        /// Set true in the constructor; while false, OnMouseDown skips the base handling.
        /// </summary>
        private bool _IsEnabled;
        #endregion
        #region Properties
        //ReadOnly flag ( Can be read only when IsEnabled = false)
        public bool IsEnabled
        {
            set
            {
                _IsEnabled=value;
            }
            get
            {
                return _IsEnabled;
            }
        }
        /// <summary>
        /// The same collection the base menu uses, so changes here change the menu's entries.
        /// </summary>
        public SelectableList<Object> PartProgramList
        {
            get
            {
                return this.Items;
            }
        }
        

        /// <summary>
        /// Selection goes through the list's index. The getter casts the selected item, which
        /// throws if it is a non-null item of another type.
        /// </summary>
        public PartProgramDescriptor PartProgram
        {
            set
            {
                Items._SelectedIndex =Items.IndexOf(value);
            }
            get
            {
                return (PartProgramDescriptor)Items._SelectedItem;
            }
        }
        
        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        public string PartProgramName
        {
            get
            {
                if (PartProgram==null)
                {
                    return null;
                }
                else
                {
                    return this.PartProgram._Name;
                }
            }
        }
        /// <summary>
        /// PartProgramID.Undefined stands for no selection.
        /// </summary>
        public PartProgramID PartProgramID
        {
            get
            {
                if (PartProgram==null)
                {
                    return PartProgramID.Undefined;
                }
                else
                {
                    return PartProgram._ID;
                }
            }
        }
        #endregion

        #region Events
        //Event for "PermissionsDenied" notification
        public event EventHandler PermissionNeeded;

        //Event for requesting part management launch 
        public event EventHandler LaunchPartManagement;
        #endregion
        #region properties

        /// <summary>
        /// Only the setter's three cases change size, images and font; any other value is just
        /// stored.
        /// </summary>
        ButtonSizes _ButtonSize;
        public ButtonSizes ButtonSize
        {
            set
            {
                _ButtonSize = value;
                switch (value)
                {
                    case ButtonSizes.Large :
                        this.Size = new Size(243, 27);
                        m_UnpressedImage = ThemesHelper.GetSixiImage("PartProgram_LG", OverviewBitmaps.PartProgram_LG);
                        m_PressedImage = ThemesHelper.GetSixiImage("PartProgram_LG_pressed", OverviewBitmaps.PartProgram_LG_pressed);
                        this.Font = ProjectFonts.SelmerixDefaultFont12;
                        break;
                    case ButtonSizes.ExtraLarge :
                        this.Size = new Size(324, 32);
                        m_UnpressedImage = ThemesHelper.GetSixiImage("PartProgram_XL", OverviewBitmaps.PartProgram_XL);
                        m_PressedImage = ThemesHelper.GetSixiImage("PartProgram_XL_pressed", OverviewBitmaps.PartProgram_XL_pressed);
                        this.Font = ProjectFonts.SelmerixDefaultFont16;
                        break;
                    case ButtonSizes.PelbezoExtraLarge :
                        this.Size = new Size(324, 56);
                        m_UnpressedImage = ThemesHelper.GetSixiImage("PartProgram_XL", OverviewBitmaps.PartProgram_XL);
                        m_PressedImage = ThemesHelper.GetSixiImage("PartProgram_XL_pressed", OverviewBitmaps.PartProgram_XL_pressed);
                        this.Font = ProjectFonts.SelmerixDefaultFont22;
                        break;
                }

            }
            get
            {
                return _ButtonSize;
            }
        }


        /// <summary>
        /// Small and Medium share values with PelbezoExtraLarge and ExtraLarge, so they hit the
        /// same switch cases.
        /// </summary>
        public enum ButtonSizes
        {
            Large,
            ExtraLarge,PelbezoExtraLarge,
            // The names System_Overview (051) gives them: the 6i theme's size, the size for up to three lanes.
            Small = PelbezoExtraLarge, Medium = ExtraLarge
        }
        #endregion
        #region Methods
        /// <summary>
        /// Assigning through the property loads the large images and font before the first paint.
        /// </summary>
        public PartProgramControl()
        {
            this.ButtonSize = ButtonSizes.Large;
            _IsEnabled =true;
        }
        /// <summary>
        /// A right click raises LaunchPartManagement first; the base call after it runs for every
        /// button.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if(e.Button == MouseButtons.Right)
            {
                if (LaunchPartManagement != null)
                {
                    LaunchPartManagement(this, new EventArgs());
                }
            }
            //Note : Carreful! if you disable the call below, the the menu won't popup.
            base.OnMouseClick(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Exceptions go to the shared handler and are rethrown only when it returns true;
            // otherwise the mouse-down is dropped without notice.
            try
            {
                if (_IsEnabled)
                {
                    base.OnMouseDown(e);
                }
                else
                {
                    // While disabled, the base handler is skipped and subscribers are told a
                    // permission is needed instead.
                    if (PermissionNeeded != null)
                    {
                        PermissionNeeded(this, new EventArgs());
                    }
                }
            }
            catch(Exception ex)
            {
                if(Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }
        }
        #endregion

    }
}
