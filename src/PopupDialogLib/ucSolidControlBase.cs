/*
 * Base user control that paints a rounded, two-state (enabled/disabled) solid background and clips
 * the control to that rounded shape. Colours come either from the properties or from a preset
 * ColorScheme, and the scheme values win while they are non-null. Each colour, radius or size
 * change rebuilds the BorderMaker pair, the clipping Region and the paint through Suspender gates.
 * BeginUpdate/EndUpdate brackets let several changes be batched; while a gate is suspended, the
 * guarded method only records a hit. Disposal releases the BorderMakers once through Cleanup_,
 * after a virtual Cleanup hook for derived controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;


using Misc.Diagnostics;
using Misc.Exceptions;
using Misc.Colors;
using Misc.GUI;
using Misc.UtilityClasses;
using Misc.Intellispec.ColorSchemes;


using GUIElementsLib;

using Environment.SeriesV.Components.Modes;
using static Environment.SeriesV.Debugging;
using Environment.SeriesV.SelectionLists;

using IntellispecResources.Themes;

using Misc.Intellispec;

namespace PopupDialogLib
{
    public class ucSolidControlBase
    :
        UserControl
    {
        private ColorScheme m_colorScheme = ColorScheme.Bright;
        private int m_borderRadius_pix = 5;
        /// <summary>
        /// Starts at the Bright scheme's exterior colour, matching the default of m_colorScheme;
        /// the getter prefers m_schemeExteriorColor_ whenever it is set.
        /// </summary>
        private Color m_exteriorColor = ControlColors.GetExteriorBorderColor_(ColorScheme.Bright).Value;
        /// <summary>
        /// Scheme colours are nullable overrides: a getter returns the scheme value when present
        /// and falls back to the explicitly set field or base property only when it is null.
        /// </summary>
        private Color? m_schemeExteriorColor_ = null;
        private Color m_disabledColor = Color.FromArgb(238, 238, 238);        
        private Color? m_schemeDisabledColor_ = null;

        private Color? m_schemeForeColor_ = null;
        private Color? m_schemeDisabledForeColor_ = null;
        private Color? m_schemeBackColor_ = null;


        private readonly bool m_isDesignTime;

        private TextRenderingHint m_textRenderingHint = TextRenderingHint.ClearTypeGridFit;

        /// <summary>
        /// One BorderMaker per State value, indexed by the enum's integer (Normal = 0, Disabled =
        /// 1), so the array length follows the enum.
        /// </summary>
        private readonly BorderMaker[] m_borderMakers = new BorderMaker[Enum.GetValues(typeof(State)).Length];

        private Size m_minimumSize;
        private Size m_maximumSize;

        public enum State { Normal = 0, Disabled = 1 }

        /// <summary>
        /// Each Suspender wraps the method it gates: Refresh, ReplaceRegion and
        /// ReInitializeBorderMaker check their Suspended flag and call MarkHit instead of doing
        /// their work.
        /// </summary>
        private readonly Suspender    m_suspendRefresh;
        private readonly Suspender    m_suspendReplaceRegion;
        private readonly Suspender    m_suspendUpdateBorderMakers;
        /// <summary>
        /// Guards Cleanup_ so the border makers are disposed and the Cleanup hook runs at most
        /// once, even if Dispose is called repeatedly.
        /// </summary>
        private          bool         m_cleanupDone;
        private          bool         disposed = false;

        private IContainer components;

        #region Constructors (1)
        public ucSolidControlBase()
  :
            base()
        {
            m_isDesignTime      = RuntimeUtils.IsDesignTime();
            m_suspendRefresh    = new Suspender(this.Refresh);
            m_suspendReplaceRegion = new Suspender(ReplaceRegion);
            m_suspendUpdateBorderMakers = new Suspender(ReInitializeBorderMaker);

            // The update bracket opened here stays open until OnCreateControl calls EndUpdate, so
            // property changes made by the designer or caller before the handle exists are
            // batched. The ReInitializeBorderMaker call below also runs inside this bracket and
            // therefore passes through its suspension check.
            BeginUpdate();
            // Applies the Opaque background mode's style flags, set and then cleared, so the
            // control paints its own full background.
            this.SetStyle(ApplyBackgroundMode.GetSetStyles(BackgroundMode.Opaque), true);
            this.SetStyle(ApplyBackgroundMode.GetUnsetStyles(BackgroundMode.Opaque), false);

            InitializeComponent();
            ReInitializeBorderMaker();
        }
        #endregion Constructors

        #region Methods (5)

        // Protected methods (1) 

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Closes the BeginUpdate opened in the constructor; the two calls must stay paired or
            // the layout and gates stay suspended.
            EndUpdate();
        }

        // Private methods (4) 

        private BorderMaker GetActiveBorderMaker()
        {
            // The Enabled flag picks the slot, so a disabled control draws with the
            // disabled-colour maker without any extra state.
            State s = Enabled ? State.Normal : State.Disabled;
            return m_borderMakers[(int)s];
        }

        private void ReplaceRegion()
        {
            // During BeginUpdate the region is not rebuilt; the hit is recorded on the suspender
            // instead.
            if (m_suspendReplaceRegion.Suspended)
            {
                m_suspendReplaceRegion.MarkHit();
            }
            else
            {
                // We need to get the old region, and either dispose of it now or after we've set the new one.
                // Setting and old one to dispose of it has no effect, strangely.  Yet this works!  9/10/2014
                Region OldRegion = Region;

                BorderMaker oMaker = GetActiveBorderMaker();

                // The rounded outline for the current client rectangle becomes the control's
                // Region, which clips both drawing and mouse hit-testing to the rounded shape.
                using (GraphicsPath gp = oMaker.GetBounds(ClientRectangle))
                {
                    Region NewRegion = (oMaker != null) 
                                            ? new Region(gp)  
                                            : null;
                    Region = NewRegion;
                }
                if (OldRegion != null)
                {
                    OldRegion.Dispose();
                    OldRegion = null;
                }

            }
        } 

        protected override void OnSizeChanged(EventArgs e)
        {
            // Refresh is held off while the region is replaced and the base handler runs, then one
            // explicit Refresh paints the new size.
            SuspendRefresh();
            ReplaceRegion();
            base.OnSizeChanged(e);
            Refresh();
            ResumeRefresh();
        }

        private void OnBorderRadiusChanged()
        {
            SuspendRefresh();
            // The border makers hold the radius, so they must be rebuilt before ReplaceRegion asks
            // the active one for its outline.
            ReInitializeBorderMaker();
            ReplaceRegion();
            Refresh();
            ResumeRefresh();
        }

        private void OnColorSchemeChanged()
        {
            // Batches the five scheme colour assignments and the notifications below into one
            // update.
            BeginUpdate();

            // Colors

            m_schemeBackColor_          = ControlColors.GetBackColor_(_ColorScheme);
            m_schemeExteriorColor_      = ControlColors.GetExteriorBorderColor_(_ColorScheme);
            m_schemeDisabledColor_      = ControlColors.GetDisabledBackColor_(_ColorScheme);
            m_schemeForeColor_          = ControlColors.GetForeColor_(_ColorScheme);
            m_schemeDisabledForeColor_  = ControlColors.GetDisabledForeColor_(_ColorScheme);

            OnForeColorChanged(EventArgs.Empty);
            // Calls the Control base handler directly rather than this class's override, so
            // OnColorsChanged runs once, from the next line, instead of twice.
            base.OnBackColorChanged(EventArgs.Empty);
            OnColorsChanged();

            EndUpdate();
        }

        /// <summary>
        /// Use this method to consistently set the theme on your control to match other controls on the form.\n
        /// This method may not set all the themes correctly - review and update as necessary!
        /// </summary>
        /// <param name="theme"></param>
        public virtual void SetTheme(Theme theme)
        {
            switch (theme)
            {
                case Theme.ng_paper_theme:
                    // Maps ng_paper_theme to Bright and paperwhite to Dull; Improved_Paperwhite
                    // and any unlisted theme fall through to Standard.
                    _ColorScheme = ColorScheme.Bright;
                    break;
                case Theme.paperwhite:
                    _ColorScheme = ColorScheme.Dull;
                    break;
                case Theme.Improved_Paperwhite:
                default:
                    _ColorScheme = ColorScheme.Standard;
                    break;
            }
        }

        private void OnColorsChanged()
        {
            SuspendRefresh();
            ReInitializeBorderMaker();
            Refresh();
            ResumeRefresh();
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            OnColorsChanged();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Raises the colour-changed notifications because the BackColor and ForeColor getters
            // depend on Enabled. The base handler is used, so the border makers are not rebuilt;
            // both state makers already exist and GetActiveBorderMaker switches between them.
            base.OnBackColorChanged(EventArgs.Empty);
            base.OnForeColorChanged(EventArgs.Empty);
        }

        protected virtual void OnBeginUpdate()
        {
        }

        protected virtual void OnEndUpdate()
        {
        }

        public void BeginUpdate()
        {
            OnBeginUpdate();
            // Suspends in the order layout, region, refresh, border makers; EndUpdate resumes the
            // border makers before the region so an outline taken on resume comes from up-to-date
            // makers.
            SuspendLayout();
            m_suspendReplaceRegion.Suspend();
            SuspendRefresh();
            m_suspendUpdateBorderMakers.Suspend();
        }

        public void EndUpdate()
        {
            OnEndUpdate();
            ResumeLayout();
            m_suspendUpdateBorderMakers.Resume();
            m_suspendReplaceRegion.Resume();
            ResumeRefresh();
        }

        // Suspend only from paint down

        private void SuspendRefresh()
        {
            m_suspendRefresh.Suspend();
        }

        private void ResumeRefresh()
        {
            m_suspendRefresh.Resume();
        }

        private void ReInitializeBorderMaker()
        {
            if (m_suspendUpdateBorderMakers.Suspended)
            {
                m_suspendUpdateBorderMakers.MarkHit();
                return;
            }

            // Both BorderMaker arguments take the same radius value; the property keeps it within
            // 1 to 50.
            int iR = _BorderRadius_pix;
            int iP = _BorderRadius_pix;

            BorderMaker BNormal = m_borderMakers[0];
            BorderMaker BDisabled = m_borderMakers[1];

            // The old makers are disposed before new ones replace them in the array, so no maker
            // is left undisposed when the colours or radius change.
            if (BNormal != null)
                BNormal.Dispose();
            if (BDisabled != null)
                BDisabled.Dispose();

            // The normal maker fills with the scheme back colour or, when the scheme gives none,
            // base.BackColor. It reads the base value rather than the BackColor property, which
            // would return the disabled colour while the control is disabled.
            BNormal = new BorderMaker(iR, iP, m_schemeBackColor_ ?? base.BackColor, _ExteriorColor, Color.Black, _ExteriorColor);
            BDisabled = new BorderMaker(iR, iP, _DisabledColor, Color.White, Color.Black, _ExteriorColor);
            m_borderMakers[0] = BNormal;
            m_borderMakers[1] = BDisabled;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                // While refresh is suspended, background painting is skipped and counted as a hit,
                // so nothing is drawn from half-updated state.
                if (m_suspendRefresh.Suspended)
                {
                    m_suspendRefresh.MarkHit();
                }
                else
                {
                    BorderMaker bMaker = GetActiveBorderMaker();
                    // The active maker draws the rounded fill over the whole client rectangle,
                    // which the constructor's Opaque styles leave entirely to this method.
                    bMaker.DrawBackground(e.Graphics, ClientRectangle);
                }
            }
            catch (Exception x)
            {
                // The handler decides whether to rethrow; when it returns false, the paint
                // exception is swallowed and the control simply stays undrawn for this pass.
                if (DefaultExceptionHandler.HandlePaintException(x, PaintDebugging.On))
                    throw;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                if (m_suspendRefresh.Suspended)
                {
                    m_suspendRefresh.MarkHit();
                }
                else
                {
                    // Base painting, and the Paint event subscribers it raises, is skipped while
                    // refresh is suspended, just like the background.
                    base.OnPaint(e);
                }
            }
            catch (Exception x)
            {
                if (DefaultExceptionHandler.HandlePaintException(x, PaintDebugging.On))
                    throw;
            }
        }



        #endregion Methods

        #region Properties (12)

        [DefaultValue(AutoScaleMode.Font)]
        new public AutoScaleMode AutoScaleMode 
        {
            get{ return base.AutoScaleMode; }
            set{ base.AutoScaleMode = value; }
        }


        [DefaultValue(ColorScheme.Bright)]
        [Description("Select one of the preset color schemes - or use Custom to set the colors explicitly.")]
        public virtual  ColorScheme _ColorScheme
        {
            get
            {
                return m_colorScheme;
            }
            set
            {
                // Compares before storing so that reassigning the current scheme does not
                // recompute colours or repaint.
                bool changed = (_ColorScheme != value);

                m_colorScheme = value;
                if (changed)
                {
                    OnColorSchemeChanged();
                }
            }
        }

        [DefaultValue(5)]
        [Description("Increase this value to appear the button to have more depth.")]
        public int  _BorderRadius_pix
        {
            get
            {
                return m_borderRadius_pix;
            }
            set
            {
                // The whole setter runs inside an update bracket, so the region and maker rebuild
                // triggered through OnBorderRadiusChanged are gated until EndUpdate.
                BeginUpdate();

                // Clamps the radius to 1 to 50: a value of 0 becomes 1 and 80 becomes 50, and the
                // change test below uses the clamped value.
                if (value < 1)
                    value = 1;
                if (value > 50)
                    value = 50;

                bool changed = (_BorderRadius_pix != value);

                m_borderRadius_pix = value;
                if (changed)
                {
                    OnBorderRadiusChanged();
                }
                EndUpdate();
            }
        }

        [DefaultValue(typeof(Color), "241,249,240")]
        [Description("This is the color outside the rounded region but inside the client rectangle of this button. Set this to a color equal or close to the background color of the container where the button is sited.")]
        public virtual Color _ExteriorColor
        {
            get
            {
                return m_schemeExteriorColor_ ?? m_exteriorColor;
            }
            set
            {
                BeginUpdate();

                // Compares the effective colour before and after, so while a scheme exterior
                // colour is set, assigning m_exteriorColor changes nothing visible and triggers no
                // rebuild.
                var oldValue = _ExteriorColor;
                m_exteriorColor = value;

                if (ColorHelper.ColorsEqual(_ExteriorColor, oldValue) == false)
                {
                    OnColorsChanged();
                }

                EndUpdate();
            }
        }

        [DefaultValue(typeof(Color), "238,238,238")]
        public virtual Color _DisabledColor
        {
            get
            {
                // The scheme disabled colour, when present, overrides the explicit value and is
                // also what BackColor returns while disabled.
                return m_schemeDisabledColor_ ?? m_disabledColor;
            }
            set
            {
                BeginUpdate();

                var oldValue = _DisabledColor;
                m_disabledColor = value;

                if (ColorHelper.ColorsEqual(_DisabledColor, oldValue) == false)
                {
                    OnColorsChanged();
                }

                EndUpdate();
            }
        }

        public override Color ForeColor
        {
            get
            {
                // Enabled picks the scheme fore or disabled fore colour, with base.ForeColor as
                // the common fallback for both states.
                return Enabled
                            ? m_schemeForeColor_ ?? base.ForeColor
                            : m_schemeDisabledForeColor_ ?? base.ForeColor;
            }
            set
            {
                BeginUpdate();

                // As with the other colour setters, only a change in the effective, possibly
                // scheme-overridden, value triggers OnColorsChanged.
                var oldValue = ForeColor;
                base.ForeColor = value;

                if (ColorHelper.ColorsEqual(ForeColor, oldValue) == false)
                {
                    OnColorsChanged();
                }

                EndUpdate();
            }
        }

        [DefaultValue(typeof(Color), "207,225,213")]
        public override Color BackColor
        {
            get
            {
                // While disabled, this returns _DisabledColor regardless of the stored back
                // colour, matching the disabled BorderMaker's fill.
                return Enabled
                            ? m_schemeBackColor_ ?? base.BackColor
                            : _DisabledColor;
            }
            set
            {
                BeginUpdate();

                var oldValue = BackColor;
                base.BackColor = value;

                if (ColorHelper.ColorsEqual(BackColor, oldValue) == false)
                {
                    OnColorsChanged();
                }

                EndUpdate();
            }
        }

        #region Contextual Properties

        protected bool _IsDesignTime
        {
            get { return m_isDesignTime; }
        }
        #endregion Contextual Properties


        [DefaultValue(TextRenderingHint.ClearTypeGridFit)]
        public TextRenderingHint _TextRenderingHint
        {
            get
            {
                return m_textRenderingHint;
            }
            set
            {
                bool changed = (_TextRenderingHint != value);

                m_textRenderingHint = value;
                if (changed)
                {
                    OnTextRenderingHintChanged();
                }
            }
        }

        public override Size MinimumSize
        {
            get
            {
                return m_minimumSize;
            }
            set
            {
                // The limits are kept in this class's own fields and are not assigned to the base
                // properties here; a change only requests a new layout through the virtual hooks
                // below.
                bool changed = (MinimumSize != value);

                m_minimumSize = value;
                if (changed)
                {
                    OnMinimumSizeChanged();
                }
            }
        }

        public override Size MaximumSize
        {
            get
            {
                return m_maximumSize;
            }
            set
            {
                bool changed = (MaximumSize != value);

                m_maximumSize = value;
                if (changed)
                {
                    OnMaximumSizeChanged();
                }
            }
        }

        #endregion Properties

        protected virtual void OnMinimumSizeChanged()
        {
            PerformLayout();
        }

        protected virtual void OnMaximumSizeChanged()
        {
            PerformLayout();
        }

        protected virtual void OnTextRenderingHintChanged()
        {
        }

        #region Methods (2) 

        // Public methods (2) 

        /// <summary>
        /// Default string representation for UI.  Used for popup UI election, etc.
        /// </summary>
        /// <returns>String</returns>
        public override string ToString()
        {
            // Null or whitespace-only Name and Text are treated as empty; an empty name falls back
            // to the runtime type name. For example, Name "btnOk" and Text " OK " give "[btnOk]
            // 'OK'", and an unnamed control gives "[ucSolidControlBase] 'OK'" for this class.
            string       sName          = (Name ?? "").Trim();
            string       sText          = "'" + (Text ?? "").Trim() + "'";

            if (sName == "")
                sName = GetType().Name; 

            return "[" + sName + "] " + sText;
        }

        #endregion Methods

        #region NonDesignable Members (2) 

        protected virtual void Cleanup()
        {
        }

        /// <summary>
        /// Cleanup this control.
        /// </summary>
        private void Cleanup_()
        {
            if (!m_cleanupDone)
            {
                // The derived hook runs before the border makers are disposed, so an override can
                // still use them.
                Cleanup();
                m_cleanupDone = true;

                BorderMaker bNormal = m_borderMakers[0];
                BorderMaker bDisabled = m_borderMakers[1];

                if (bNormal != null)
                {
                    // Slots are nulled after disposal so any later check in this class sees no
                    // maker rather than a disposed one.
                    bNormal.Dispose();
                    m_borderMakers[0] = null;
                }
                if (bDisabled != null)
                {
                    bDisabled.Dispose();
                    m_borderMakers[1] = null;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Cleanup_ runs on every Dispose call, including finalizer-driven calls with disposing
            // false; its own flag keeps it to a single pass.
            Cleanup_();

            if (!disposed)
            {
                if (disposing && (components != null))
                {
                    components.Dispose();
                }
                disposed = true;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Tracing
        protected static void TraceLine(string fmt, params object[] args)
        {
            TraceLine(Tracing.LocalizedColorImages, fmt, args);
        }

        protected static void TraceLine_Forced(string fmt, params object[] args)
        {
            TraceLine(TracingFlags.All, fmt, args);
        }

        protected static void TraceLine(TracingFlags flags, string fmt, params object[] args)
        {
            // Output is written when the given flags are enabled in Tracing or when the flags
            // equal All, so TraceLine_Forced always writes under the "SolidControl" category.
            if (Tracing.FlagsSet(flags) || (long)flags == (long)TracingFlags.All)
            {
                DebugOut.TraceLine("SolidControl", fmt, args);
            }
        }
        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ucSolidControlBase";
            this.Size = new Size(203, 185);
            this.ResumeLayout(false);
        }

        #endregion

    } // End of class
} // End of namespace
