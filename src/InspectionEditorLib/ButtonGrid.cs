/*
 * A WinForms control that shows a grid of PButton controls built from a fixed layout table, and
 * raises _ButtonClicked with the clicked cell's tag string. UpdateGridLayout turns the layout
 * table into per-cell ButtonInfo records, which it keeps in a 2D array and in a dictionary keyed
 * by tag. ApplyInfo then makes each cell's button match its info, creating, updating or disposing
 * it. Buttons are only created once CompleteInit has run. EndInit always rebuilds the infos, but
 * it skips CompleteInit when _CreateSuspended is set outside design mode, so the owner must call
 * CompleteInit itself. Style setters push their changes to the existing buttons, and LayoutButtons
 * places each cell from its row and column index.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Collections.Generic;

using PopupDialogLib.PCommonControls;
using IntellispecResources;

namespace InspectionEditorLib
{
	/// <summary>
	/// Through ISupportInitialize, the grid is built in EndInit, after designer-set properties have
	/// been assigned, rather than in the empty constructor.
	/// </summary>
	public class ButtonGrid : Control, ISupportInitialize
	{
		/// <summary>
		/// Empty yields a single "X" button; NumPadWithNudges yields a 4x5 number pad with nudge,
		/// clear and apply keys.
		/// </summary>
		public enum GridLayout
		{
			Empty,
			NumPadWithNudges
		}
		
		public enum State
		{
			Enabled,
			Disabled,
			Hidden
		}
		
		/// <summary>
		/// Per-cell descriptions indexed [row, column], with null where a cell has no button. The
		/// array starts at 0x0, so every loop over it does nothing before the first layout.
		/// </summary>
		private ButtonInfo[,] m_infos = new ButtonInfo[0,0];
		
		/// <summary>
		/// Same shape as m_infos. A cell is null when it has no info or when no button has been
		/// created yet.
		/// </summary>
		private PButton[,] m_buttons = new PButton[0,0];
		/// <summary>
		/// m_nColumns and m_nRows are taken from the layout table, and the row/column loops assume
		/// they match both array sizes.
		/// </summary>
		private int m_nColumns;
		private int m_nRows;
		
		public class ButtonEventArgs : EventArgs
		{
			private readonly string m_tag;
			
			public string _Tag {get {return m_tag;}}
			
			public ButtonEventArgs(string tag)
			{
				this.m_tag = tag;
			}
		}
		/// <summary>
		/// Raised with the cell's tag, for example "7" or "ApplyAndExit". Only buttons made by
		/// MakeButton are wired to it.
		/// </summary>
		public event System.Action<ButtonGrid, ButtonEventArgs> _ButtonClicked;
		
		private Size m_buttonSize_pix = new Size(55, 55);
		[DefaultValue(typeof(Size), "55, 55")]
		public Size _ButtonSize_pix {
			get { return m_buttonSize_pix; }
			set {
				// Always lays the buttons out again, even when the size is unchanged.
				// LayoutButtons also resizes each button.
				m_buttonSize_pix = value;
				LayoutButtons();
			}
		}
		
		private int m_vspacing_pix = 10;
		[DefaultValue(10)]
		public int _VSpacing_pix {
			get { return m_vspacing_pix; }
			set {
				// Spacing feeds the position step. With the defaults, columns start at 0, 65, 130,
				// 195 and 260 (55 plus 10 per step).
				bool changed = (value != m_vspacing_pix);
				m_vspacing_pix = value;
				if(changed) LayoutButtons();
			}
		}
		
		private int m_hspacing_pix = 10;
		[DefaultValue(10)]
		public int _HSpacing_pix {
			get { return m_hspacing_pix; }
			set {
				bool changed = (value != m_hspacing_pix);
				m_hspacing_pix = value;
				if(changed) LayoutButtons();
			}
		}
		
		private PoolIcon m_buttonBackgroundPressed = PoolIcon.ButtonGrayPressed;
		public PoolIcon _ButtonBackgroundPressed {
			get { return m_buttonBackgroundPressed; }
			set {
				// UpdateButtonBackground reapplies these grid-wide backgrounds, but a cell's own
				// override still takes precedence.
				m_buttonBackgroundPressed = value;
				UpdateButtonBackground();
			}
		}
		
		private PoolIcon m_buttonBackgroundUnpressed = PoolIcon.ButtonGrayUnpressed;
		public PoolIcon _ButtonBackgroundUnpressed {
			get { return m_buttonBackgroundUnpressed; }
			set {
				m_buttonBackgroundUnpressed = value;
				UpdateButtonBackground();
			}
		}
		
		private PoolIcon m_buttonBackgroundDisabled;
		public PoolIcon _buttonBackgroundDisabled {
			get { return m_buttonBackgroundDisabled; }
			set {
				m_buttonBackgroundDisabled = value;
				UpdateButtonBackground();
			}
		}
		
		private PButton.ButtonState m_buttonDesignDisplay;
		public PButton.ButtonState _ButtonDesignDisplay {
			get { return m_buttonDesignDisplay; }
			set {
				// Only MakeButton copies this value onto a button.
				m_buttonDesignDisplay = value;
				UpdateButtonBackground();
			}
		}
		
		private Color m_buttonBackColor;
		public Color _ButtonBackColor {
			get { return m_buttonBackColor; }
			set {
				bool changed = m_buttonBackColor != value;
				m_buttonBackColor = value;
				// Defaults to Color.Empty, and CompleteInit pushes it to every button.
				if(changed) UpdateButtonBackColor();
			}
		}
		
		private Padding m_buttonPadding = new Padding(4, 0, 0, 0);
		[DefaultValue(typeof(Padding), "4, 0, 0, 0")]
		public Padding _ButtonPadding {
			get { return m_buttonPadding; }
			set {
				bool changed = (m_buttonPadding != value);
				m_buttonPadding = value;
				// This is the text padding for every button except "<=>", which always gets
				// (2,0,0,0) and centred text.
				if(changed) OnButtonPaddingChanged();
			}
		}
		
		private ImageLayout m_buttonBackgroundImageLayout = ImageLayout.Stretch;
		[DefaultValue(ImageLayout.Stretch)]
		public ImageLayout _ButtonBackgroundImageLayout {
			get { return m_buttonBackgroundImageLayout; }
			set {
				bool changed = m_buttonBackgroundImageLayout != value;
				m_buttonBackgroundImageLayout = value;
				if(changed) UpdateButtonBackgroundImageLayout();
			}
		}
		
		private GridLayout m_GridLayout = GridLayout.NumPadWithNudges;
		[DefaultValue(GridLayout.NumPadWithNudges)]
		public GridLayout _GridLayout {
			get { return m_GridLayout; }
			set {
				bool changed = (m_GridLayout != value);
				m_GridLayout = value;
				// A change rebuilds all infos and disposes the old buttons; new buttons only
				// appear if init has already completed.
				if(changed) UpdateGridLayout();
			}
		}
		
		/// <summary>
		/// BeginUpdate and EndUpdate bracket batch changes on every existing button and must be
		/// called in pairs.
		/// </summary>
		private void BeginUpdate()
		{
			foreach(var btn in m_buttons) {
				if(btn != null) {
					btn.BeginUpdate();
				}
			}
		}
		private void EndUpdate()
		{
			foreach(var btn in m_buttons) {
				if(btn != null) {
					btn.EndUpdate();
				}
			}
		}
		
		private void UpdateButtonBackColor()
		{
			foreach(var btn in m_buttons) {
				if(btn != null) {
					btn.BackColor = this._ButtonBackColor;
				}
			}
		}
		private void UpdateButtonBackgroundImageLayout()
		{
			foreach(var btn in m_buttons) {
				if(btn != null) {
					btn.BackgroundImageLayout = this._ButtonBackgroundImageLayout;
				}
			}
		}
		private void UpdateButtonBackground()
		{
			// Walks the infos rather than the buttons so each cell's override can win. A null
			// override falls back to the grid default.
			foreach(var info in m_infos) {
				if(info == null) continue;
				int r = info.Row;
				int c = info.Column;
				var btn = m_buttons[r, c];
				var iconPressed = info.BackgroundImageOverride_Pressed;
				var iconUnpressed = info.BackgroundImageOverride_Unpressed;
				var iconDisabled = info.BackgroundImageOverride_Disabled;
				if(btn != null) {
					btn._BackgroundImage_Pressed = (iconPressed == null ? _ButtonBackgroundPressed : iconPressed.Value);
					btn._BackgroundImage_Unpressed = (iconUnpressed == null ? _ButtonBackgroundUnpressed : iconUnpressed.Value);
					btn._BackgroundImage_Disabled = (iconDisabled == null ? _buttonBackgroundDisabled : iconDisabled.Value);
				}
			}
		}
		
		private void ApplyInfos()
		{
			// Visits every cell, including those without info, so stale buttons get disposed.
			if(m_infos == null) return;
			if(m_buttons == null) return;
			
			for(int r=0; r<m_nRows; ++r) {
				for(int c=0; c<m_nColumns; ++c) {
					ApplyInfo(r, c);
				}
			}
		}
		
		private void ApplyInfo(int r, int c)
		{
			var info = m_infos[r, c];
			var btn = m_buttons[r, c];
			
			// With no info, an existing button is removed from Controls, disposed and cleared from
			// the array.
			if(info == null) {
				if(btn != null) {
					this.Controls.Remove(btn);
					btn.Dispose();
					m_buttons[r, c] = null;
				}
			} else {
				bool isnew = false;
				
				// A new button is still inside the BeginUpdate that MakeButton opened; an existing
				// one opens its own here. Either way, the single EndUpdate at the end balances it.
				if(btn == null) {
					btn = MakeButton();
					m_buttons[r, c] = btn;
					isnew = true;
				} else {
					btn.BeginUpdate();
				}
				
				btn.Text = info.Label;
				btn.Enabled = info.Enabled;
				btn.Visible = info.Visible;
				btn.Tag = info.Tag;
				btn.Size = this._ButtonSize_pix;
				
				// In the number pad, "<=>" is the SelectOther cell. LayoutButtons repeats this
				// padding rule, so the two must stay in step.
				if(btn.Text == "<=>") {
					btn._AutoCenterText = true;
					btn._TextPadding = new Padding(2, 0, 0, 0);
				} else {
					btn._AutoCenterText = false;
					btn._TextPadding = this._ButtonPadding;
				}
				
				// An override is applied only when set; otherwise the button keeps the background
				// it already has.
				if(info.BackgroundImageOverride_Unpressed != null) {
					btn._BackgroundImage_Unpressed = info.BackgroundImageOverride_Unpressed.Value;
				}
				if(info.BackgroundImageOverride_Pressed != null) {
					btn._BackgroundImage_Pressed = info.BackgroundImageOverride_Pressed.Value;
				}
				if(info.BackgroundImageOverride_Disabled != null) {
					btn._BackgroundImage_Disabled = info.BackgroundImageOverride_Disabled.Value;
				}
				
				// The button is added to Controls once, after it has been fully set up.
				if(isnew) this.Controls.Add(btn);
				
				btn.EndUpdate();
			}
		}
		
		public void SetButton(string tag, ButtonInfo info)
		{
			// The tag must already exist, or the dictionary indexer throws KeyNotFoundException.
			// The cell position comes from the entry the new info replaces.
			var oldinfo = m_infoByTag[tag];
			int r = oldinfo.Row;
			int c = oldinfo.Column;
			
			info.Tag = tag;
			m_infoByTag[tag] = info;
			m_infos[r, c] = info;
			ApplyInfo(r, c);
		}
		
		public void ShowButton(string tag, bool show)
		{
			var info = m_infoByTag[tag];
			// The shared info object is changed in place, so the change survives later ApplyInfos
			// calls.
			info.Visible = show;
			ApplyInfo(info.Row, info.Column);
		}
		
		public void SetButtonLabel(string tag, string label)
		{
			var info = m_infoByTag[tag];
			info.Label = label;
			ApplyInfo(info.Row, info.Column);
		}
		
		/// <summary>
		/// Fetches the layout tables, sizes the grid from tags, clears the tag map, disposes the
		/// old buttons, allocates new arrays, then fills them. For the number pad that is 4 rows by
		/// 5 columns; cell [1,4] has a null tag, so 19 infos are created.
		/// </summary>
		private void UpdateGridLayout()
		{
			string[,] tags, labels;
			PoolIcon?[,] backgroundImageOverrides_unpressed, backgroundImageOverrides_pressed, backgroundImageOverrides_disabled;
			
			switch(m_GridLayout) {
				case GridLayout.NumPadWithNudges:
					GetLayoutInfo_NumPadWithNudges(out tags, out labels, out backgroundImageOverrides_unpressed, out backgroundImageOverrides_pressed, out backgroundImageOverrides_disabled);
					break;
				default:
				// Any unrecognised value falls through to Empty, so the out arrays are always
				// assigned.
				case GridLayout.Empty:
					GetLayoutInfo_Empty(out tags, out labels, out backgroundImageOverrides_unpressed, out backgroundImageOverrides_pressed, out backgroundImageOverrides_disabled);
					break;
			}
			
			// The dimensions come from tags alone; the label and override tables must be at least
			// that large.
			m_nRows = tags.GetLength(0);
			m_nColumns = tags.GetLength(1);
			
			// The map is cleared before refilling so Add does not throw on tags from the previous
			// layout. A tag repeated within one table would throw ArgumentException.
			m_infoByTag.Clear();
			
			RemoveButtons();
			
			m_infos = new ButtonInfo[m_nRows, m_nColumns];
			m_buttons = new PButton[m_nRows, m_nColumns];
			
			for(int r=0; r<m_nRows; ++r) {
				for(int c=0; c<m_nColumns; ++c) {
					string tag = tags[r, c];
					string label = labels[r, c];
					if(tag != null) {
						var info = new ButtonInfo(r, c);
						info.Tag = tag;
						info.Label = label;
						info.BackgroundImageOverride_Unpressed = backgroundImageOverrides_unpressed[r, c];
						info.BackgroundImageOverride_Pressed = backgroundImageOverrides_pressed[r, c];
						info.BackgroundImageOverride_Disabled = backgroundImageOverrides_disabled[r, c];
						
						m_infos[r, c] = info;
						m_infoByTag.Add(tag, info);
					}
				}
			}
			
			// Before init completes, only the infos are built; CompleteInit creates the buttons
			// later.
			if(m_initComplete) {
				ApplyInfos();
				BeginUpdate();
				UpdateButtonBackColor();
				UpdateButtonBackground();
				LayoutButtons();
				EndUpdate();
			}
		}
		
		private Dictionary<string, ButtonInfo> m_infoByTag = new Dictionary<string,ButtonInfo>();
		
		public ButtonGrid()
		{
		}
		
		/// <summary>
		/// A mutable record for one cell. Row and Column index it in both arrays. The parameterless
		/// constructor leaves Enabled and Visible false.
		/// </summary>
		public class ButtonInfo
		{
			public int Column {get; set;}
			public int Row {get; set;}
			
			public ButtonInfo() {}
			
			public ButtonInfo(int r, int c)
			:	this()
			{
				this.Column = c;
				this.Row = r;
				Enabled = true;
				Visible = true;
				Label = null;
			}
			public bool Enabled {get; set;}
			public bool Visible {get; set;}
			public string Label {get; set;}
			public string Tag {get;set;}
			
			
			public PoolIcon? BackgroundImageOverride_Unpressed {get; set;}
			public PoolIcon? BackgroundImageOverride_Pressed {get; set;}
			public PoolIcon? BackgroundImageOverride_Disabled {get; set;}
			
			
			/// <summary>
			/// For row 2, column 4 this returns "(2,4)".
			/// </summary>
			public string Coordinate {
				get { return string.Format("({0},{1})", Row, Column); }
			}
			public override string ToString()
			{
				return Coordinate;
			}
			
		}
		
		/// <summary>
		/// Returns a button still inside BeginUpdate, so the caller must call EndUpdate, as
		/// ApplyInfo does. ForeColor comes from the theme's normal text-box foreground.
		/// </summary>
		private PButton MakeButton()
		{
			var btn = new PButton();
			btn.BeginUpdate();
			btn._BackgroundImage_Disabled = this._buttonBackgroundDisabled;
			btn._BackgroundImage_Pressed = this._ButtonBackgroundPressed;
			btn._BackgroundImage_Unpressed = this._ButtonBackgroundUnpressed;
			btn._DesignDisplay = this._ButtonDesignDisplay;
			btn.BackgroundImageLayout = this._ButtonBackgroundImageLayout;
			btn.ForeColor = ColorTheme.GetColor(ThemedControl.TextBox, ControlState.Normal, ThemedColor.FG);
			ButtonRegisterEventHandlers(btn);
			return btn;
		}
		
		private void ButtonRegisterEventHandlers(PButton btn)
		{
			if(btn == null) return;
			btn.Click += Button_Click;
		}
		private void ButtonUnregisterEventHandlers(PButton btn)
		{
			if(btn == null) return;
			btn.Click -= Button_Click;
		}
		
		private void Button_Click(object sender, EventArgs e)
		{
			// Tag holds the string that ApplyInfo copied from info.Tag.
			var btn = (PButton)sender;
			if(_ButtonClicked != null) {
				_ButtonClicked(this, new ButtonEventArgs((string)btn.Tag));
			}
		}
		
		/// <summary>
		/// Positions come from the grid index rather than from a count of buttons, so empty cells
		/// leave gaps. With 55-pixel buttons and spacing 10, cell [3,4] lands at x=260, y=195.
		/// </summary>
		private void LayoutButtons()
		{
			int y = 0;
			for(int r=0; r<m_nRows; ++r) {
				int x = 0;
				for(int c=0; c<m_nColumns; ++c) {
					var btn = m_buttons[r, c];
					if(btn != null) {
						btn.BeginUpdate();
						btn.Size = _ButtonSize_pix;
						btn.Bounds = new Rectangle(new Point(x, y), _ButtonSize_pix);
						if(btn.Text != "<=>") {
							btn._TextPadding = m_buttonPadding;
						} else {
							btn._TextPadding = new Padding(2, 0, 0, 0);
						}
						btn.EndUpdate();
					}
					x += _ButtonSize_pix.Width + _HSpacing_pix;
				}
				y += _ButtonSize_pix.Height + _VSpacing_pix;
			}
		}
		
		/// <summary>
		/// Unregisters the click handler, removes and disposes each button, but leaves the array
		/// entries in place. UpdateGridLayout replaces the array afterwards.
		/// </summary>
		private void RemoveButtons()
		{
			if(m_buttons == null) return;
			
			foreach(var btn in m_buttons) {
				if(btn != null) {
					ButtonUnregisterEventHandlers(btn);
					this.Controls.Remove(btn);
					btn.Dispose();
				}
			}
		}

		/// <summary>
		/// Five parallel 4x5 tables. A null tag means no button. A null label in the right column
		/// gives an image-only button. A null override means the grid default applies.
		/// </summary>
		private static void GetLayoutInfo_NumPadWithNudges(out string[,] tags, out string[,] labels, out PoolIcon?[,] backgroundImageOverrides_unpressed, out PoolIcon?[,] backgroundImageOverrides_pressed, out PoolIcon?[,] backgroundImageOverrides_disabled)
		{
			tags = new string[,] {
				{"7", "8", "9", "NudgeUp", "Rubout"},
				{"4", "5", "6", "NudgeDown", null},
				{"1", "2", "3", "Clear", "Apply"},
				{"0", "+/-", ".", "SelectOther", "ApplyAndExit"}
			};
			labels = new string[,] {
				{"7", "8", "9", "+1", null},
				{"4", "5", "6", "-1", null},
				{"1", "2", "3", "C", null},
				{"0", "+/-", ".", "<=>", null}
			};
			backgroundImageOverrides_unpressed = new PoolIcon?[,] {
				{null, null, null, null, PoolIcon.SolidArrowLeft},
				{null, null, null, null, null},
				{null, null, null, null, PoolIcon.ArrowLeftHollow},
				{null, null, null, null, PoolIcon.GreenCheckButtonLarge}
			};
			backgroundImageOverrides_pressed = new PoolIcon?[,] {
				{null, null, null, null, PoolIcon.SolidArrowLeftPressed},
				{null, null, null, null, null},
				{null, null, null, null, PoolIcon.ArrowLeftHollowPressed},
				{null, null, null, null, PoolIcon.GreenCheckButtonLargePressed}
			};
			backgroundImageOverrides_disabled = new PoolIcon?[,] {
				{null, null, null, null, null},
				{null, null, null, null, null},
				{null, null, null, null, null},
				{null, null, null, null, null}
			};
		}

		/// <summary>
		/// A single cell; the same array serves all three override tables.
		/// </summary>
		private static void GetLayoutInfo_Empty(out string[,] tags, out string[,] labels, out PoolIcon?[,] backgroundImageOverrides_unpressed, out PoolIcon?[,] backgroundImageOverrides_pressed, out PoolIcon?[,] backgroundImageOverrides_disabled)
		{
			tags = new string[,] {
				{"X"}
			};
			labels = new string[,] {
				{"X"}
			};
			backgroundImageOverrides_unpressed = new PoolIcon?[,] {
				{null}
			};
			backgroundImageOverrides_pressed = backgroundImageOverrides_unpressed;
			backgroundImageOverrides_disabled = backgroundImageOverrides_unpressed;
		}

		private void OnButtonPaddingChanged()
		{
			LayoutButtons();
		}
		
		protected override void OnParentFontChanged(EventArgs e)
		{
			base.OnParentFontChanged(e);
			if(this.DesignMode) {
				// These buttons don't autocenter at design time unless a re-layout is forced.
				foreach(var btn in m_buttons) {
					if(btn != null && btn.Text == "<=>") {
						btn.PerformLayout();
					}
				}
			}
		}
		
		/// <summary>
		/// When true outside the designer, EndInit builds the infos but no buttons until
		/// CompleteInit is called.
		/// </summary>
		bool m_createSuspended = false;
		[DefaultValue(false)]
		public bool _CreateSuspended {
			get { return m_createSuspended; }
			set { m_createSuspended = value; }
		}

		void ISupportInitialize.BeginInit() {}	// do nothing
		void ISupportInitialize.EndInit()
		{
			UpdateGridLayout();
			if(!_CreateSuspended || this.DesignMode) {
				CompleteInit();		// initialize
			}
		}
		
		public void CompleteInit()
		{
			// The flag is set first so that later layout changes create buttons right away.
			// Calling this again reuses the existing buttons.
			m_initComplete = true;
			ApplyInfos();
			BeginUpdate();
			UpdateButtonBackColor();
			UpdateButtonBackground();
			LayoutButtons();
			EndUpdate();
		}
		
		private bool m_initComplete = false;
		private bool disposed = false;
		
		protected override void Dispose(bool disposing)
		{
			// The disposed flag keeps RemoveButtons from running twice, while base.Dispose still
			// runs on every call.
			if(!this.disposed) {
				if(disposing) {
					RemoveButtons();
				}
				this.disposed = true;
			}
			base.Dispose(disposing);
		}
	}
}
