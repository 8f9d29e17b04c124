/*
 * Implements a text label control that lays out text itself. It wraps the text, can shrink the
 * font to fit, aligns each line inside the padding and can rotate the text by quarter turns. Each
 * text to lay out gets a LayoutInfo entry in a LayoutInfos table keyed by the text. The current
 * text's entry is volatile; texts registered through SetLayoutTexts or JoinLayoutText are kept.
 * With AutoSize, OnLayout sizes the control to the union of every entry's text bounds, so
 * switching among registered texts keeps the same size. The constructor leaves a BeginUpdate open,
 * which OnCreateControl closes in AutoResume mode; until then, layout, refresh and text-change
 * handling are suspended.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

using Misc.Diagnostics;
using Misc.Exceptions;
using Misc.GUI;

namespace PopupDialogLib
{
	[DefaultEvent(null)]
	public class PTransLabelV2 : Control, ICanApplyAsControlTemplate, ISupportInitialize, ICanCreateSuspended, ICanCheckForcedColors
	{
		#region Fields
		/// <summary>
		/// Owned by this control and disposed in Dispose; OnPaint and OnPaintBackground use it to
		/// copy the parent's image behind the text.
		/// </summary>
		private readonly BackgroundPainter m_painter;
		/// <summary>
		/// Drives the control styles set in the _BackgroundMode setter and whether OnPaint paints
		/// the parent image first.
		/// </summary>
		private BackgroundMode m_backgroundMode = BackgroundMode.UseParentImage;
		private TextRenderingHint m_textRenderingHint = TextRenderingHint.ClearTypeGridFit;

		/// <summary>
		/// Shows all texts in this label.
		/// </summary>
		private ShowMode m_showText = ShowMode.DesignerAndRuntime;
		/// <summary>
		/// Kept in this control's own fields, not in the base class; OnLayout treats a zero width
		/// or height as no limit.
		/// </summary>
		private Size m_minimumSize;
		private Size m_maximumSize;
		private bool m_pinTextLayout;
		/// <summary>
		/// Snapshot taken when pinning is switched on: true if the current text was wrapped onto
		/// more than one line at that moment.
		/// </summary>
		private bool m_isPinnedTextWrapped;
		/// <summary>
		/// Layouts per text, keyed by the exact text string; the fields below hold copies taken
		/// from the entry for the current Text.
		/// </summary>
		private readonly LayoutInfos m_layoutInfos;
		private ShowMode m_showTextOutline;
		private ShowMode m_showBorderOutline;
		/// <summary>
		/// Null until the first layout; _AdjustedFont then falls back to Font.
		/// </summary>
		private Font m_adjustedFont;
		private LayoutVisibility m_layoutVisibility = LayoutVisibility.NormalEnabled;
		private bool m_autoAdjustFontSize;
		/// <summary>
		/// Lines of the current text after wrapping; null until the first layout, and _WrappedText
		/// then reports the whole Text as one line.
		/// </summary>
		private List<string> m_wrappedText;
		// avoid impact of default style changes
		private float m_minFontSize = 8; // pt

		// avoid impact of default style changes
		private float m_fontSizeAtWhichToUseRegularStyle_points = 8; // pt

		/// <summary>
		/// Step passed to LayoutHelper.ReduceFontSizeV2 when the font is shrunk to fit;
		/// ApplyAsControlTemplate copies it directly, since it has no property.
		/// </summary>
		private float _FontSizeTryStep_points = 0.5F; // pt

		/// <summary>
		/// Gap between lines as a multiple of the font size in pixels, e.g. 0.1 at a 16 px font
		/// adds 1.6 px between lines in ReAlignText.
		/// </summary>
		private float m_lineSkip_em = 0.1F; // Ideal standard: 0.0f

		private bool m_useEqualVerticalSpacing;
		private ContentAlignment m_textAlign = ContentAlignment.MiddleCenter;
		private bool m_autoSize;

		private Color m_disabledForeColor = Color.DarkGray;

		/// <summary>
		/// Per-line drawing rectangles for the current text; RenderText expects exactly one per
		/// wrapped line.
		/// </summary>
		private readonly List<RectangleF> m_lineBounds = new List<RectangleF>();
		private readonly List<PointF> m_textOffsets = new List<PointF>();
		/// <summary>
		/// Counts open BeginUpdate calls; _CreateSuspended_EndUpdatePending is cleared only when it
		/// drops back to 0.
		/// </summary>
		private int m_ctrBeginUpdate;
		private readonly bool m_isDesignTime;
		/// <summary>
		/// Each suspender wraps the method it guards; a guarded call made while suspended returns
		/// early after MarkHit.
		/// </summary>
		private readonly Misc.UtilityClasses.Suspender m_suspendUpdateLayout;
		private readonly Misc.UtilityClasses.Suspender m_suspendRefresh;
		private readonly Misc.UtilityClasses.Suspender m_suspendOnTextChanged;
		/// <summary>
		/// Re-entrancy guard: setting Size inside OnLayout raises OnSizeChanged, and UpdateLayout
		/// returns at once while this is set.
		/// </summary>
		private bool m_isInsideOnLayout;
		/// <summary>
		/// Set when a layout is requested before the handle exists, so OnCreateControl can run it
		/// afterwards.
		/// </summary>
		private bool m_doLayoutOnCreate;
		private Misc.Enumerations.CardinalRotation m_textRotation = Misc.Enumerations.CardinalRotation.None;
		/// <summary>
		/// Nearest ancestor implementing IForcedColors, found by CheckForcedColors; null if there
		/// is none.
		/// </summary>
		private IForcedColors m_forcedColorsProvider;
		/// <summary>
		/// Per-control override; ForcedForeColor checks it before the provider.
		/// </summary>
		private Misc.Colors.ControlColorSet m_forcedColorSetOverride;
		#endregion
		#region Additional Properties
		[DefaultValue(BackgroundMode.UseParentImage)]
		public BackgroundMode _BackgroundMode
		{
			get
			{
				return m_backgroundMode;
			}
			set
			{
				// The style flags come from ApplyBackgroundMode and are only reapplied on a real
				// change, followed by UpdateStyles so the window picks them up.
				bool changed = m_backgroundMode != value;

				m_backgroundMode = value;

				if (changed)
				{
					SetStyle(ApplyBackgroundMode.GetSetStyles(value), true);
					SetStyle(ApplyBackgroundMode.GetUnsetStyles(value), false);
					UpdateStyles();
					OnBackgroundModeChanged(value);
					Refresh();
				}
			}
		}

		[DefaultValue(TextRenderingHint.ClearTypeGridFit)]
		public TextRenderingHint _TextRenderingHint
		{
			get
			{
				return m_textRenderingHint;
			}
			set
			{
				// Both branches of the change need a relayout, because measured text sizes depend
				// on the rendering hint.
				bool changed = this._TextRenderingHint != value;

				m_textRenderingHint = value;

				if (changed)
				{
					OnTextRenderingHintChanged();
				}
			}
		}

		[System.ComponentModel.Browsable(true)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				// Null is stored as an empty string; the text is used as a Dictionary key in
				// LayoutInfos, which would throw on a null key.
				base.Text = value ?? string.Empty;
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
				// Assigning an equal value does nothing; only a change triggers a relayout and
				// refresh.
				bool changed = this.MinimumSize != value;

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
				bool changed = this.MaximumSize != value;

				m_maximumSize = value;

				if (changed)
				{
					OnMaximumSizeChanged();
				}
			}
		}

		/// <summary>
		/// Makes sure that the text is layed out so that the former and a potentially new text after it has
		/// the same number of text lines. This allows proper vertical positioning of controls like TREE HTMLs.
		/// </summary>
		[DefaultValue(false)]
		public bool _PinTextLayout
		{
			get
			{
				return m_pinTextLayout;
			}
			set
			{
				bool changed = this._PinTextLayout != value;

				m_pinTextLayout = value;
				// The snapshot is taken on every assignment of true, even if pinning was already
				// on; HandleTextChanged uses it to decide whether to rewrap.
				if (value)
				{
					m_isPinnedTextWrapped = _WrappedText.Count > 1;
				}

				if (changed)
				{
					OnPinTextLayoutChanged();
				}
			}
		}

		[DefaultValue(ShowMode.DontShow)]
		[Description("[DIAGNOSTICS] Indicates whether to show outline of the text (for each line and for the text overall).")]
		public ShowMode _ShowTextOutline
		{
			get
			{
				return m_showTextOutline;
			}
			set
			{
				bool changed = this._ShowTextOutline != value;

				m_showTextOutline = value;

				if (changed)
				{
					Refresh();
				}
			}
		}

		[DefaultValue(ShowMode.DontShow)]
		[Description("[DIAGNOSTICS] Indicates whether to show the border of this label (allowing to detemine it total size visually).")]
		public ShowMode _ShowBorderOutline
		{
			get
			{
				return m_showBorderOutline;
			}
			set
			{
				bool changed = this._ShowBorderOutline != value;

				m_showBorderOutline = value;

				if (changed)
				{
					Refresh();
				}
			}
		}

		[DefaultValue(ShowMode.DesignerAndRuntime)]
		[Description("Allows turning off showing text.")]
		public ShowMode _ShowText
		{
			get
			{
				return m_showText;
			}
			set
			{
				bool changed = this._ShowText != value;

				m_showText = value;

				if (changed)
				{
					Refresh();
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public LayoutVisibility _LayoutVisibility
		{
			get
			{
				return m_layoutVisibility;
			}
			set
			{
				bool changed = _LayoutVisibility != value;
				m_layoutVisibility = value;

				if (changed)
				{
					OnLayoutVisibilityChanged();
				}
			}
		}

		[Description("Gets the font adjusted within the constraints so that the text fits.")]
		public Font _AdjustedFont
		{
			get
			{
				// Falls back to Font before any layout has run.
				return m_adjustedFont ?? this.Font;
			}
			private set
			{
				m_adjustedFont = value;
			}
		}

		[Description("Indicates whether the font size should be automatically adjusted to fit the constraints.")]
		public bool _AutoAdjustFontSize
		{
			get
			{
				return m_autoAdjustFontSize;
			}
			set
			{
				bool changed = value != _AutoAdjustFontSize;

				m_autoAdjustFontSize = value;

				if (changed)
				{
					OnAutoAdjustFontSizeChanged();
				}
			}
		}

		[Browsable(false)]
		public List<string> _WrappedText
		{
			get
			{
				// Before any layout, reports the whole Text as a single line so that RenderText
				// still draws something.
				return m_wrappedText ?? new List<string>() { this.Text };
			}
			private set
			{
				m_wrappedText = value;
			}
		}

		[Description("Gets or sets whether the lines should be equally spaced. If true, each line is assumed to have the height of the ascend of the (adjusted) font. (This is the height without descent, which is used with characters extending below the baseline, such as j or g.)Therefore, the LineSkip property specifies the distance between the base lines of two vertically adjacent lines of text.")]
		[DefaultValue(false)]
		public bool _UseEqualVerticalSpacing
		{
			get
			{
				return m_useEqualVerticalSpacing;
			}
			set
			{
				bool changed = value != _UseEqualVerticalSpacing;

				m_useEqualVerticalSpacing = value;

				if (changed)
				{
					OnUseEqualVerticalSpacingChanged();
				}
			}
		}

		[DefaultValue(8.0F)]
		[Description("Indicates the smallest font size below which the size won't be reduced.")]
		public float _MinFontSize_points
		{
			get
			{
				return m_minFontSize;
			}
			set
			{
				// Values below 1 pt are raised to 1, e.g. setting 0.5 stores 1, so the font shrink
				// loop always has a positive floor.
				if (value < 1f)
				{
					value = 1f;
				}

				bool changed = this._MinFontSize_points != value;

				m_minFontSize = value;

				if (changed)
				{
					OnMinFontSizeChanged();
				}
			}
		}

		[DefaultValue(8.0F)]
		public float _FontSizeAtWhichToUseRegularStyle_points
		{
			get
			{
				return m_fontSizeAtWhichToUseRegularStyle_points;
			}
			set
			{
				bool changed = this._FontSizeAtWhichToUseRegularStyle_points != value;

				m_fontSizeAtWhichToUseRegularStyle_points = value;

				if (changed)
				{
					OnFontSizeAtWhichToUseRegularStyleChanged();
				}
			}
		}

		[Description("The vertical separation between the bottom and top of the glyphs, given in a multiple of the current font size (in em).")]
		public float _LineSkip_em
		{
			get
			{
				return m_lineSkip_em;
			}
			set
			{
				bool changed = this._LineSkip_em != value;

				m_lineSkip_em = value;

				if (changed)
				{
					OnLineSkipChanged();
				}
			}
		}

		[Browsable(false)]
		public Rectangle _TextBounds
		{
			get
			{
				// Union of all line rectangles, rounded to whole pixels; with no lines it yields
				// an empty rectangle.
				RectangleF bounds = _LineBounds.Count > 0 ? _LineBounds[0] : Rectangle.Empty;
				for (int i = 1; i < _LineBounds.Count; i++)
				{
					bounds = RectangleF.Union(bounds, _LineBounds[i]);
				}

				return Rectangle.Round(bounds);
			}
		}

		public virtual ContentAlignment TextAlign
		{
			get
			{
				return m_textAlign;
			}
			set
			{
				bool changed = this.TextAlign != value;

				m_textAlign = value;

				if (changed)
				{
					OnTextAlignChanged();
				}
			}
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override bool AutoSize
		{
			get
			{
				return m_autoSize;
			}
			set
			{
				bool changed = this.AutoSize != value;

				m_autoSize = value;

				if (changed)
				{
					OnAutoSizeChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Only stores the color; RenderText uses it when the control is disabled, and no repaint
		/// is triggered here.
		/// </summary>
		public void SetDisabledForeColor(Color color)
		{
			this.m_disabledForeColor = color;
		}

		/// <summary>
		/// Same list object for the lifetime of the control; SetTextLayoutFromCurrentText refills
		/// it in place.
		/// </summary>
		private List<RectangleF> _LineBounds
		{
			get
			{
				return m_lineBounds;
			}
		}

		[Description("Indicates that the text is to be layed out as a number - i.e. the horizontal positions of the digits should stay the same if the decimal point stays at the same position.")]
		[DefaultValue(false)]
		public bool _IsNumber { get; set; }
		#endregion
		#region Private Properties
		private List<PointF> _TextOffsets
		{
			get
			{
				return m_textOffsets;
			}
		}
		#endregion
		#region Additional ISupportInitialize Implementation
		#region ICanCreateSuspended Implementation

		[DefaultValue(SuspendedCreationMode.AutoResume)]
		[Description("When set to true, the label will be created with a pending EndUpdate(), which then needs to be called by the owner after the control handle was created.")]
		public SuspendedCreationMode _CreateSuspended { get; set; }

		[Browsable(false)]
		public bool _CreateSuspended_EndUpdatePending { get; private set; }
		#endregion
		/// <summary>
		/// Leaves one BeginUpdate open on purpose: property changes made during setup are neither
		/// laid out nor painted until CheckResumeSuspendedCreation or the owner calls EndUpdate.
		/// </summary>
		public PTransLabelV2()
		{
			// The suspenders must exist before BeginUpdate and before any property setter can run.
			m_suspendOnTextChanged = new Misc.UtilityClasses.Suspender(this.HandleTextChanged);
			m_suspendUpdateLayout = new Misc.UtilityClasses.Suspender(this.UpdateLayout);
			m_suspendRefresh = new Misc.UtilityClasses.Suspender(this.Refresh);
			m_layoutInfos = new LayoutInfos(this);

			BeginUpdate();
			this._CreateSuspended_EndUpdatePending = true;

			// Opaque with AllPaintingInWmPaint leaves all drawing, including the background, to
			// OnPaint and OnPaintBackground.
			this.SetStyle(ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			this.m_painter = new BackgroundPainter(this);

			// Fixed at construction; ShowGraphics uses it to choose designer-only or runtime-only
			// diagnostics.
			m_isDesignTime = RuntimeUtils.IsDesignTime();

			// Never TAB to this control.
			this.TabStop = false;
		}

		public void SuspendUpdateLayout()
		{
			this.m_suspendUpdateLayout.Suspend();
		}
		public void ResumeUpdateLayout()
		{
			this.m_suspendUpdateLayout.Resume();
		}
		public void ResumeUpdateLayout(bool forceLayout)
		{
			this.m_suspendUpdateLayout.Resume();
			// forceLayout takes effect only while the suspender still reports Suspended after this
			// Resume; UpdateLayout(true) then lays out anyway.
			if (m_suspendUpdateLayout.Suspended)
			{
				if (forceLayout)
				{
					this.UpdateLayout(true);
				}
			}
		}

		public void SuspendRefresh()
		{
			this.m_suspendRefresh.Suspend();
		}
		public void ResumeRefresh()
		{
			this.m_suspendRefresh.Resume();
		}

		/// <summary>
		/// All three suspenders go up together, and EndUpdate must be called once for each call
		/// here.
		/// </summary>
		public void BeginUpdate()
		{
			this.m_suspendUpdateLayout.Suspend();
			this.m_suspendRefresh.Suspend();
			this.m_suspendOnTextChanged.Suspend();

			this.m_ctrBeginUpdate++;
		}

		/// <summary>
		/// Resumes in a different order from the suspends in BeginUpdate: text-change handling
		/// first, then layout, then refresh.
		/// </summary>
		public void EndUpdate()
		{
			this.m_suspendOnTextChanged.Resume();
			this.m_suspendUpdateLayout.Resume();
			this.m_suspendRefresh.Resume();

			this.m_ctrBeginUpdate--;
			// Clears the pending flag only when the counter returns to zero, so nested
			// BeginUpdate/EndUpdate pairs keep it set.
			if (this.m_ctrBeginUpdate == 0 && this._CreateSuspended_EndUpdatePending)
			{
				this._CreateSuspended_EndUpdatePending = false;
			}
		}

		void ISupportInitialize.BeginInit()
		{
			this.BeginUpdate();
		}

		void ISupportInitialize.EndInit()
		{
			this.EndUpdate();
		}

		/// <summary>The callers' names for ISupportInitialize's methods.</summary>
		public void BeginInit()
		{
			((ISupportInitialize)this).BeginInit();
		}

		public void EndInit()
		{
			((ISupportInitialize)this).EndInit();
		}
		#endregion Additional ISupportInitialize Implementation

		#region Public Methods
		/// <summary>
		/// While refresh is suspended, the call is recorded with MarkHit and nothing is painted.
		/// </summary>
		public override void Refresh()
		{
			if (m_suspendRefresh.Suspended)
			{
				m_suspendRefresh.MarkHit();
				return;
			}

			base.Refresh();
		}
		#endregion Public Methods

		/// <summary>
		/// Runs the full layout of every registered text and, with AutoSize, resizes the control;
		/// layout is suspended, deferred until creation, or ignored if re-entered.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			if (m_suspendUpdateLayout.Suspended)
			{
				m_suspendUpdateLayout.MarkHit();
				return;
			}

			// Without a handle, CreateGraphics would have to create one mid-layout; the request is
			// remembered and OnCreateControl runs it instead.
			if (!Created)
			{
				m_doLayoutOnCreate = true;
				return;
			}

			// A nested call, for example from the Size assignment below, returns without running
			// base.OnLayout.
			if (m_isInsideOnLayout)
			{
				return;
			}

			m_isInsideOnLayout = true;
			m_doLayoutOnCreate = false;

			// First pass lays out the texts for the current size, which gives the text bounds
			// needed for auto-sizing.
			this.UpdateTextLayout();

			if (AutoSize)
			{
				var currentTextBounds = m_layoutInfos.GetTextBounds();
				int textWidth = currentTextBounds.Width; // unrotated
				int textHeight = currentTextBounds.Height; // unrotated

				// Text bounds are measured unrotated; at 90 or 270 degrees width and height swap,
				// e.g. 120x30 text becomes a 30x120 control area.
				if (this._TextRotation == Misc.Enumerations.CardinalRotation.R90 || this._TextRotation == Misc.Enumerations.CardinalRotation.R270)
				{
					int temp = textWidth;
					textWidth = textHeight;
					textHeight = temp;
				}

				// Padding is added after any swap, e.g. text 30x120 with 4 px padding on all sides
				// gives 38x128.
				int width = Padding.Left + Padding.Right + textWidth;
				int height = Padding.Top + Padding.Bottom + textHeight;

				// These are automatically rounded down/up by winforms so no need to floor/ceil them.
				if (width < 1)
				{
					width = 1;
				}
				if (height < 1)
				{
					height = 1;
				}
				// A zero maximum means unbounded; the maximum is applied before the minimum, so a
				// minimum above the maximum wins.
				if (MaximumSize.Width != 0)
				{
					if (width > MaximumSize.Width)
					{
						width = MaximumSize.Width;
					}
				}
				if (MaximumSize.Height != 0)
				{
					if (height > MaximumSize.Height)
					{
						height = MaximumSize.Height;
					}
				}
				if (MinimumSize.Width != 0)
				{
					if (width < MinimumSize.Width)
					{
						width = MinimumSize.Width;
					}
				}
				if (MinimumSize.Height != 0)
				{
					if (height < MinimumSize.Height)
					{
						height = MinimumSize.Height;
					}
				}
				// Changes in Size re-enter OnSizeChanged, which is ignored here because
				// m_isInsideOnLayout is set.
				Size = new Size(width, height);

				// After resizing, lines are realigned for the new size without rewrapping, then
				// the current text's results are copied again.
				this.ReAlignText();
				this.SetTextLayoutFromCurrentText();
				this.Invalidate();
			}

			base.OnLayout(levent);
			m_isInsideOnLayout = false;
		}

		protected override void OnAutoSizeChanged(EventArgs e)
		{
			this.UpdateLayout();

			base.OnAutoSizeChanged(e);
		}

		/// <summary>
		/// Handles a new Text; the path depends on whether the layout is pinned.
		/// </summary>
		private void HandleTextChanged()
		{
			if (m_suspendOnTextChanged.Suspended)
			{
				m_suspendOnTextChanged.MarkHit();
				return;
			}

			// Pinned mode does not rebuild the layout table; it only rewraps the text, and does
			// that only if the pinned text was multi-line.
			if (_PinTextLayout)
			{
				// Rewraps at MaximumSize.Width with the current adjusted font; a full relayout
				// runs only if the new text needs more lines than before.
				if (m_isPinnedTextWrapped && this.Created)
				{
					int countBefore = _WrappedText.Count;
					using (Graphics g = this.CreateGraphics())
					{
						this._WrappedText = LayoutHelper.WordWrapV2(g, Text, this._AdjustedFont, MaximumSize.Width, MeasureText);
					}
					int countAfter = _WrappedText.Count;
					if (countBefore < countAfter)
					{
						this.UpdateTextLayout();
					}
				}
				else if (_WrappedText.Count < 0)
				{
					_WrappedText = new List<string>(1);
					_WrappedText.Add(this.Text);
				}
				else
				{
					_WrappedText[0] = this.Text;
				}
				this.Refresh();
			}
			else
			{
				// The previous current text's volatile entry is dropped, while registered texts
				// stay, then the new text is added and laid out.
				m_layoutInfos.ClearVolatiles();

				m_layoutInfos.Join(isVolatile: true, texts: Text);
				this.UpdateTextLayout(m_layoutInfos[Text]);

				// With AutoSize, the control may have to grow, which PerformLayout handles;
				// otherwise only the current entry's results are copied.
				if (AutoSize)
				{
					this.UpdateLayout();
				}
				else
				{
					this.SetTextLayoutFromCurrentText();
				}

				this.Refresh();
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			HandleTextChanged();

			base.OnTextChanged(e);
		}

		private void OnFontSizeAtWhichToUseRegularStyleChanged()
		{
			UpdateLayout();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			this.UpdateLayout();

			base.OnFontChanged(e);
		}

		protected virtual void OnTextRenderingHintChanged()
		{
			this.UpdateLayout();
			this.Refresh();
		}

		protected virtual void OnMinimumSizeChanged()
		{
			this.UpdateLayout();
			this.Refresh();
		}

		protected virtual void OnMaximumSizeChanged()
		{
			this.UpdateLayout();
			this.Refresh();
		}

		protected virtual void OnPinTextLayoutChanged()
		{
			this.UpdateLayout();
			this.Refresh();
		}

		protected virtual void OnLayoutVisibilityChanged()
		{
			// Each _ShowText or Enabled change below could refresh; refresh stays suspended until
			// all of them are applied.
			this.SuspendRefresh();

			switch (this._LayoutVisibility)
			{
				case LayoutVisibility.Normal:
				case LayoutVisibility.Show:
				case LayoutVisibility.Visible:
					this._ShowText = ShowMode.DesignerAndRuntime;
					break;
				case LayoutVisibility.Hide:
				case LayoutVisibility.Hidden:
				case LayoutVisibility.Invisible:
				case LayoutVisibility.Collapsed:
					this._ShowText = ShowMode.DontShow;
					break;
				case LayoutVisibility.NormalEnabled:
					this._ShowText = ShowMode.DesignerAndRuntime;
					this.Enabled = true;
					break;
				case LayoutVisibility.PlaceHolder:
					this.Enabled = false;
					this._ShowText = ShowMode.DontShow;
					break;
				default:
					// Any enum value not listed above throws IllegalDefaultCase.
					throw new IllegalDefaultCase(this._LayoutVisibility);
			}

			this.ResumeRefresh();
		}

		protected virtual void OnTextAlignChanged()
		{
			this.UpdateLayout();
			this.Refresh();
		}

		private void OnTextRotationChanged()
		{
			this.SuspendLayout();
			this.SuspendRefresh();

			this.UpdateLayout();
			this.Refresh();

			// Only in the designer, the rendering hint follows the rotation: ClearTypeGridFit
			// upright or upside down, AntiAliasGridFit at 90 or 270 degrees, because ClearType
			// relies on horizontal subpixel order.
			if (this.DesignMode)
			{
				if (this._TextRotation == Misc.Enumerations.CardinalRotation.None ||
					this._TextRotation == Misc.Enumerations.CardinalRotation.R180)
				{
					this._TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
				}
				else
				{
					this._TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
				}
			}

			this.ResumeLayout();
			this.ResumeRefresh();
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			this.UpdateLayout();

			base.OnSizeChanged(e);
		}

		protected override void OnPaddingChanged(EventArgs e)
		{
			this.UpdateLayout();
			this.Refresh();

			base.OnPaddingChanged(e);
		}

		protected virtual void OnMinFontSizeChanged()
		{
			this.UpdateLayout();
			this.Refresh();
		}

		private void OnUseEqualVerticalSpacingChanged()
		{
			this.UpdateLayout();
			this.Refresh();
		}

		protected virtual void OnLineSkipChanged()
		{
			this.UpdateLayout();
			this.Refresh();
		}

		protected virtual void OnAutoAdjustFontSizeChanged()
		{
			this.UpdateLayout();
			this.Refresh();
		}

		private ContentAlignment EffectiveTextAlign
		{
			get
			{
				return TextAlign;
			}
		}

		private bool LeftAlign
		{
			get
			{
				ContentAlignment alignment = this.EffectiveTextAlign;
				// ContentAlignment values are distinct single bits, so each test checks whether
				// the alignment is one of the three values in a column or row.
				return
					(alignment & ContentAlignment.TopLeft) == ContentAlignment.TopLeft ||
					(alignment & ContentAlignment.MiddleLeft) == ContentAlignment.MiddleLeft ||
					(alignment & ContentAlignment.BottomLeft) == ContentAlignment.BottomLeft;
			}
		}
		private bool RightAlign
		{
			get
			{
				ContentAlignment alignment = this.EffectiveTextAlign;
				return
					(alignment & ContentAlignment.TopRight) == ContentAlignment.TopRight ||
					(alignment & ContentAlignment.MiddleRight) == ContentAlignment.MiddleRight ||
					(alignment & ContentAlignment.BottomRight) == ContentAlignment.BottomRight;
			}
		}

		private bool HCenterAlign
		{
			get
			{
				ContentAlignment alignment = this.EffectiveTextAlign;
				return
					(alignment & ContentAlignment.TopCenter) == ContentAlignment.TopCenter ||
					(alignment & ContentAlignment.MiddleCenter) == ContentAlignment.MiddleCenter ||
					(alignment & ContentAlignment.BottomCenter) == ContentAlignment.BottomCenter;
			}
		}
		private bool TopAlign
		{
			get
			{
				ContentAlignment alignment = this.EffectiveTextAlign;
				return
					(alignment & ContentAlignment.TopLeft) == ContentAlignment.TopLeft ||
					(alignment & ContentAlignment.TopCenter) == ContentAlignment.TopCenter ||
					(alignment & ContentAlignment.TopRight) == ContentAlignment.TopRight;
			}
		}
		private bool VCenterAlign
		{
			get
			{
				ContentAlignment alignment = this.EffectiveTextAlign;
				return
					(alignment & ContentAlignment.MiddleLeft) == ContentAlignment.MiddleLeft ||
					(alignment & ContentAlignment.MiddleCenter) == ContentAlignment.MiddleCenter ||
					(alignment & ContentAlignment.MiddleRight) == ContentAlignment.MiddleRight;
			}
		}
		private bool BottomAlign
		{
			get
			{
				ContentAlignment alignment = this.EffectiveTextAlign;
				return
					(alignment & ContentAlignment.BottomLeft) == ContentAlignment.BottomLeft ||
					(alignment & ContentAlignment.BottomCenter) == ContentAlignment.BottomCenter ||
					(alignment & ContentAlignment.BottomRight) == ContentAlignment.BottomRight;
			}
		}

		private void UpdateTextLayout()
		{
			// Copies the entries first, because UpdateTextLayout(info) may lead to changes in the
			// table while it is being enumerated.
			List<LayoutInfo> infos = new List<LayoutInfo>(this.m_layoutInfos.Count);
			infos.AddRange(m_layoutInfos);
			foreach (LayoutInfo info in infos)
			{
				this.UpdateTextLayout(info);
			}

			SetTextLayoutFromCurrentText();
		}


		private void UpdateLayout()
		{
			// Calls made during OnLayout, such as from OnSizeChanged after Size is set, are
			// dropped to avoid recursion.
			if (m_isInsideOnLayout)
			{
				return;
			}

			UpdateLayout(false);
		}

		private void UpdateLayout(bool forceLayout)
		{
			// When suspended, the call is recorded with MarkHit and skipped unless forceLayout is
			// true.
			if (m_suspendUpdateLayout.Suspended)
			{
				m_suspendUpdateLayout.MarkHit();
				if (false == forceLayout)
				{
					return;
				}
			}

			// With AutoSize, PerformLayout goes through OnLayout so the control can resize;
			// otherwise the texts are laid out for the current size.
			if (AutoSize)
			{
				PerformLayout();
			}
			else
			{
				UpdateTextLayout();
			}
		}

		/// <summary>
		/// Copies the current text's layout results from its LayoutInfo into the control's own
		/// lists, which RenderText and _TextBounds read.
		/// </summary>
		private void SetTextLayoutFromCurrentText()
		{
			// Ensures the current text has an entry and a layout, e.g. after ClearLayoutTexts or
			// before any text change has been handled.
			if (false == m_layoutInfos.Contains(this.Text))
			{
				m_layoutInfos.Join(isVolatile: true, texts: this.Text);
				this.UpdateTextLayout(m_layoutInfos[Text]);
			}

			_LineBounds.Clear();
			_LineBounds.AddRange(m_layoutInfos.GetLineBounds(this.Text));

			_TextOffsets.Clear();
			_TextOffsets.AddRange(m_layoutInfos.GetTextOffsets(this.Text));

			_WrappedText = m_layoutInfos.GetWrappedText(this.Text);
			_AdjustedFont = m_layoutInfos.GetAdjustedFont(this.Text);

			// Checks that every wrapped line has one rectangle and one offset; if both counts
			// differ, the later check sets the index to 1.
			int postConditionViolatedAtIndex = -1;

			if (_LineBounds.Count != _TextOffsets.Count)
			{
				postConditionViolatedAtIndex = 0;
			}
			if (_LineBounds.Count != _WrappedText.Count)
			{
				postConditionViolatedAtIndex = 1;
			}

			if (postConditionViolatedAtIndex >= 0)
			{
				throw new PostConditionFailed("Failed at index:" + postConditionViolatedAtIndex);
			}
		}
		
		/// <summary>
		/// In AutoResume mode, or in the designer, this ends the BeginUpdate left open by
		/// the constructor. In the other mode the owner has to call EndUpdate itself.
		/// </summary>
		public void CheckResumeSuspendedCreation()
		{
			// In the designer the pending update is always closed, whatever mode is set, so the
			// control still renders there.
			if (this._CreateSuspended == SuspendedCreationMode.AutoResume || m_isDesignTime)
			{
				if (this._CreateSuspended_EndUpdatePending)
				{
					this.EndUpdate();
				}
			}
		}

		/// <summary>
		/// base.OnCreateControl runs first so the handle exists before the deferred layout measures
		/// text.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			if (m_doLayoutOnCreate)
			{
				PerformLayout();
			}

			CheckResumeSuspendedCreation();
		}

		#region CreateGraphics
		/// <summary>
		/// Hides Control.CreateGraphics so that measuring works even before the control is shown:
		/// it creates the control and, if needed, its handle first, then applies the rendering
		/// hint.
		/// </summary>
		public new Graphics CreateGraphics()
		{
			if (false == (this.Created))
			{
				this.CreateControl(); // OnCreateControl() gets called at end of it
				if (false == (this.IsHandleCreated))
				{
					this.CreateHandle();
				}
			}
			Graphics g = base.CreateGraphics();
			g.TextRenderingHint = _TextRenderingHint;
			return g;
		}
		#endregion CreateGraphics

		/// <summary>
		/// Recenters the first line of a pinned layout for the given text without rewrapping, e.g.
		/// width 200, padding 10 on each side and a 60 px text put the line at x = 10 + 90 - 30 =
		/// 70.
		/// </summary>
		public void CenterPinnedText_Horizontally(string text)
		{
			if (false == _PinTextLayout)
			{
				return;
			}

			if (!Created)
			{
				return;
			}

			// Creates a single placeholder line when no layout exists yet, so the index-0 updates
			// below have an entry.
			if (0 == _TextOffsets.Count)
			{
				_TextOffsets.Add(new PointF());
				_LineBounds.Add(new RectangleF());
			}

			using (Graphics g = this.CreateGraphics())
			{
				RectangleF bounds = MeasureText(g, text, _AdjustedFont);

				PointF textOffset = _TextOffsets[0];
				// The negative measured X cancels the glyph's left offset inside its box, so
				// drawing starts at the visible ink.
				textOffset.X = -bounds.X;
				_TextOffsets[0] = textOffset;

				Padding paddingRotated = CoordinateTransforms.RotatePadding(this._TextRotation, this.Padding);
				Size sizeRotated = CoordinateTransforms.RotateSize(this._TextRotation, this.Size);
				int widthRotated = sizeRotated.Width;

				bounds.X = (float)(int)Math.Round(paddingRotated.Left + (widthRotated - paddingRotated.Left - paddingRotated.Right) / 2f - bounds.Width / 2f);
				RectangleF lineBounds = _LineBounds[0];
				lineBounds.X = bounds.X;
				_LineBounds[0] = lineBounds;
			}
		}

		/// <summary>
		/// In number mode, LayoutHelper measures digits so positions line up by the TextAlign;
		/// otherwise it returns the exact bounds of the ink.
		/// </summary>
		private RectangleF MeasureText(Graphics g, string text, Font font)
		{
			if (_IsNumber)
			{
				return LayoutHelper.MeasureTextAsNumberF(g, text, font, TextAlign);
			}
			else
			{
				return LayoutHelper.MeasureTextExactF(g, text, font);
			}
		}

		/// <summary>
		/// Lays out one text: works out the area available inside the padding, wraps the text and
		/// shrinks the font if needed, measures each line, then positions the lines with
		/// ReAlignText.
		/// </summary>
		private void UpdateTextLayout(LayoutInfo info)
		{
			using (Graphics g = this.CreateGraphics())
			{
				g.TextRenderingHint = this._TextRenderingHint;

				Padding paddingRotated = CoordinateTransforms.RotatePadding(this._TextRotation, this.Padding);
				int paddingWidth = paddingRotated.Left + paddingRotated.Right;
				int paddingHeight = paddingRotated.Top + paddingRotated.Bottom;

				Size availableTextAreaSize; // RHS of constraints for text
				// With AutoSize, the limit comes from MaximumSize; a zero dimension stays zero
				// rather than being reduced by padding, and a positive one is clamped to at least
				// 1 after padding.
				if (AutoSize)
				{
					availableTextAreaSize = CoordinateTransforms.RotateSize(this._TextRotation, MaximumSize);
					if (availableTextAreaSize.Width != 0)
					{
						availableTextAreaSize.Width -= paddingWidth;
						if (availableTextAreaSize.Width < 1)
						{
							availableTextAreaSize.Width = 1;
						}
					}
					if (availableTextAreaSize.Height != 0)
					{
						availableTextAreaSize.Height -= paddingHeight;
						if (availableTextAreaSize.Height < 1)
						{
							availableTextAreaSize.Height = 1;
						}
					}
				}
				else
				{
					// Without AutoSize, the current size is the limit, e.g. 100x30 with 5 px
					// padding on every side leaves 90x20; it never goes below 1x1.
					availableTextAreaSize = CoordinateTransforms.RotateSize(this._TextRotation, this.Size);
					availableTextAreaSize.Width -= paddingWidth;
					availableTextAreaSize.Height -= paddingHeight;

					if (availableTextAreaSize.Width < 1)
					{
						availableTextAreaSize.Width = 1;
					}
					if (availableTextAreaSize.Height < 1)
					{
						availableTextAreaSize.Height = 1;
					}
				}

				// Adjust font size etc. to fit the constraints
				List<string> wrappedText_out;
				// The shrink search starts at Font and steps down toward m_minFontSize, returning
				// both the chosen font and its wrapped lines; otherwise the text is only wrapped
				// at the available width.
				if (_AutoAdjustFontSize)
				{
					info.AdjustedFont = LayoutHelper.ReduceFontSizeV2(g, info.Text, this.Font, m_minFontSize, _FontSizeTryStep_points, m_fontSizeAtWhichToUseRegularStyle_points,
						availableTextAreaSize, out wrappedText_out, m_lineSkip_em, this.MeasureText);
				}
				else
				{
					info.AdjustedFont = this.Font;
					wrappedText_out = LayoutHelper.WordWrapV2(g, info.Text, this.Font, availableTextAreaSize.Width, this.MeasureText);
				}
				info.WrappedText = wrappedText_out;
				// Each line is measured with the adjusted font, so MeasuredWrappedText always has
				// one rectangle per wrapped line.
				info.MeasuredWrappedText.Clear();

				for (int i = 0; i < info.WrappedText.Count; i++)
				{
					RectangleF wrappedTextBounds = this.MeasureText(g, info.WrappedText[i], info.AdjustedFont);
					info.MeasuredWrappedText.Add(wrappedTextBounds);
				}

				// Equal spacing replaces each measured line height with one height worked out from
				// the font family's cell ascent and em height, so lines are spaced the same
				// however their glyphs reach.
				if (_UseEqualVerticalSpacing)
				{
					var font = info.AdjustedFont;
					int unitsTofirstBaseLineEast = font.FontFamily.GetCellAscent(font.Style);
					int emHeight = font.FontFamily.GetEmHeight(font.Style);

					#region FP
					float noSkipHeightInPixels;
					{
						// to pixels
						float fEmHeightInPixels;
						{
							// Depends on the font size.
							float fFontSizePoints = font.SizeInPoints;

							var skip = fFontSizePoints;

							skip += _LineSkip_em;

							float fResolutionDPI = g.DpiY;
							float fInchesPerPoint = 72 / fResolutionDPI;

							var fEmHeightInPoints = emHeight / skip;

							float fEmHeightInInches = fEmHeightInPoints * fInchesPerPoint;

							var temp = (fEmHeightInInches);

							fEmHeightInPixels = temp;
						}

						noSkipHeightInPixels = (int)(unitsTofirstBaseLineEast / fEmHeightInPixels);
					}
					#endregion

					for (int i = 0; i < info.MeasuredWrappedText.Count; i++)
					{
						RectangleF wrappedTextBounds = info.MeasuredWrappedText[i];
						wrappedTextBounds.Height = (float)noSkipHeightInPixels;
						info.MeasuredWrappedText[i] = wrappedTextBounds;
					}
				}

				// Positioning needs the final fonts and heights, so it runs after measuring,
				// within the same Graphics.
				ReAlignText(g, info);
			}

			Invalidate();
		}

		private void ReAlignText()
		{
			using (Graphics g = this.CreateGraphics())
			{
				g.TextRenderingHint = this._TextRenderingHint;

				foreach (LayoutInfo info in m_layoutInfos)
				{
					ReAlignText(g, info);
				}
			}
		}

		/// <summary>
		/// Places each measured line in the control according to TextAlign and the padding, records
		/// the offset that cancels the measured ink origin, and stores the union of the lines as
		/// the entry's TextBounds.
		/// </summary>
		private void ReAlignText(Graphics g, LayoutInfo info)
		{
			info.LineBounds.Clear();
			info.TextOffsets.Clear();

			Padding padding = this.Padding;
			Size size = this.Size;

			// At 90 or 270 degrees, padding is shifted by half the difference between width and
			// height, e.g. 40x100 gives (40 - 100) / 2 = -30.
			int paddingShrinkage = 0;
			switch (_TextRotation)
			{
			case Misc.Enumerations.CardinalRotation.R90:
			case Misc.Enumerations.CardinalRotation.R270:
				paddingShrinkage = (this.Width - this.Height) / 2;
				break;
			}

			int widthRotated = size.Width;
			int heightRotated = size.Height;

			// These vars are used to keep track of what the _AdjustedFont text bounding box would be
			float minX = widthRotated;
			float maxX = float.MinValue;
			float minY = heightRotated;
			float maxY = float.MinValue;

			// The line gap is in em, so it scales with the adjusted font: 0.1 em at a 16 px font
			// is 1.6 px.
			float fontSizeInPixels = LayoutHelper.PointsToPixels(g, info.AdjustedFont.SizeInPoints);
			float skipInPixels = this._LineSkip_em * fontSizeInPixels;

			#region Height
			// Total block height is the sum of the line heights plus one gap between each pair of
			// lines, with no gap after the last.
			var wrappedTextBounds = new List<RectangleF>(info.WrappedText.Count);
			float height = 0;
			for (int i = 0; i < info.WrappedText.Count; i++)
			{
				RectangleF bounds = info.MeasuredWrappedText[i];
				wrappedTextBounds.Add(bounds);

				height += bounds.Height;
				if (i < info.WrappedText.Count - 1)
				{
					height += skipInPixels;
				}
			}
			#endregion Height

			// Vertical centering example: two 15 px lines with a 1.6 px gap make 31.6 px; in a 40
			// px control with no padding, y = round(20 - 15.8) = 4.
			float y = 0;
			if (TopAlign)
			{
				y = padding.Top - paddingShrinkage;
			}
			else if (VCenterAlign)
			{
				y = (int)Math.Round(padding.Top + (heightRotated - padding.Bottom - padding.Top) / 2.0f - height / 2.0f);
			}
			else if (BottomAlign)
			{
				y = (int)Math.Round(heightRotated - padding.Bottom - height) + paddingShrinkage;
			}

			for (int i = 0; i < info.WrappedText.Count; i++)
			{
				var lineBounds = wrappedTextBounds[i];

				// Init
				PointF offset = new PointF(-lineBounds.X, -lineBounds.Y);
				// Drawing at the line's position plus this offset puts the ink, not the measured
				// box origin, at the line's position.
				info.TextOffsets.Add(offset);

				#region BoundsX
				if (LeftAlign)
				{
					lineBounds.X = padding.Left + paddingShrinkage;
				}
				else if (RightAlign)
				{
					lineBounds.X = (int)Math.Round(widthRotated - padding.Right - lineBounds.Width) - paddingShrinkage;
				}
				else if (HCenterAlign)
				{
					// Horizontal centering example: width 200, padding 10 on each side, a 50 px
					// line gives 10 + 90 - 25 = 75.
					lineBounds.X = (int)Math.Round(padding.Left + (widthRotated - padding.Left - padding.Right) / 2.0f - lineBounds.Width / 2.0f);
				}
				#endregion BoundsX
				#region BoundsY
				lineBounds.Y = y;
				// The next line starts below this one's bottom plus the gap, so lines never
				// overlap.
				y = lineBounds.Bottom + skipInPixels;
				#endregion BoundsY

				info.LineBounds.Add(lineBounds);

				// These vars here are used to keep track of what the _AdjustedFont text bounding box would be
				if (minX > lineBounds.Left)
				{
					minX = lineBounds.Left;
				}
				if (maxX < lineBounds.Right)
				{
					maxX = lineBounds.Right;
				}
				if (minY > lineBounds.Top)
				{
					minY = lineBounds.Top;
				}
				if (maxY < lineBounds.Bottom)
				{
					maxY = lineBounds.Bottom;
				}
			}

			// The bounds are rounded outward, so the integer rectangle always covers all
			// fractional line rectangles.
			int left = (int)Math.Floor(minX);
			int top = (int)Math.Floor(minY);
			int right = (int)Math.Ceiling(maxX);
			int bottom = (int)Math.Ceiling(maxY);
			info.TextBounds = new Rectangle(left, top, right - left, bottom - top);
		}

		/// <summary>
		/// Decides whether a ShowMode applies, using the design-time flag captured in the
		/// constructor.
		/// </summary>
		private bool ShowGraphics(ShowMode mode)
		{
			bool show = false;
			switch (mode)
			{
				case ShowMode.DontShow:
					show = false;
					break;
				case ShowMode.DesignerOnly:
					show = m_isDesignTime;
					break;
				case ShowMode.RuntimeOnly:
					show = !m_isDesignTime;
					break;
				case ShowMode.DesignerAndRuntime:
					show = true;
					break;
			}
			return show;
		}

		/// <summary>
		/// Replaces all kept texts with the given ones, adds the current text as volatile unless it
		/// is already among them, and relays out all of them.
		/// </summary>
		public void SetLayoutTexts(params string[] texts)
		{
			m_layoutInfos.Set(texts);
			m_layoutInfos.Join(isVolatile: true, texts: this.Text);
			this.UpdateTextLayout();
		}

		/// <summary>Adds texts whose layouts are kept, beside those already registered.</summary>
		public void JoinLayoutText(params string[] texts)
		{
			m_layoutInfos.Join(false, texts);
			this.UpdateTextLayout();
		}

		/// <summary>Drops the registered texts; only the current text is laid out.</summary>
		public void ClearLayoutTexts()
		{
			m_layoutInfos.Clear();
			m_layoutInfos.Join(isVolatile: true, texts: this.Text);
			this.UpdateTextLayout();
		}

		/// <summary>
		/// Auto-sizes once to measure, then switches AutoSize off and fixes the bounds: width taken
		/// from the parent's width, height kept unless the measured one is larger or reduction is
		/// allowed.
		/// </summary>
		public void PerformLayoutAsTitleLabel(bool allowReduceHeight)
		{
			int containerWidth = this.Parent != null ? this.Parent.Width : 0;
			int parentWidth = this.Parent != null ? this.Parent.Width : 0;
			int top = this.Top;
			int height = this.Height;
			this.AutoSize = true;
			int width = this.Width;
			if (width < containerWidth)
			{
				width = containerWidth;
			}
			if (width > parentWidth)
			{
				width = parentWidth;
			}
			int height2 = this.Height;
			if (allowReduceHeight)
			{
				height = height2;
			}
			else if (height2 > height)
			{
				height = height2;
			}
			this.AutoSize = false;
			int extraWidthPerSide = 0;

			if (this.MaximumSize.Width != 0)
			{
				if (this.MaximumSize.Width < width)
				{
					// When the width exceeds MaximumSize.Width, the label is shifted right by half
					// the excess, e.g. 300 wide against 200 starts at x = 50.
					extraWidthPerSide = (width - this.MaximumSize.Width) / 2;
					width = this.MaximumSize.Width;
				}
			}
			// Anchoring is cleared while the bounds are set, then top, left and right anchors are
			// set so the label stretches with its parent.
			this.Anchor = AnchorStyles.None;
			this.Bounds = new Rectangle(extraWidthPerSide, top, width, height);
			this.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		}
		public void PerformLayoutAsTitleLabel()
		{
			this.PerformLayoutAsTitleLabel(false);
		}

		/// <summary>
		/// Measures the auto-sized size by toggling AutoSize on, then restores AutoSize, the bounds
		/// (when AutoSize was off) and the anchor.
		/// </summary>
		public Size GetPreferredSize()
		{
			AnchorStyles prevAnchor = this.Anchor;
			this.Anchor = AnchorStyles.None;
			Rectangle prevBounds = this.Bounds;
			bool oldAutoSize = this.AutoSize;
			// Turning AutoSize on runs OnLayout through UpdateLayout, so Width and Height hold the
			// fitted size right after.
			this.AutoSize = true;
			int width = this.Width;
			int height = this.Height;
			this.AutoSize = oldAutoSize;
			if (oldAutoSize == false)
			{
				this.Bounds = prevBounds;
			}
			if (prevAnchor != this.Anchor)
			{
				this.Anchor = prevAnchor;
			}
			return new Size(width, height);
		}

		/// <summary>
		/// Same measuring approach for a given rotation and padding, restoring both afterwards;
		/// refresh stays suspended so the temporary state is never painted.
		/// </summary>
		public Size GetPreferredSize(Misc.Enumerations.CardinalRotation rotation, Padding padding)
		{
			AnchorStyles oldAnchor = this.Anchor;
			this.Anchor = AnchorStyles.None;
			Rectangle prevBounds = this.Bounds;
			Misc.Enumerations.CardinalRotation oldRotation = this._TextRotation;
			Padding oldPadding = this.Padding;
			TextRenderingHint oldHint = this._TextRenderingHint;

			this.SuspendLayout();
			this.SuspendRefresh();

			bool oldAutoSize = this.AutoSize;
			// Fields are written directly to skip the property setters, so OnTextRotationChanged
			// does not run its relayout and hint logic; Padding goes through its setter and relays
			// out.
			this.m_textRotation = rotation;
			this.Padding = padding;
			this.m_textRenderingHint = rotation == Misc.Enumerations.CardinalRotation.None || rotation == Misc.Enumerations.CardinalRotation.R180 ?
				TextRenderingHint.ClearTypeGridFit : TextRenderingHint.AntiAliasGridFit;
			this.AutoSize = true;
			PerformLayout();
			this.ResumeLayout( true );

			int width = this.Width;
			int height = this.Height;

			this.SuspendLayout();

			this.m_textRotation = oldRotation;
			this.Padding = oldPadding;
			this.m_textRenderingHint = oldHint;
			AutoSize = oldAutoSize;
			if ( oldAutoSize )
			{
				PerformLayout();
			}

			this.ResumeLayout();

			if ( !oldAutoSize )
			{
				this.Bounds = prevBounds;
			}
			if ( oldAnchor != this.Anchor )
			{
				this.Anchor = oldAnchor;
			}
			this.ResumeRefresh();
			
			return new Size( width, height );
		}

		#region ICanApplyAsControlTemplate Implementation		

		[Description("Specifies the desired (clockwise) text rotation.")]
		[DefaultValue(Misc.Enumerations.CardinalRotation.None)]
		[RefreshProperties(RefreshProperties.All)]
		public Misc.Enumerations.CardinalRotation _TextRotation
		{
			get
			{
				return m_textRotation;
			}
			set
			{
				bool changed = this._TextRotation != value;

				m_textRotation = value;

				if (changed)
				{
					OnTextRotationChanged();
				}
			}
		}


		/// <summary>
		/// A color from the per-control override wins; otherwise the provider's forced colors are
		/// used, and no provider gives null.
		/// </summary>
		private Color? ForcedForeColor
		{
			get
			{
				Color? retVal = this.m_forcedColorSetOverride == null ? null : this.m_forcedColorSetOverride.ForeColor_;
				if (retVal == null)
				{
					return
						this.m_forcedColorsProvider == null ? (Color?)null :
						(this.m_forcedColorsProvider.ForcedColors ?? Misc.Colors.ControlColorSet.Empty).ForeColor_;
				}

				return retVal;
			}
		}

		/// <summary>
		/// Raises OnForeColorChanged only when the effective ForeColor actually changes, not merely
		/// when the override changes.
		/// </summary>
		public void SetForcedForeColor(Color? newForcedForeColor_)
		{
			if (Misc.Colors.ControlColorSet.ChangedByForeColor(this.m_forcedColorSetOverride, newForcedForeColor_))
			{
				Color prevColor = this.ForeColor;

				this.m_forcedColorSetOverride = Misc.Colors.ControlColorSet.ChangeForeColor(this.m_forcedColorSetOverride, newForcedForeColor_);

				Color newColor = this.ForeColor;
				if (prevColor != newColor)
				{
					this.OnForeColorChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Walks up from the direct parent and keeps the first ancestor implementing IForcedColors;
		/// with none, the provider becomes null.
		/// </summary>
		public void CheckForcedColors()
		{
			Control parent = this.Parent;
			IForcedColors provider = parent as IForcedColors;
			while (parent != null && provider == null)
			{
				provider = parent as IForcedColors;
				parent = parent.Parent;
			}

			m_forcedColorsProvider = provider;
		}


		/// <summary>
		/// The forced color, when present, hides the stored base ForeColor, which the setter still
		/// changes.
		/// </summary>
		public override Color ForeColor
		{
			get
			{
				Color? retVal = ForcedForeColor;
				return retVal == null ? base.ForeColor : retVal.Value;
			}
			set
			{
				base.ForeColor = value;
			}
		}
		#endregion ICanApplyAsControlTemplate Implementation		

		#region Painting
		/// <summary>
		/// Draws each wrapped line of the current text at its line position plus offset, inside a
		/// rotation around the control's center, then the optional diagnostic outlines.
		/// </summary>
		public void RenderText(Graphics g)
		{
			GraphicsState prev = null;

			#region Rotate

			// Get actual size  after Size has been set to necessary rect accommodating the text
			Size sizeRotated = CoordinateTransforms.RotateSize(this._TextRotation, this.Size);
			int widthRotated = sizeRotated.Width;
			int heightRotated = sizeRotated.Height;

			// Rotation turns around the control's center: move the origin there, rotate, move
			// back, with integer halves of the size.
			if (_TextRotation != Misc.Enumerations.CardinalRotation.None)
			{
				prev = g.Save();

				// Move to center of control.
				g.TranslateTransform((float)(Width / 2), (float)(Height / 2));
				// Rotate
				g.RotateTransform((float)CoordinateTransforms.GetRotationAngle_deg(this._TextRotation));
				// Move back
				g.TranslateTransform((float)(-Width / 2), (float)(-Height / 2));
			}
			#endregion Rotate

			if (ThemesHelper.Is6i)
			{
				ForeColor = ThemesHelper.PelbezoBlueText;
			}

			// Disabled labels use the color set through SetDisabledForeColor, not a system color.
			Color color = Enabled ? ForeColor : m_disabledForeColor;
			using (Brush textBrush = new SolidBrush(color))
			{
				List<RectangleF> boundsList = this._LineBounds;
				// If the line lists do not match the wrapped line count, every line gets the full
				// rotated area and a zero offset, so drawing never indexes past a list.
				if (boundsList.Count != _WrappedText.Count)
				{
					boundsList = new List<RectangleF>(_WrappedText.Count);
					for (int i = 0; i < _WrappedText.Count; i++)
					{
						boundsList.Add(new RectangleF(0, 0, widthRotated, heightRotated));
					}
				}
				List<PointF> offsets = _TextOffsets;
				if (_TextOffsets.Count != _WrappedText.Count)
				{
					offsets = new List<PointF>(_WrappedText.Count);
					for (int i = 0; i < _WrappedText.Count; i++)
					{
						offsets.Add(new PointF());
					}
				}
				bool showTextOutline = ShowGraphics(_ShowTextOutline);
				bool showBorderOutiline = ShowGraphics(_ShowBorderOutline);
				bool showText = ShowGraphics(_ShowText);

				for (int i = 0; i < _WrappedText.Count; i++)
				{
					RectangleF bounds = boundsList[i];
					PointF offset = offsets[i];
					if (showText)
					{
						RectangleF rect = new RectangleF(bounds.X + offset.X, bounds.Y + offset.Y, bounds.Width, bounds.Height);
						if (_IsNumber)
						{
							using(StringFormat sf = new StringFormat(StringFormat.GenericTypographic))   // (a copy: under Mono the generic format is one shared object, which its text boxes draw with)
							{
								// In number mode, lines are bottom-aligned in their rectangle,
								// except for TopRight, which aligns them at the top; NoWrap and
								// NoClip keep digits on one line.
								sf.LineAlignment = StringAlignment.Far;
								sf.Alignment = StringAlignment.Near;
								if (this.TextAlign == ContentAlignment.TopRight)
								{
									sf.LineAlignment = StringAlignment.Near;
								}

								sf.FormatFlags = StringFormatFlags.FitBlackBox | StringFormatFlags.NoWrap | StringFormatFlags.NoClip;

								g.DrawString(_WrappedText[i], _AdjustedFont, textBrush, rect, sf);

							}
						}
						else
						{
							g.DrawString(_WrappedText[i], _AdjustedFont, textBrush, rect.X, rect.Y);
						}
					}
					// DrawRectangle draws one pixel past the given width and height, so 1 is taken
					// off to keep the outline inside the line box.
					if (showTextOutline)
					{
						// Exclude coordinates to right on the little rectangle for a more exact appearance
						float w = bounds.Width;
						float h = bounds.Height;
						if (w >= 1)
							w--;
						if (h >= 1)
							h--;
						g.DrawRectangle(Pens.Red, bounds.X, bounds.Y, w, h);
					}
				}
				if (showTextOutline)
				{
					// Exclude coordinates to right on the little rectangle for a more exact appearance
					int w = _TextBounds.Width;
					int h = _TextBounds.Height;
					if (w > 0)
						w--;
					if (h > 0)
						h--;
					g.DrawRectangle(Pens.Orange, _TextBounds.X, _TextBounds.Y, w, h);
				}

				// The state is restored before the border, so the border outline follows the
				// unrotated control edges.
				if (_TextRotation != Misc.Enumerations.CardinalRotation.None)
				{
					g.Restore( prev );
				}

				if ( showBorderOutiline )
				{
					// Exclude coordinates to right on the little rectangle for a more exact appearance
					int w = Width;
					int h = Height;
					if (w > 0)
						w--;
					if (h > 0)
						h--;

					g.DrawRectangle(
						Pens.Black, new Rectangle(0, 0, w, h));
				}
			}
		}
		#endregion Painting

		#region Paint Handling
		[DefaultValue( false )]
		public bool UserPaint { get; set; }

		/// <summary>The designers' name for UserPaint.</summary>
		[DefaultValue( false )]
		public bool _UserPaint { get { return UserPaint; } set { UserPaint = value; } }

		/// <summary>
		/// Unlike ShowGraphics, this reads the control's DesignMode, and any value not listed
		/// counts as showing.
		/// </summary>
		public bool IsShowing(ShowMode mode)
		{
			switch (mode)
			{
				default:
					return true;
				case ShowMode.DontShow:
					return false;
				case ShowMode.DesignerOnly:
					return this.DesignMode;
				case ShowMode.RuntimeOnly:
					return !this.DesignMode;
			}
		}

		/// <summary>
		/// With UseParentImage the parent's image is painted first, since the Opaque style leaves
		/// the background unpainted; base.OnPaint runs only when UserPaint is set, to raise Paint.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			#region Parent
			e.Graphics.TextRenderingHint = _TextRenderingHint;

			if (m_backgroundMode == BackgroundMode.UseParentImage)
			{
				m_painter.Paint(e.Graphics, null /* Clipping */);
			}
			#endregion Parent

			this.RenderText(e.Graphics);

			if (UserPaint)
				base.OnPaint(e);
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// UseParentImage does nothing here because OnPaint paints that background.
			if (this.m_backgroundMode == BackgroundMode.UseParentImage)
			{
			}
			else if (BackColor.A < 255 && Parent is IBackground)
			{
				// See-through over a parent that paints its own background: a copy of it, as in
				// UseParentImage (a transparent BackColor shows black there under Mono).
				m_painter.Paint(e.Graphics, null);
			}
			else
			{
				base.OnPaintBackground(e);
			}
		}

		protected virtual void OnBackgroundModeChanged(BackgroundMode newMode)
		{
		}
		#endregion Paint Handling

		/// <summary>
		/// Gives the control name, or the type name when the name is blank, followed by the trimmed
		/// text in quotes, e.g. "[PTransLabelV2] 'Hi'".
		/// </summary>
		public override string ToString()
		{
			string name = (this.Name ?? string.Empty).Trim();
			string text = "'" + (this.Text ?? string.Empty).Trim() + "'";
			if (string.IsNullOrEmpty(name))
			{
				name = this.GetType().Name;
			}
			return "[" + name + "] " + text;
		}

		/// <summary>
		/// Copies this label's layout settings to the target with its layout suspended, so the many
		/// setters below do not each relay out; one UpdateLayout follows.
		/// </summary>
		public void ApplyAsControlTemplate(PTransLabelV2 target)
		{
			target.SuspendUpdateLayout();

			ControlHelper.ApplyControlTemplate(this, target);

			target._AutoAdjustFontSize = this._AutoAdjustFontSize;
			target._BackgroundMode = this._BackgroundMode;
			target._CreateSuspended = this._CreateSuspended;
			target._FontSizeAtWhichToUseRegularStyle_points = this._FontSizeAtWhichToUseRegularStyle_points;
			target._FontSizeTryStep_points = this._FontSizeTryStep_points;
			target._IsNumber = this._IsNumber;
			target._LayoutVisibility = this._LayoutVisibility;
			target._LineSkip_em = this._LineSkip_em;
			target._MinFontSize_points = this._MinFontSize_points;
			target._ShowBorderOutline = this._ShowBorderOutline;
			target._ShowText = this._ShowText;
			target._ShowTextOutline = this._ShowTextOutline;
			target._TextRenderingHint = this._TextRenderingHint;
			target.TextAlign = this.TextAlign;
			target._UseEqualVerticalSpacing = this._UseEqualVerticalSpacing;

			target.UpdateLayout();

			target.ResumeUpdateLayout();
		}

		/// <summary>
		/// A target that is not a PTransLabelV2 fails the cast with InvalidCastException.
		/// </summary>
		void ICanApplyAsControlTemplate.ApplyAsControlTemplate(Control target)
		{
			this.ApplyAsControlTemplate((PTransLabelV2)target);
		}

		#region Dispose Implementation
		private bool disposed;
		/// <summary>
		/// Disposes the owned background painter once, then always lets the base class dispose.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( !disposed )
			{
				if ( disposing )
				{
					if ( m_painter != null )
					{
						m_painter.Dispose();
					}
				}

				disposed = true;
			}

			base.Dispose( disposing );
		}
		#endregion Dispose Implementation

		#region Nested type: LayoutInfo
		/// <summary>
		/// One text's layout: the font used, its wrapped lines, each line's measured box and final
		/// position, the ink offsets and the union of the lines.
		/// </summary>
		class LayoutInfo
		{
			public readonly string Text;
			public bool IsVolatile;

			public Font AdjustedFont;
			public List<string> WrappedText;
			public readonly List<RectangleF> LineBounds = new List<RectangleF>();
			public readonly List<PointF> TextOffsets = new List<PointF>();
			public readonly List<RectangleF> MeasuredWrappedText = new List<RectangleF>();
			public Rectangle TextBounds = new Rectangle();
			public LayoutInfo(string text, bool isVolatile)
			{
				this.Text = text;
				this.IsVolatile = isVolatile;
			}
		}
		#endregion

		#region Nested type: LayoutInfos
		/// <summary>
		/// Table of layouts keyed by text; volatile entries belong to the current text and are
		/// dropped by ClearVolatiles, while kept entries stay until Clear or Set.
		/// </summary>
		class LayoutInfos : System.Collections.Generic.IEnumerable<LayoutInfo>
		{
			public int Count
			{
				get
				{
					return m_texts.Count;
				}
			}

			public LayoutInfo this[string text]
			{
				get
				{
					return m_texts[text];
				}
			}

			public bool Contains(string text)
			{
				return m_texts.ContainsKey(text);
			}

			private readonly Dictionary<string, LayoutInfo> m_texts = new Dictionary<string,LayoutInfo>();
			private readonly PTransLabelV2 m_owner;
			public LayoutInfos(PTransLabelV2 owner)
			{
				m_owner = owner;
			}

			public void Clear()
			{
				m_texts.Clear();
			}

			/// <summary>
			/// Keys are collected first because a Dictionary cannot be changed while its keys are
			/// enumerated.
			/// </summary>
			public void ClearVolatiles()
			{
				var removeItems = new List<string>();
				foreach (string text in m_texts.Keys)
				{
					if (m_texts[text].IsVolatile)
					{
						removeItems.Add(text);
					}
				}
				foreach (string key in removeItems)
				{
					m_texts.Remove(key);
				}
			}

			public List<RectangleF> GetLineBounds(string text)
			{
				if (m_texts.ContainsKey(text))
				{
					return m_texts[text].LineBounds;
				}

				// Backup to emergency init:
				return new List<RectangleF>();
			}

			public List<PointF> GetTextOffsets(string text)
			{
				if (m_texts.ContainsKey(text))
				{
					return m_texts[text].TextOffsets;
				}

				// Backup to emergency init:
				return new List<PointF>();
			}

			public List<string> GetWrappedText(string text)
			{
				if (m_texts.ContainsKey(text))
				{
					return m_texts[text].WrappedText;
				}

				// Backup to emergency init:
				return new List<string>() { text };
			}

			public Font GetAdjustedFont(string text)
			{
				if (m_texts.ContainsKey(text))
				{
					return m_texts[text].AdjustedFont;
				}

				// Backup to emergency init:
				return m_owner.Font;
			}

			/// <summary>
			/// Union of the bounds of all entries, which is what OnLayout auto-sizes to; with no
			/// entries it returns the owner's whole client area.
			/// </summary>
			public Rectangle GetTextBounds()
			{
				if (Count == 0)
				{
					return new Rectangle(0, 0, m_owner.Width, m_owner.Height);
				}

				LayoutInfo[] infos = new LayoutInfo[Count];
				int i = 0;
				foreach (LayoutInfo info in this)
				{
					infos[i++] = info;
				}

				// Init
				Rectangle textBounds = infos[0].TextBounds;
				int min_x = textBounds.X;
				int min_y = textBounds.Y;
				int max_right = textBounds.Right;
				int max_bottom = textBounds.Bottom;

				for (int i_ = 1; i_ < infos.Length; i_++)
				{
					Rectangle bounds = infos[i_].TextBounds;
					int x = bounds.X;
					int y = bounds.Y;
					int right = bounds.Right;
					int bottom = bounds.Bottom;
					if (x < min_x)
						min_x = x;
					if (y < min_y)
						min_y = y;
					if (right > max_right)
						max_right = right;
					if (bottom > max_bottom)
						max_bottom = bottom;
				}

				return new Rectangle(min_x, min_y, max_right - min_x, max_bottom - min_y);
			}

			public void Set(params string[] texts)
			{
				this.Clear();
				this.Join(false, texts);
			}

			/// <summary>
			/// New texts get entries with the given flag; an existing entry is only ever promoted
			/// from volatile to kept, never demoted.
			/// </summary>
			public void Join(bool isVolatile, params string[] texts)
			{
				foreach (string text in texts)
				{
					if (false == m_texts.ContainsKey(text))
					{
						m_texts.Add(text, new LayoutInfo(text, isVolatile));
					}
					else if (isVolatile == false)
					{
						m_texts[text].IsVolatile = false;
					}
				}
			}

			#region IEnumerable<LayoutInfo> Implementation

			System.Collections.Generic.IEnumerator<LayoutInfo> System.Collections.Generic.IEnumerable<LayoutInfo>.GetEnumerator()
			{
				return m_texts.Values.GetEnumerator();
			}

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return m_texts.Values.GetEnumerator();
			}
			#endregion
		}
		#endregion
	}
}
