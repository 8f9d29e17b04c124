/*
 * Shows a pop-up form with one button per supplied selection object. Clicking a button records
 * that button's index and sets DialogResult to OK. The constructor copies the selections, builds
 * the buttons through CreateButtons and wires their click handlers. OnLoad then runs DoLayout,
 * which sizes the window around the title, the instructions and the button table. The Cancel strip
 * appears only when _AllowCancel is set. After the dialog closes, callers read _SelectedIndex and
 * _SelectedItem, which stay -1 and null if no button was clicked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Media;
using System.Xml.Serialization;
using Misc;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.GUI;


namespace PopupDialogLib {
	/// <summary>
	/// This class builds a pus-up dialog function
	/// similar to MS SendTo menu, where the user is presented
	/// with a pop-up form with a number of buttons
	/// and the user picks one.
	/// </summary>
	public class FormSelectionDialog : PShadowForm {

		/// <summary>
		/// Tool class to attach to the buttons
		/// Kept private since its not to be used by others.
		/// </summary>
		private class SelectionTag {
			/// <summary>
			/// The click handler reads only _Index; _Selection holds the same object as
			/// m_selection[_Index].
			/// </summary>
			public readonly int	_Index;
			public readonly object _Selection;

			public SelectionTag(int ndx, object selection) {
				_Index = ndx;
				_Selection = selection;
			}
		} //end class


		/// <summary>
		/// Template factory for this class
		/// </summary>
		private class Factory : ITemplateControlFactory {
			/// <summary>
			/// The row and column are ignored and the new button is blank; CreateButtons later sets
			/// its Text and Tag. Any template other than PTransTextButtonV2 raises
			/// NotImplementedException.
			/// </summary>
			public Control NewControl(int row, int column, Control ctrlTemplate) {
				if (ctrlTemplate is PTransTextButtonV2) {
					return new PTransTextButtonV2();
				}

				throw new NotImplementedException(string.Format("Type is unhandled: " + ctrlTemplate.GetType().Name));
			}
		} //end class



		/// <summary>
		/// Never empty, because the constructor swaps an empty list for one null entry, so Count is
		/// at least 1 and matches the button count.
		/// </summary>
		private readonly object[] m_selection;
		private readonly PTransTextButtonV2[] m_buttons;
		/// <summary>
		/// Stays -1 until a selection button is clicked; Cancel leaves it unchanged.
		/// </summary>
		private int m_selectedIndex = -1;
		private bool m_allowCancel = false;

		private IContainer components = null;
		private PTransTableLayoutPanel tlMain;
		private PTransLabelV2 lblTitle;
		private PTransLabelV2 lblInstructions;
		private PTransTextButtonV2 btnSelection0;
		private ucTransControlButtonStrip ucControlButtons;



		public int Count {
			get {
				return m_selection.Length;
			}
		}

		public int _SelectedIndex {
			get {
				return m_selectedIndex;
			}
		}

		public object _SelectedItem {
			get {
				if (_SelectedIndex < 0) {
					return null;
				}

				return m_selection[_SelectedIndex];
			}
		}

		/// <summary>
		/// DoLayout reads this on load to reserve room for the Cancel strip, so set it before the
		/// form is shown.
		/// </summary>
		public bool _AllowCancel {
			get {
				return m_allowCancel;
			}
			set {
				m_allowCancel = value;
				ucControlButtons.Visible = _AllowCancel;
			}
		}


		public FormSelectionDialog(string sTitle, string sInstructions, params object[] selection) {
			InitializeComponent();
			
			lblTitle.Text = sTitle != null ? sTitle : "";
			lblInstructions.Text = sInstructions != null ? sInstructions : "";

			// Copies element by element, so later edits to the caller's array don't affect the
			// dialog; a null array throws here.
			m_selection = new object[selection.Length];
			for (int i = 0; i < m_selection.Length; ++i) {
				m_selection[i] = selection[i];
			}

			// With no entries, the dialog shows a single "(null)" button.
			if (m_selection.Length == 0) { //This control can never be empty for it to make logical sense.
				m_selection = new object[1];
				m_selection[0] = null;
			}

			m_buttons = CreateButtons();

			RegisterEventHandlers();	

			new Misc.GUI.MoveHandle(lblTitle, Color.Red);
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			DoLayout();
		}

		private void DoLayout() {
			// lowerSlack measures from the Cancel strip's top to the form's bottom and is read
			// before the window is resized.
			Size sizeTitlePreferred = lblTitle.GetPreferredSize();
			int lowerSlack = Height - ucControlButtons.Top;

			// Forces the auto-sized table to lay out, so button widths and tlMain.Width are
			// current.
			tlMain.PerformLayout();
			
			//Make buttons column same width as a WIDEST 
			int wButtonMaxWidth = 0;
			for (int i = 0; i < m_buttons.Length; ++i) {
				if (m_buttons[i].Width > wButtonMaxWidth) {
					wButtonMaxWidth = m_buttons[i].Width;
				}
			}

			// Raising every MinimumSize to the widest width equalises the buttons; widths 120 and
			// 180 both become 180.
			for (int i = 0; i < m_buttons.Length; ++i) {
				Size minSize = m_buttons[i].MinimumSize;
				minSize.Width = wButtonMaxWidth;
				m_buttons[i].MinimumSize = minSize;
			}

			//Now make sure that the instructions label is wide enough BUT not THAT wide, and then wrap it to desired width
			int wRecommend = wButtonMaxWidth;
			// The label width is the widest button but at least 500: buttons of 180 give 500,
			// buttons of 620 give 620.
			if (wRecommend < 500) {
				wRecommend = 500;
			}

			Size labelMaxSize = lblInstructions.MaximumSize;
			labelMaxSize.Width = wRecommend;
			lblInstructions.MaximumSize = labelMaxSize;

			//Determine width of the window - must be wide enough to hold the title, the button area and the instructions label
			int widthPreferred = Padding.Left + lblTitle.Margin.Left + sizeTitlePreferred.Width + lblTitle.Margin.Right + Padding.Right;
			int widthPreferredForButtons = Padding.Left + tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right + Padding.Right;
			int widthPreferredForLabel = Padding.Left + lblInstructions.Margin.Left + lblInstructions.Width + lblInstructions.Margin.Right + Padding.Right;
			// The window width is the largest of the three candidates, each including form padding
			// and margins.
			if (widthPreferred < widthPreferredForButtons) {
				widthPreferred = widthPreferredForButtons;
			}
			if (widthPreferred < widthPreferredForLabel) {
				widthPreferred = widthPreferredForLabel;
			}

			//Determine height of the window - must hold all the stuff vertically
			int heightPreferred = Padding.Top + lblTitle.Margin.Top + sizeTitlePreferred.Height + lblTitle.Margin.Bottom +
				lblInstructions.Margin.Top + lblInstructions.Height + lblInstructions.Margin.Bottom +
				tlMain.Margin.Top + tlMain.Height + tlMain.Margin.Bottom +
				Padding.Bottom;
			// When Cancel is shown, the height gains lowerSlack plus 20 and drops the table's
			// bottom margin.
			if (_AllowCancel) {
				heightPreferred += lowerSlack + 20; //Add extra so that the buttons are at top have same height as those at the bottom
				heightPreferred -= tlMain.Margin.Bottom;
			}

			//
			// Layout the title label
			//
			int xTitle = Padding.Left + lblTitle.Margin.Left;
			int yTitle = Padding.Top + lblTitle.Margin.Top;
			lblTitle.Location = new Point(xTitle, yTitle);

			//
			// Layout the instructions label
			//
			int yInstructions = yTitle + sizeTitlePreferred.Height + lblTitle.Margin.Bottom + lblInstructions.Margin.Top;
			lblInstructions.Top = yInstructions;

			//
			// Layout the selection table panel - centered horizontally and under the instructions label vertically
			//

			int xT = (widthPreferred - tlMain.Width)/2;
			int yT = lblInstructions.Bottom + lblInstructions.Margin.Bottom + tlMain.Margin.Top;
			tlMain.Location = new Point(xT, yT);

			LayoutHelper.PlaceOnScreen(this, widthPreferred, heightPreferred);
			lblTitle.PerformLayoutAsTitleLabel();
		}

		private void RegisterEventHandlers() {
			for (int i = 0; i < m_buttons.Length; ++i) {
				m_buttons[i].Click += new EventHandler(Event_btnSelection_Click);
			}
		}

		/// <summary>
		/// The sender's Tag must be the SelectionTag set in CreateButtons; failures go to
		/// DefaultExceptionHandler, and the exception is rethrown only when Handle returns true.
		/// </summary>
		private void Event_btnSelection_Click(object sender, EventArgs e)
		{
			try {
				Control ctrl = (Control) sender;
				SelectionTag tag = (SelectionTag) ctrl.Tag;

				m_selectedIndex = tag._Index;
				OnOK();
			}
			catch (Exception ex) {
				if (DefaultExceptionHandler.Handle(ex)) {
					throw;
				}
			}
		}

		
		private PTransTextButtonV2[] CreateButtons() {
			int count = Count;
			Control[,] ctrls;
			// For one entry, the designer's btnSelection0 in row 0 is used as is. Otherwise
			// ExtendTableRows adds count-1 rows of 20 pixels through Factory, and column 0 of the
			// returned grid is read as the count buttons.
			if (count <= 1) {
				count = 1;
				
				ctrls = new Control[1,1];//End creation and don't populate the table layout in this case
				ctrls[0, 0] = btnSelection0;
			}
			else {
				TableLayoutTemplate template = new TableLayoutTemplate();
				ctrls = template.ExtendTableRows(tlMain, count - 1, 0, new Factory(), new RowStyle(SizeType.Absolute, 20));
				
			}

			//Now populate with the content
			PTransTextButtonV2[] buttons = new PTransTextButtonV2[count];
			for (int i = 0; i < count; ++i) {
				buttons[i] = (PTransTextButtonV2) ctrls[i, 0];

				buttons[i].Tag = new SelectionTag(i, m_selection[i]);

				object selection = m_selection[i];
				// Enum values show their display name from EnumGUITools; other objects use
				// ToString.
				if (selection is System.Enum) {
					buttons[i].Text = EnumGUITools.EnumGetItemDisplayName((Enum)selection);
				}
				else {
					buttons[i].Text = selection != null ? selection.ToString() : "(null)";
				}
			}

			return buttons;
		}

		protected virtual void OnCancel() {
			DialogResult = DialogResult.Cancel;
		}

		protected virtual void OnOK() {
			DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// The strip shows only Cancel, so any other button raises IllegalDefaultCase, which then
		/// goes to DefaultExceptionHandler.
		/// </summary>
		private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
		{
			try {
				switch (e.ButtonClicked) {
					case ControlButton.Cancel: {
						OnCancel();
						break;
					}

					default: {
						throw new IllegalDefaultCase(e.ButtonClicked);
					}
				}
			}
			catch (Exception ex) {
				if (DefaultExceptionHandler.Handle(ex)) {
					throw;
				}
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the starting positions and sizes, which DoLayout later replaces; ucControlButtons
		/// starts hidden to match m_allowCancel being false.
		/// </summary>
		private void InitializeComponent() {
			tlMain = new PTransTableLayoutPanel();
			btnSelection0 = new PTransTextButtonV2();
			lblInstructions = new PTransLabelV2();
			lblTitle = new PTransLabelV2();
			ucControlButtons = new ucTransControlButtonStrip();
			tlMain.SuspendLayout();
			((ISupportInitialize)btnSelection0).BeginInit();
			((ISupportInitialize)lblInstructions).BeginInit();
			((ISupportInitialize)lblTitle).BeginInit();
			SuspendLayout();
			//
			// tlMain
			//
			tlMain._BackgroundMode = BackgroundMode.UseParentImage;
			tlMain._ShowBorder = ShowMode.DontShow;
			tlMain.AutoSize = true;
			tlMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tlMain.ColumnCount = 1;
			tlMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tlMain.Controls.Add(btnSelection0, 0, 0);
			tlMain.Location = new Point(32, 81);
			tlMain.Margin = new Padding(32, 15, 35, 35);
			tlMain.Name = "tlMain";
			tlMain.RowCount = 1;
			tlMain.RowStyles.Add(new RowStyle());
			tlMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			tlMain.Size = new Size(176, 53);
			tlMain.TabIndex = 28;
			//
			// btnSelection0
			//
			btnSelection0._BackgroundMode = BackgroundMode.UseParentImage;
			btnSelection0._Behavior = ButtonBehavior.Click;
			btnSelection0._CreateSuspended = default(SuspendedCreationMode);
			btnSelection0._IsPressed = false;
			btnSelection0._ShowButton = ShowMode.DesignerAndRuntime;
			btnSelection0._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			btnSelection0._UnpressedText = "btnSelection0";
			btnSelection0._UserPaint = false;
			btnSelection0.AutoSize = true;
			btnSelection0.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			btnSelection0.Location = new Point(3, 3);
			btnSelection0.MaximumSize = new Size(1000, 47);
			btnSelection0.MinimumSize = new Size(100, 47);
			btnSelection0.Name = "btnSelection0";
			btnSelection0.Padding = new Padding(14);
			btnSelection0.Size = new Size(170, 47);
			btnSelection0.TabIndex = 30;
			//
			// lblInstructions
			//
			lblInstructions._AutoAdjustFontSize = false;
			lblInstructions._BackgroundMode = BackgroundMode.UseParentImage;
			lblInstructions._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblInstructions._LineSkip_em = 0.4F;
			lblInstructions._MinFontSize_points = 8F;
			lblInstructions._PinTextLayout = false;
			lblInstructions._ShowBorderOutline = ShowMode.DontShow;
			lblInstructions._ShowText = ShowMode.DesignerAndRuntime;
			lblInstructions._ShowTextOutline = ShowMode.DontShow;
			lblInstructions._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			lblInstructions._UseEqualVerticalSpacing = false;
			lblInstructions.AutoSize = true;
			lblInstructions.Font = new Font("Arial Unicode MS", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			lblInstructions.Location = new Point(33, 56);
			lblInstructions.Margin = new Padding(33, 33, 35, 10);
			lblInstructions.MaximumSize = new Size(800, 0);
			lblInstructions.Name = "lblInstructions";
			lblInstructions.Size = new Size(141, 15);
			lblInstructions.TabIndex = 30;
			lblInstructions.TabStop = false;
			lblInstructions.Text = "lblInstructions";
			lblInstructions.TextAlign = ContentAlignment.TopLeft;
			//
			// lblTitle
			//
			lblTitle._AutoAdjustFontSize = false;
			lblTitle._BackgroundMode = BackgroundMode.UseParentImage;
			lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
			lblTitle._LineSkip_em = 0.1F;
			lblTitle._MinFontSize_points = 8F;
			lblTitle._PinTextLayout = false;
			lblTitle._ShowBorderOutline = ShowMode.DontShow;
			lblTitle._ShowText = ShowMode.DesignerAndRuntime;
			lblTitle._ShowTextOutline = ShowMode.DontShow;
			lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			lblTitle._UseEqualVerticalSpacing = false;
			lblTitle.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
			lblTitle.Font = new Font("Arial Unicode MS", 21.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			lblTitle.Location = new Point(12, 15);
			lblTitle.Margin = new Padding(12, 30, 15, 3);
			lblTitle.Name = "lblTitle";
			lblTitle.Size = new Size(221, 22);
			lblTitle.TabIndex = 29;
			lblTitle.TabStop = false;
			lblTitle.Text = "lblTitle";
			lblTitle.TextAlign = ContentAlignment.MiddleCenter;
			//
			// ucControlButtons
			//
			ucControlButtons._BackgroundMode = BackgroundMode.UseParentImage;
			ucControlButtons._ButtonGap = 10;
			ucControlButtons._ButtonSize = 85;
			ucControlButtons._EnableButtons = ControlButtons.OKCancelUndoRedoHelpWorld;
			ucControlButtons._ShowButtons = ControlButtons.Cancel;
			ucControlButtons._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			ucControlButtons._UserPaint = false;
			ucControlButtons.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			ucControlButtons.AutoSize = true;
			ucControlButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			ucControlButtons.BackColor = Color.Transparent;
			ucControlButtons.Location = new Point(139, 214);
			ucControlButtons.Name = "ucControlButtons";
			ucControlButtons.Size = new Size(94, 88);
			ucControlButtons.TabIndex = 30;
			ucControlButtons.Visible = false;
			ucControlButtons.ButtonClicked += new EventHandler<ControlButtonClickedEventArgs>(Event_ucControlButtons_ButtonClicked);
			//
			// FormSelectionDialog
			//
			AutoScaleMode = AutoScaleMode.None;
			ClientSize = new Size(245, 314);
			Controls.Add(ucControlButtons);
			Controls.Add(lblInstructions);
			Controls.Add(lblTitle);
			Controls.Add(tlMain);
			Font = new Font("Arial Unicode MS", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			Name = "FormSelectionDialog";
			Text = "FormSelectionDialog";
			tlMain.ResumeLayout(false);
			tlMain.PerformLayout();
			((ISupportInitialize)btnSelection0).EndInit();
			((ISupportInitialize)lblInstructions).EndInit();
			((ISupportInitialize)lblTitle).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
