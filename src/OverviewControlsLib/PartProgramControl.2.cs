/*
 * A TransMenu button whose items are part program descriptors, with the selected one exposed as
 * the program, its name and its ID. ButtonSize chooses one of two pixel sizes with matching images
 * and font. While IsEnabled is false, a mouse press raises PermissionNeeded instead of opening the
 * list. A right click raises LaunchPartManagement whether or not the control is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ImageLib;
using Misc.Exceptions;
using Misc.Intellispec;

namespace OverviewControlsLib
{
    public class PartProgramControl : TransMenu
    {
        #region ButtonSizes Enumeration
        #region Button Size Enumeration
        public enum ButtonSizes { Large, ExtraLarge};
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Items must hold PartProgramDescriptor objects, otherwise the cast in the getter fails.
        /// The setter selects whatever position IndexOf reports for the value.
        /// </summary>
        public PartProgramDescriptor PartProgram { get { return (PartProgramDescriptor)Items._SelectedItem; } set { Items._SelectedIndex = Items.IndexOf(value); } }
        /// <summary>
        /// Returns null when no program is selected.
        /// </summary>
        public string PartProgramName { get { return PartProgram != null ? PartProgram._Name : null; } }
        /// <summary>
        /// Returns PartProgramID.Undefined when no program is selected.
        /// </summary>
        public PartProgramID PartProgramID { get { return PartProgram != null ? PartProgram._ID : PartProgramID.Undefined; } }
        #endregion

        #region Member Variables
        private bool _IsEnabled;
        #endregion

        #region Events
        public event EventHandler PermissionNeeded;
        public event EventHandler LaunchPartManagement;
        #endregion

        #region Public Interface
        public bool IsEnabled
        {
            get
            {
                return _IsEnabled;
            }
            set
            {
                _IsEnabled = value;
            }
        }
        
        /// <summary>
        /// Large gives a 243x27 button with the size 12 font, and ExtraLarge gives 324x32 with the
        /// size 16 font. Any other value falls through to the Large settings.
        /// </summary>
        public ButtonSizes ButtonSize
        {
            get
            {
                return _ButtonSize;
            }
            set
            {
                _ButtonSize = value;
                switch (value)
                {
                    case ButtonSizes.Large:
                    default:
                        {
                            Size = new Size(243, 27);
                            m_UnpressedImage = OverviewBitmaps.PartProgram_LG;
                            m_PressedImage = OverviewBitmaps.PartProgram_LG_pressed;
                            Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont12;
                        }
                        break;

                    case ButtonSizes.ExtraLarge:
                        {
                            Size = new Size(324, 32);
                            m_UnpressedImage = OverviewBitmaps.PartProgram_XL;
                            m_PressedImage = OverviewBitmaps.PartProgram_XL_pressed;
                            Font = GUIElementsLib.ProjectFonts.SelmerixDefaultFont16;
                        }
                        break;
                }
            }
        }
        #endregion

        #region Private CLR Type

        #region Private Member Variables
        private ButtonSizes _ButtonSize;
        #endregion

        #region Constructor
        public PartProgramControl()
        {
            // Sets the size through the property so the images the base class paints with are
            // assigned before the first paint.
            ButtonSize = ButtonSizes.Large;
            _IsEnabled = true;
        }
        #endregion 

        #region Overriden Functions
        /// <summary>
        /// Right clicks raise LaunchPartManagement. The base handler still runs for every button,
        /// but the base class opens the drop-down only on a left press.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (LaunchPartManagement != null)
                {
                    LaunchPartManagement(this, new EventArgs());
                }
            }

            base.OnMouseClick(e);
        }


        /// <summary>
        /// While disabled, any press raises PermissionNeeded and skips the base handler, so the
        /// list stays closed.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                if (_IsEnabled)
                {
                    base.OnMouseDown(e);
                }
                else
                {
                    if (PermissionNeeded != null)
                    {
                        PermissionNeeded(this, new EventArgs());
                    }
                }
            }
            catch (Exception eee)
            {
                if (DefaultExceptionHandler.Handle(eee)) throw;
            }
        }
        #endregion

        #endregion
    }
}
