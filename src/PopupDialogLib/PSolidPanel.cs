/*
 * Draws a panel with rounded corners whose look follows its Enabled state. Each of the two states
 * has a BorderMaker, rebuilt whenever the radius or any color changes and used to paint the
 * background. On resize, the active maker also sets the window Region. Property setters and change
 * handlers wrap their work in a Suspender built with Refresh. While it is suspended, both paint
 * overrides skip drawing and only call MarkHit, so a batch of changes does not repaint at every
 * step.
 */
namespace PopupDialogLib {
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
    using Misc;
    using Misc.GUI;
    using Misc.Colors;
    using Misc.UtilityClasses;
    using Environment;
    using static Environment.SeriesV.Debugging;
    using GUIElementsLib;
    using System.ComponentModel;
    using Misc.Intellispec;

    public class PSolidPanel: Panel {
		public enum State {Normal, Disabled };
		private const bool IsDebug = false;
		/// <summary>
		/// Shared by every setter and both paint overrides; BeginUpdate and EndUpdate expose the
		/// same suspend and resume to callers.
		/// </summary>
		private readonly Suspender m_suspendRefresh;
		private IContainer components;
		[	DefaultValue(5)	]
		[	Description("Increase this value to appear the button to have more depth.")	]
		public int _BorderRadius_pix {
			get {return m_borderRadius_pix;}
			set {
				BeginUpdate();
				if (value < 1)
					value = 1;
				if (value > 50)
					value = 50;
				// The border makers are rebuilt only when the clamped value differs, so setting
				// the same radius again costs nothing.
				var bIsChanged = ( _BorderRadius_pix != value );
				m_borderRadius_pix = value;
				if (bIsChanged) {
					OnBorderRadiusChanged();
				}
				EndUpdate();
			}
		}
		[	Description("This is the color outside the rounded region but " +
						"inside the client rectangle of this button. " +
						"Set this to a color equal or close to the background " +
						"color of the container where the button is sited.")	]
		public Color _ExteriorColor {
			get {return m_exteriorColor;}
			set {
				BeginUpdate();
				var bIsChanged = !ColorHelper.ColorsEqual(_ExteriorColor, value);
				m_exteriorColor = value;
				if (bIsChanged) {
					OnColorsChanged();	
				}
				EndUpdate();
			}
		}
		[	DefaultValue(typeof(Color), "238,238,238")	]
		public Color _DisabledColor {
			get {return m_disabledColor;}
			set {
				BeginUpdate();
				var bIsChanged = (_DisabledColor != value);
				m_disabledColor = value;
				if (bIsChanged) {
					OnColorsChanged();	
				}
				EndUpdate();
			}
		}
		/// <summary>
		/// Setting BackColor also overwrites the disabled color, so the disabled look follows the
		/// last BackColor assigned. The rebuild then comes through OnBackColorChanged rather than
		/// from this setter.
		/// </summary>
		public override Color BackColor { 	
			get {
				return base.BackColor;
			}
			set {
				BeginUpdate();
				var bIsChanged =  (_DisabledColor != value);
				m_disabledColor = value;
				base.BackColor = value;
				EndUpdate();
			}
		}
		private		int				m_borderRadius_pix	= 5;
		private		Color			m_exteriorColor		= ProjectColors.LightBlueBackFadeColor;
		private		Color			m_disabledColor		= Color.FromArgb(238, 238, 238);
		/// <summary>
		/// The array has one slot per State value (two) and is indexed by casting the state to int.
		/// The slots stay null until ReInitializeBorderMaker runs in the constructor.
		/// </summary>
		private		BorderMaker [] m_borderMakers = new BorderMaker [ Enum.GetValues(typeof(State)).Length ];

		public PSolidPanel() {
			// The suspender must exist before anything else, because paint and setter code use it.
			// The border makers are then built before any resize or paint can ask for the active
			// one.
			m_suspendRefresh = new Suspender(Refresh);
			InitializeComponent();
			ReInitializeBorderMaker();
		}
		protected virtual BorderMaker GetActiveBorderMaker() {
			var eState = Enabled ? State.Normal : State.Disabled;
			return m_borderMakers[ (int) eState ];
		}
		protected override void OnSizeChanged(EventArgs e) {
			SuspendRefresh();
			// The rounded path is turned into the control's Region, which clips the window to the
			// rounded shape. The path is disposed once the Region has been built from it.
			using (var gp = GetActiveBorderMaker().GetBounds(ClientRectangle) ) {
				Region = new Region(gp);
			}
			base.OnSizeChanged(e);
			Refresh();
			ResumeRefresh();
		}

		private void OnBorderRadiusChanged() {
			SuspendRefresh();
			ReInitializeBorderMaker();
			Refresh();
			ResumeRefresh();
		}
		private void OnColorsChanged() {
			SuspendRefresh();
			ReInitializeBorderMaker();
			Refresh();
			ResumeRefresh();
		}
		protected override void OnBackColorChanged(EventArgs e) {
			base.OnBackColorChanged(e);
			OnColorsChanged();
		}
		public void BeginUpdate() {
			SuspendRefresh();
		}
		public void EndUpdate() {
			ResumeRefresh();
		}
		private void SuspendRefresh() {
			m_suspendRefresh.Suspend();
		}
		private void ResumeRefresh() {
			m_suspendRefresh.Resume();
		}

		/// <summary>
		/// The radius is passed both as the corner radius and as the outer border width. Old makers
		/// are disposed before being replaced. The normal maker uses BackColor and the exterior
		/// color, while the disabled maker uses _DisabledColor with white.
		/// </summary>
		private void ReInitializeBorderMaker() {
			var borderRadius_pix = _BorderRadius_pix;
			var outerborderWidth_pix = _BorderRadius_pix;
			var normal = m_borderMakers[ (int) State.Normal ];
			var disabled = m_borderMakers[ (int) State.Disabled ];
			if (normal != null) {
				normal.Dispose();
			}
			if (disabled != null) {
				disabled.Dispose();
			}
			normal = new BorderMaker (borderRadius_pix, outerborderWidth_pix, BackColor, _ExteriorColor, Color.Black, _ExteriorColor);
			disabled = new BorderMaker (borderRadius_pix, outerborderWidth_pix, _DisabledColor, Color.White, Color.Black, _ExteriorColor);
			m_borderMakers[ (int) State.Normal ] = normal;
			m_borderMakers[ (int) State.Disabled ] = disabled;
		}
		protected override void OnPaintBackground(PaintEventArgs e) {
			try {
				// Paint requests that arrive during an update are recorded on the suspender rather
				// than drawn.
				if (m_suspendRefresh.Suspended) {
					m_suspendRefresh.MarkHit();
					return ;
				}
				var borderMaker = GetActiveBorderMaker();
				borderMaker.DrawBackground(e.Graphics, ClientRectangle);
			} catch (Exception x) {
				// The handler decides whether a paint error is rethrown. When it returns false,
				// the exception is swallowed so painting does not keep failing.
				if (Misc.Exceptions.DefaultExceptionHandler.HandlePaintException(x, PaintDebugging.On)) {
					throw;
				}
			}
		}
		protected override void OnPaint(PaintEventArgs e) {
			try {
				if (m_suspendRefresh.Suspended) {
					m_suspendRefresh.MarkHit();
					return ;
				}
				base.OnPaint(e);	
			} catch (Exception x) {
				if (Misc.Exceptions.DefaultExceptionHandler.HandlePaintException(x, PaintDebugging.On)) {
					throw;
				}

			}
		}


		#region Tracing
		protected static void TraceLine(string fmt, params object[] args) {
			TraceLine(TracingFlags.Gui, fmt, args);
		}
		protected static void TraceLine_Forced(string fmt, params object[] args) {
			TraceLine(TracingFlags.ForceOn, fmt, args);
		}
		protected static void TraceLine(TracingFlags flags, string fmt, params object[] args) {
			// ForceOn writes the trace line whatever tracing flags are set.
			if (Tracing.FlagsSet(flags) || flags == TracingFlags.ForceOn) {
				DebugOut.TraceLine("SolidPanel", fmt, args);
			}
		}
		#endregion
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			components = new Container();
		}
	}
}
