/*
 * Presents the base scrollbar horizontally, treating its top and bottom button slots as the left
 * and right arrow buttons. Each button has three icon-pool images, for normal, pressed and
 * disabled, and GetButtonImage picks one by enabled state, side and press state, passing it to
 * ThemesHelper.GetSixiImage along with a fixed image name. The show flags report a real change
 * through OnShowButtonChanged, which repaints the whole bar, and each image setter repaints at
 * once through Refresh. The base class reads the button visibility through ShowTopButton and
 * ShowBottomButton and the orientation through _Mode.
 */
using IntellispecResources;

namespace PopupDialogLib
{
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;

    using Misc.Exceptions;
    using Misc.Enumerations;
    using ImageLib;
    using GUIElementsLib;

    using Misc.GUI;

    /// <summary>
    /// Horizontal variant of the base scrollbar. The base's top and bottom button slots stand for
    /// left and right.
    /// </summary>
    public class PTransHScrollbar : PTransScrollbarBase
    {
        #region -- Constructors --
        /// <summary>
        /// The designer setup in InitializeComponent runs before any property is set by the caller.
        /// </summary>
        public PTransHScrollbar()
        {
            this.InitializeComponent();
        }
        #endregion

        #region IDesignerStuff
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only the designer components container is released here; the base disposes the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets no automatic scaling and one pixel of bottom padding, inside a suspended layout so
        /// these changes cause no extra layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PTransHScrollbar
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "PTransHScrollbar";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.ResumeLayout(false);
        }
        #endregion

        #region -- Mode--
        /// <summary>
        /// The orientation is fixed; it cannot be set.
        /// </summary>
        protected override Mode _Mode
        {
            get { return Mode.Horizontal; }
        }

        /// <summary>
        /// Top maps to Left and Bottom maps to Right. Every other branch works on the mapped side.
        /// </summary>
        protected override Image GetButtonImage(TopOrBottom where_, bool isPressed)
        {
            LeftOrRightT where;
            // Any value other than Top is treated as the right side.
            if (where_ == TopOrBottom.Top) where = LeftOrRightT.Left;
            else where = LeftOrRightT.Right;

            //------ Button Disabled -------
            if (!this.Enabled)
            {
                Image img;
                if (where == LeftOrRightT.Left)
                {
                    // Each image is requested by name, with the configured pool icon passed
                    // alongside.
                    img = ThemesHelper.GetSixiImage("GoLeft_Sm_disabled", IconPool.getImage(_ImageLeftButtonDisabled));
                }
                else
                {
                    // The right button's disabled image is used for every side that is not Left.
                    img = ThemesHelper.GetSixiImage("GoRight_Sm_disabled", IconPool.getImage(_ImageRightButtonDisabled));
                }
                return img;
            }

            //------ Button Enabled -------
            if (where == LeftOrRightT.Right)
            {
                // When enabled, the isPressed flag alone picks between the normal and the pressed
                // image.
                if (!isPressed)
                {
                    return ThemesHelper.GetSixiImage("GoRight_Sm", IconPool.getImage(_ImageRightButton));
                }
                else
                {
                    return ThemesHelper.GetSixiImage("GoRight_Sm_pressed", IconPool.getImage(_ImageRightButtonPressed));
                }
            }
            else
            {
                if (!isPressed)
                {
                    return ThemesHelper.GetSixiImage("GoLeft_Sm", IconPool.getImage(_ImageLeftButton));
                }
                else
                {
                    return ThemesHelper.GetSixiImage("GoLeft_Sm_pressed", IconPool.getImage(_ImageLeftButtonPressed));
                }
            }
        }

        //------------- Left Button Up Button --------------
        [DefaultValue(true)]
        public bool _ShowLeftButton
        {
            // Reads the backing field directly; the setter compares against this getter before
            // writing.
            get { return m_showLeftButton; }
            set
            {
                // The comparison is made before the field is written, so the callback runs only on
                // a real change.
                bool changed = value != _ShowLeftButton;
                m_showLeftButton = value;
                if (changed)
                {
                    OnShowButtonChanged(LeftOrRightT.Left);
                }
            }
        }

        /// <summary>
        /// The base's top slot is the left button.
        /// </summary>
        protected override bool ShowTopButton
        {
            // The base reads this to decide whether the left button is shown.
            get { return _ShowLeftButton; }
        }

        //------------ Right Button Down Button --------------
        [DefaultValue(true)]
        public bool _ShowRightButton
        {
            get { return m_showRightButton; }
            set
            {
                // Same rule as the left button: the value is compared before the field is written,
                // so setting the current value again does not repaint.
                bool changed = value != _ShowRightButton;
                m_showRightButton = value;
                if (changed)
                {
                    OnShowButtonChanged(LeftOrRightT.Right);
                }
            }
        }

        /// <summary>
        /// The base's bottom slot is the right button.
        /// </summary>
        protected override bool ShowBottomButton
        {
            // The base reads this to decide whether the right button is shown.
            get { return _ShowRightButton; }
        }

        #endregion // -- Properties --
        /// <summary>
        /// Both buttons start visible, which matches the DefaultValue(true) on their properties.
        /// </summary>
        private bool m_showLeftButton = true;
        private bool m_showRightButton = true;
        /// <summary>
        /// These initial icons match the DefaultValue attributes on their properties, so the
        /// designer treats unchanged icons as defaults.
        /// </summary>
        private PoolIcon m_imageLeftButton = PoolIcon.ArrowLeft;
        private PoolIcon m_imageLeftButtonPressed = PoolIcon.ArrowLeftPressed;
        private PoolIcon m_imageLeftButtonDisabled = PoolIcon.ArrowLeftDisabled;
        private PoolIcon m_imageRightButton = PoolIcon.ArrowRight;
        private PoolIcon m_imageRightButtonPressed = PoolIcon.ArrowRightPressed;
        private PoolIcon m_imageRightButtonDisabled = PoolIcon.ArrowRightDisabled;

        #region -- L --
        [DefaultValue(PoolIcon.ArrowLeft)]
        public PoolIcon _ImageLeftButton
        {
            get { return m_imageLeftButton; }
            set
            {
                m_imageLeftButton = value;
                // Refresh repaints at once, so each image set triggers its own full repaint;
                // setting several images in a row repaints several times.
                Refresh();
            }
        }

        [DefaultValue(PoolIcon.ArrowLeftPressed)]
        public PoolIcon _ImageLeftButtonPressed
        {
            get { return m_imageLeftButtonPressed; }
            set
            {
                m_imageLeftButtonPressed = value;
                // The pressed image is only drawn while the enabled left button is held.
                Refresh();
            }
        }

        [DefaultValue(PoolIcon.ArrowLeftDisabled)]
        public PoolIcon _ImageLeftButtonDisabled
        {
            get { return m_imageLeftButtonDisabled; }
            set
            {
                m_imageLeftButtonDisabled = value;
                // The disabled image is only drawn while the whole control is disabled.
                Refresh();
            }
        }
        #endregion // -- L --

        #region -- R --
        [DefaultValue(PoolIcon.ArrowRight)]
        public PoolIcon _ImageRightButton
        {
            get { return m_imageRightButton; }
            set
            {
                m_imageRightButton = value;
                // Changing the right button's normal image repaints straight away, as for the
                // left.
                Refresh();
            }
        }

        [DefaultValue(PoolIcon.ArrowRightPressed)]
        public PoolIcon _ImageRightButtonPressed
        {
            get { return m_imageRightButtonPressed; }
            set
            {
                m_imageRightButtonPressed = value;
                // The pressed image is only drawn while the enabled right button is held.
                Refresh();
            }
        }

        [DefaultValue(PoolIcon.ArrowRightDisabled)]
        public PoolIcon _ImageRightButtonDisabled
        {
            get { return m_imageRightButtonDisabled; }
            set
            {
                m_imageRightButtonDisabled = value;
                // The disabled image is only drawn while the whole control is disabled.
                Refresh();
            }
        }
        #endregion // -- R --

        #region -- Callbacks --
        /// <summary>
        /// Called when one of the IsShownover properties was changed.
        /// </summary>
        protected virtual void OnShowButtonChanged(LeftOrRightT which)
        {
            // Any show-flag change repaints the whole bar, whichever side changed.
            this.Refresh();
        }
        #endregion // -- Callbacks --
    }
}
