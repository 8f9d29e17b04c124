/*
 * Shows popup messages in a shadowed form, either modal, returning the DialogResult the user
 * chose, or non-modal, returning None. Show takes a PMessageBox.Settings object, sets fonts and
 * text, and resizes the form to fit the text. It then picks the icon and button images and calls
 * either ShowDialog or Show. OnLoad, or Show for an already visible form, calls DoLayout to add or
 * remove the button strip and position the form, while the button and key handlers set
 * DialogResult and close. PMessageBoxNonModal keeps one dialog for status messages and recreates
 * it after the user closes it. PListView can paint its background by copying the parent's
 * background bitmap behind it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Selmerix;
using Selmerix.Localization;
using PopupDialogLib;

namespace PopupDialogLib
{
	/// <summary>
	/// This dialog box should be used for popup dialog boxes when a popup needs to be displayed.
	/// Avoids flicker and redundant repainting that occurs when using the standard Windows MessageBox
	/// class.
	/// </summary>
	public class PMessageBoxDlg: PShadowForm
	{
		private System.ComponentModel.IContainer components = null;
		private PTransPictureButton pButton1;
		private PTransPictureButton pButton2;
		/// <summary>
		/// Copy of settings._Buttons; the click and key handlers map it to a DialogResult.
		/// </summary>
		private MessageBoxButtons _buttons;
		private bool _Modal;
		/// <summary>
		/// Total height already added to the form by earlier Show calls on this instance, so a
		/// reused dialog changes only by the difference. Example: the first message needs 40 extra,
		/// so this becomes 40; a second message needing 10 gives extraHt 10-40 = -30, the form
		/// shrinks by 30 and this becomes 10.
		/// </summary>
		private int _appliedExtraHt;
		/// <summary>
		/// Whether DoLayout has taken the 105-pixel button strip off the form; compared with
		/// _settings._NoButtons so the size change happens once per switch.
		/// </summary>
		private bool _buttonStripRemoved;

		const int VERTICAL_MARGIN = 15; // Left-+-Right Margin between lables and label/controls, outside
										// edge of form.

		private PTransLabel separator;
		public PTransLabel lblMessage;
		public PTransPictureBox picBox;
		private PTransLabelV2 lblTitle;
		/// <summary>
		/// Default settings so that DoLayout and the handlers have values before the first Show
		/// call.
		/// </summary>
		private PMessageBox.Settings _settings = new PMessageBox.Settings(Msg.F(Str.Empty.Text), Msg.F(Str.Intellispec.Dflt));

		public PMessageBoxDlg()
		{
			_Modal = false;
	

			InitializeComponent();

			TopMost = true;

			lblMessage.ForeColor = Misc.GUI.ThemesHelper.Is6i ? Misc.GUI.ThemesHelper.PelbezoBlueText : Color.Black;
			lblTitle.ForeColor = Misc.GUI.ThemesHelper.Is6i ? Misc.GUI.ThemesHelper.PelbezoBlueTitleText : Color.Black;
			Misc.GUI.MoveHandle mh = new Misc.GUI.MoveHandle(lblTitle, Color.Red);
		}

		/// <summary>
		/// Builds a separate dialog instead of using this one, shows it non-modal with buttons,
		/// pumps messages so it paints, and returns it so the caller can close it later.
		/// </summary>
		public Form ShowNonModalMessage(IMsg text, MsgF caption, MessageBoxIcon icon)
		{
			PMessageBoxDlg mb = new PMessageBoxDlg();
			PMessageBox.Settings settings = new PMessageBox.Settings(text, caption);
			settings._Icon = icon;
			settings._IsModal = false;
			settings._NoButtons = false;
			mb.Show(settings);
			
			Application.DoEvents();

			return mb;
		}

		public DialogResult Show(PMessageBox.Settings settings)
		{
			_settings = settings;

			_buttons = settings._Buttons;
			_Modal = settings._IsModal;

			lblTitle.Font = new Font("Arial Unicode MS", _settings._TitleFontSize, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			lblMessage.Font = new Font("Arial Unicode MS", _settings._MessageFontSize, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));

			// Measured before the new text is set: the slack the message can grow into before the
			// form needs more height. With the initial layout it is (60+75) - (70+57) = 8.
			int pictureFrameDistance = picBox.Bottom - lblMessage.Bottom;

			// Compute extra height if necessary due to more lines of text in message.
			lblTitle.PerformLayout();
			lblMessage.PerformLayout();
			// Heights with the previous text; lf below holds them with the new text, and the
			// difference is the growth.
			int li = lblMessage.Height + lblTitle.Height;

			// Gaps below the title are kept so both controls can be placed again after the title's
			// height changes.
			int lt = lblMessage.Top - lblTitle.Bottom;
			int tp = picBox.Top - lblTitle.Bottom;

			lblMessage._Table = settings._Table;
			lblMessage.Text = settings._Text;
			Text = lblTitle.Text = settings._Caption;

			lblMessage.PerformLayout();
			lblTitle.PerformLayout();

			int lf = lblMessage.Height + lblTitle.Height;

			// With the initial layout, li 91, lf 150 and a slack of 8, this gives 150-91-8+30 =
			// 81; if nothing was applied before, the form grows 81 pixels. A result that would be
			// negative is clamped to 0 before the previous growth is subtracted.
			int extraHt = Math.Max(lf - li - pictureFrameDistance + VERTICAL_MARGIN * 2, 0) - _appliedExtraHt;
			_appliedExtraHt += extraHt;

			// Also runs when extraHt is 0 but earlier growth exists, so the labels are
			// repositioned under a title whose height may have changed.
			if (extraHt != 0 || _appliedExtraHt > 0)
			{
				// If the number of lines is greater than will fit in the space allocated on the form,
				// expand the form to contain the lines.

				Height += extraHt;
				separator.Top += extraHt;
				pButton1.Top += extraHt;
				pButton2.Top += extraHt;

				lblMessage.Top = lblTitle.Bottom + lt;
				picBox.Top = lblTitle.Bottom + tp;
			}

			picBox.SizeMode = PictureBoxSizeMode.StretchImage;
			// Error, Stop, Information and Warning share values with Hand and Asterisk, so they
			// fall into these cases too.
			switch(settings._Icon)
			{
				// Set the icon on the dialog box (set special 6i version if
				// he is running in 6i theme).
				case MessageBoxIcon.None:
					picBox.Visible = false;
					// With no icon, the message label widens leftward to take the picture's space.
					lblMessage.Width += lblMessage.Left - picBox.Left;
					lblMessage.Left = picBox.Left;
					break;
				case MessageBoxIcon.Hand: 
					picBox.Image = (Image) Misc.GUI.ThemesHelper.GetSixiImage("Hand", 
						SystemIcons.Hand.ToBitmap()); 
					break;
				case MessageBoxIcon.Asterisk:
					picBox.Image = (Image) Misc.GUI.ThemesHelper.GetSixiImage("Asterisk",
						SystemIcons.Asterisk.ToBitmap()); 
					break;
				case MessageBoxIcon.Question:
					picBox.Image = (Image) Misc.GUI.ThemesHelper.GetSixiImage("Question",
						SystemIcons.Question.ToBitmap()); 
					break;
				case MessageBoxIcon.Exclamation:
					picBox.Image = (Image) Misc.GUI.ThemesHelper.GetSixiImage("Exclamation",
						SystemIcons.Exclamation.ToBitmap()); 
					break;
			}

			// Set up the buttons for dialog.
			if(settings._NoButtons)
			{
				pButton1.Visible = false;
				pButton2.Visible = false;
				separator.Visible = false;
			}
			else
			{
				pButton1.Visible = true;
				pButton2.Visible = true;
				separator.Visible = true;
				// Cancel-only shows just the right-hand button with Cancel images.
				if(settings._CancelOnly)
				{
					pButton2.UnpressedImage = Misc.GUI.ThemesHelper.GetSixiImage("Cancel", Properties.Resources.Cancel);
					pButton2.PressedImage = Misc.GUI.ThemesHelper.GetSixiImage("CancelPressed", Properties.Resources.CancelPressed);
					pButton1.Visible = false;
				}
				else
				{
					// Button sets not listed here leave the images as they were.
					switch(settings._Buttons)
					{
						case MessageBoxButtons.OK:
							pButton1.UnpressedImage = Misc.GUI.ThemesHelper.GetSixiImage("Okay_LG", Properties.Resources.Okay);
							pButton1.PressedImage = Misc.GUI.ThemesHelper.GetSixiImage("OkayPressed_LG", Properties.Resources.OkayPressed);
							pButton2.Visible = false;
							// A lone OK button takes the right-hand slot.
							pButton1.Location = pButton2.Location;
							break;
						case MessageBoxButtons.OKCancel:
							pButton1.UnpressedImage = Misc.GUI.ThemesHelper.GetSixiImage("Okay_LG", Properties.Resources.Okay);
							pButton1.PressedImage = Misc.GUI.ThemesHelper.GetSixiImage("OkayPressed_LG", Properties.Resources.OkayPressed);
							pButton2.UnpressedImage = Misc.GUI.ThemesHelper.GetSixiImage("Cancel", Properties.Resources.Cancel);
							pButton2.PressedImage = Misc.GUI.ThemesHelper.GetSixiImage("CancelPressed", Properties.Resources.CancelPressed);
							break;
						case MessageBoxButtons.YesNo:
							pButton1.UnpressedImage = Misc.GUI.ThemesHelper.GetSixiImage("Okay_LG", Properties.Resources.Okay);
							pButton1.PressedImage = Misc.GUI.ThemesHelper.GetSixiImage("OkayPressed_LG", Properties.Resources.OkayPressed);
							pButton2.UnpressedImage = Misc.GUI.ThemesHelper.GetSixiImage("Cancel_LG", Properties.Resources.No_Cancle);
							pButton2.PressedImage = Misc.GUI.ThemesHelper.GetSixiImage("CancelPressed_LG", Properties.Resources.No_Cancle_pressed);
							break;
					}
				}
			}

			// The captions, as the buttons' clicks answer (pButton1_Click, pButton2_Click).
			pButton1.Text = Msg.F(_buttons == MessageBoxButtons.OKCancel || _buttons == MessageBoxButtons.OK ? Str.OK.Dflt : Str.Yes.Dflt).ToTranslatedString();
			// pButton2 reads Cancel for OKCancel or cancel-only, otherwise No; pButton1 reads OK
			// for OK and OKCancel, otherwise Yes.
			pButton2.Text = Msg.F(_buttons == MessageBoxButtons.OKCancel || _settings._CancelOnly ? Str.Cancel.Dflt : Str.No.Dflt).ToTranslatedString();

			DialogResult result = DialogResult.None;
			// ShowDialog blocks until the form closes and returns its DialogResult; the non-modal
			// branch returns None at once.
			if(_Modal)
			{
				if(settings._Owner == null)
					result = ShowDialog();
				else
					result = ShowDialog(settings._Owner);
			}
			else
			{
				// Load does not fire again for a form that is already shown.
				if (Visible)
					DoLayout();
				if(settings._Owner == null)
					base.Show();
				else
					base.Show(settings._Owner);
			}
			return result;
		}

		private void pButton1_Click(object sender, EventArgs e)
		{
			// Same mapping as pButton1's caption: OK for OK and OKCancel, otherwise Yes.
			this.DialogResult = (_buttons == MessageBoxButtons.OKCancel || _buttons == MessageBoxButtons.OK) ? DialogResult.OK : DialogResult.Yes;
			this.Close();
		}

		private void pButton2_Click(object sender, EventArgs e)
		{
			// Cancel for OKCancel or cancel-only, otherwise No, matching pButton2's caption.
			this.DialogResult = (_buttons == MessageBoxButtons.OKCancel || _settings._CancelOnly) ? DialogResult.Cancel: DialogResult.No;
			this.Close();
		}

		/// <summary>
		/// Enter accepts, Escape (character 27) declines, and letter keys choose the matching
		/// answer. Each branch closes the form only when the current button set offers that answer;
		/// other keys are ignored.
		/// </summary>
		private void Event_KeyPress(object sender, KeyPressEventArgs e)
		{
            if ((e.KeyChar == '\r') || (e.KeyChar == '\n'))
			{
				// OK or Y
				if(_buttons == MessageBoxButtons.OK || _buttons == MessageBoxButtons.OKCancel)
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
				if(_buttons == MessageBoxButtons.YesNo || _buttons == MessageBoxButtons.YesNoCancel)
				{
					this.DialogResult = DialogResult.Yes;
					this.Close();
				}
			}
			else if(e.KeyChar == (char)27)
			{
				// Cancel or N
				if(_buttons == MessageBoxButtons.OKCancel ||
					_buttons == MessageBoxButtons.YesNoCancel ||
					_buttons == MessageBoxButtons.RetryCancel ||
					_settings._CancelOnly)
				{
					this.DialogResult = DialogResult.Cancel;
					this.Close();
				}
				if(_buttons == MessageBoxButtons.YesNo)
				{
					this.DialogResult = DialogResult.No;
					this.Close();
				}
			}
			else if(e.KeyChar == 'Y' || e.KeyChar == 'y')
			{
				// OK or Y
				if(_buttons == MessageBoxButtons.YesNo || _buttons == MessageBoxButtons.YesNoCancel)
				{
					this.DialogResult = DialogResult.Yes;
					this.Close();
				}
			}
			else if(e.KeyChar == 'N' || e.KeyChar == 'n')
			{
				// Cancel or N
				if(_buttons == MessageBoxButtons.YesNo || _buttons == MessageBoxButtons.YesNoCancel)
				{
					this.DialogResult = DialogResult.No;
					this.Close();
				}
			}
			else if(e.KeyChar == 'A' || e.KeyChar == 'a')
			{
				// Abort or A
				if(_buttons == MessageBoxButtons.AbortRetryIgnore)
				{
					this.DialogResult = DialogResult.Abort;
					this.Close();
				}
			}
			else if(e.KeyChar == 'R' || e.KeyChar == 'r')
			{
				// Retry or R
				if(_buttons == MessageBoxButtons.AbortRetryIgnore || _buttons == MessageBoxButtons.RetryCancel)
				{
					this.DialogResult = DialogResult.Retry;
					this.Close();
				}
			}
			else if(e.KeyChar == 'I' || e.KeyChar == 'i')
			{
				// Ignore or I
				if(_buttons == MessageBoxButtons.AbortRetryIgnore)
				{
					this.DialogResult = DialogResult.Ignore;
					this.Close();
				}
			}
		}

		/// <summary>
		/// Runs on first showing; later shows of a visible reused form call DoLayout from Show
		/// instead.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			DoLayout();
		}

		#region class LayoutHelper
		void DoLayout()
		{
			// Example: a button-less message on a fresh dialog takes 105 pixels off the height; a
			// later message with buttons adds them back.
			if (_settings._NoButtons != _buttonStripRemoved)
			{
				_buttonStripRemoved = _settings._NoButtons;
				this.Size = new Size(this.Bounds.Width, this.Bounds.Height + (_buttonStripRemoved ? -105 : 105));
			}


			// Lays out the title label after the size change.
			lblTitle.PerformLayoutAsTitleLabel();

			// -1 means no preferred offset, and the form is placed by PlaceOnScreen instead.
			if (_settings._PreferredTopOffset != -1)
			{
				System.Drawing.Rectangle r = Screens.SystemScreen.GetSystemScreen().Bounds;
				// Centres horizontally on the system screen and places the top at the offset, with
				// left kept no further left than the screen's edge.
				int left = r.X + (r.Width-this.Width)/2;
				int top = r.Y + _settings._PreferredTopOffset;
				if (left < r.X) left = r.X;
				// With buttons shown, the form is moved left or up so it ends inside the screen.
				// Example: a 1920x1080 screen at 0,0, form 615x253, offset 900: left = 652, ht =
				// 900+253-1080 = 73, so top becomes 827.
				if (!_settings._NoButtons)
				{
					int wd = (left + this.Width) - (r.X+r.Width);
					int ht = (top + this.Height) - (r.Y+r.Height);
					if (wd>0) left -= wd;
					if (ht>0) top -= ht;
				}
				this.Location=new Point(left,top);
			}
			else
			{
				Misc.GUI.LayoutHelper.PlaceOnScreen(this, this.Width, this.Height);
			}
		}
		#endregion

		protected override void Dispose( bool disposing )
		{
			// The flag keeps components from being disposed twice; the base Dispose is always
			// called.
			if (!disposed)
			{
				if( disposing )
				{
					if (components != null)
					{
						components.Dispose();
					}
				}
				disposed = true;
			}
			base.Dispose( disposing );
		}
		private bool disposed;

		#region Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pButton1 = new PTransPictureButton();
			this.pButton2 = new PTransPictureButton();
            this.separator = new PTransLabel();
			this.picBox = new PTransPictureBox();
			this.lblMessage = new PTransLabel();
			this.lblTitle = new PopupDialogLib.PTransLabelV2();
			((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
			this.SuspendLayout();
			// 
			// pButton1
			// 
			this.pButton1.DisabledImage = null;
			this.pButton1.HoldDown = false;
			this.pButton1.IsPressed = false;
			this.pButton1.Location = new System.Drawing.Point(408, 151);
			this.pButton1.Name = "pButton1";
			this.pButton1.PressedImage = null;
			this.pButton1.Size = new System.Drawing.Size(88, 88);
			this.pButton1.TabIndex = 1;
			this.pButton1.UnpressedImage = null;
			this.pButton1.Click += new System.EventHandler(this.pButton1_Click);
			// 
			// pButton2
			// 
			this.pButton2.DisabledImage = null;
			this.pButton2.HoldDown = false;
			this.pButton2.IsPressed = false;
			this.pButton2.Location = new System.Drawing.Point(502, 151);
			this.pButton2.Name = "pButton2";
			this.pButton2.PressedImage = null;
			this.pButton2.Size = new System.Drawing.Size(88, 88);
			this.pButton2.TabIndex = 2;
			this.pButton2.UnpressedImage = null;
			this.pButton2.Click += new System.EventHandler(this.pButton2_Click);
			// 
			// separator
			// 
			this.separator._BackgroundMode = BackgroundMode.UseParentImage;
			this.separator.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.separator.Location = new System.Drawing.Point(PopupDialogLib.PMessageBoxDlg.VERTICAL_MARGIN, 137);
			this.separator.Name = "separator";
			this.separator.Size = new System.Drawing.Size(589, 2);
			this.separator.TabIndex = 3;
			// 
			// lblMessage
			// 
			this.lblMessage._BackgroundMode = BackgroundMode.UseParentImage;
			this.lblMessage.AutoSize = true;
			this.lblMessage.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblMessage.Location = new System.Drawing.Point(105, 70);
			this.lblMessage.MaximumSize = new System.Drawing.Size(492, 0);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(492, 57);
			this.lblMessage.TabIndex = 4;
			this.lblMessage.Text = "lblText .... .... .... ....  .... ....  .... .... .... ....  .... .... .... .... .." +
				"...." +
				" .... .... .... .... .... .... .... .... .... .... .... Here ends the text.";
			this.lblMessage.UseCompatibleTextRendering = true;
			// 
			// picBox
			// 
			this.picBox.BackColor = System.Drawing.SystemColors.Control;
			this.picBox.Location = new System.Drawing.Point(24, 60);
			this.picBox.Name = "picBox";
			this.picBox.Padding = new System.Windows.Forms.Padding(10);
			this.picBox.Size = new System.Drawing.Size(75, 75);
			this.picBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picBox.TabIndex = 5;
			this.picBox.TabStop = false;
			// 
			// lblTitle
			// 
			this.lblTitle._AutoAdjustFontSize = false;
			this.lblTitle._BackgroundMode = BackgroundMode.UseParentImage;
			this.lblTitle._FontSizeAtWhichToUseRegularStyle_points = 8F;
			this.lblTitle._LineSkip_em = 0.3F;
			this.lblTitle._MinFontSize_points = 8F;
			this.lblTitle._PinTextLayout = false;
			this.lblTitle._ShowBorderOutline = ShowMode.DontShow;
			this.lblTitle._ShowText = ShowMode.DesignerAndRuntime;
			this.lblTitle._ShowTextOutline = ShowMode.DontShow;
			this.lblTitle._TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			this.lblTitle._UseEqualVerticalSpacing = false;
			this.lblTitle.AutoSize = true;
			this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 24F, System.Drawing.FontStyle.Bold,
				System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.Black;
			this.lblTitle.Location = new System.Drawing.Point(12, 13);
			this.lblTitle.Margin = new System.Windows.Forms.Padding(12, 12, PopupDialogLib.PMessageBoxDlg.VERTICAL_MARGIN, 0);
			this.lblTitle.MaximumSize = new System.Drawing.Size(591, 0);
			this.lblTitle.MinimumSize = new System.Drawing.Size(591, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(591, 34);
			this.lblTitle.TabIndex = 6;
			this.lblTitle.TabStop = false;
			this.lblTitle.Text = "`Title jgÜ";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PMessageBoxDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(615, 253);
			this.ControlBox = false;
			this.Controls.Add(this.picBox);
			this.Controls.Add(this.pButton2);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.pButton1);
			this.Controls.Add(this.separator);
			this.Controls.Add(this.lblTitle);
			this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold);
			this.Name = "PMessageBoxDlg";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Form2";
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Event_KeyPress);
			((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

	}

	//----------------------------------------------------------------------------------
	public class PMessageBoxNonModal: IDisposable
	{
		/// <summary>
		/// One dialog instance is reused by every Show call until Close, or until the user closes it.
		/// </summary>
		PMessageBoxDlg mesBoxDlg;

		/// <summary>
		/// -1 means no preferred offset; copied into every settings object and read by DoLayout.
		/// </summary>
		int m_preferredTopOffset = -1;

		public PMessageBoxNonModal()
		{
			mesBoxDlg = new PMessageBoxDlg();
		}

		/// <summary>
		/// Applies to Show calls made after this one.
		/// </summary>
		public void SetPreferredTopOffset( int top )
		{
			m_preferredTopOffset = top;
		}

		/// <summary>
		/// Shows a button-less status message and returns None, since the dialog is non-modal.
		/// DoEvents lets it paint before the caller continues.
		/// </summary>
		public DialogResult Show(IMsg messageBoxText, MsgF caption, MessageBoxIcon icon)
		{
			PMessageBox.Settings settings = new PMessageBox.Settings(messageBoxText, caption);
			settings._Icon = icon;
			settings._IsModal = false;
			settings._NoButtons = true;
			settings._PreferredTopOffset = m_preferredTopOffset;
			// Closing a form shown non-modally disposes it, so a dialog the user closed is
			// replaced; once this object is disposed, it is not replaced.
			if (mesBoxDlg.IsDisposed && !disposed)
				mesBoxDlg = new PMessageBoxDlg();
			DialogResult res = mesBoxDlg.Show(settings);

			Application.DoEvents();

			return res;
		}

		public DialogResult Show(IMsg messageBoxText, MsgF caption, MessageBoxIcon icon, bool OKbutton)
		{
			PMessageBox.Settings settings = new PMessageBox.Settings(messageBoxText, caption);
			settings._Icon = icon;
			settings._IsModal = false;
			// Without the OK button, _Buttons keeps its default from the Settings constructor.
			settings._NoButtons = !OKbutton;
			if (OKbutton)
			{
				settings._Buttons = MessageBoxButtons.OK;
			}
			settings._PreferredTopOffset = m_preferredTopOffset;
			if (mesBoxDlg.IsDisposed && !disposed)
				mesBoxDlg = new PMessageBoxDlg();
			DialogResult res = mesBoxDlg.Show(settings);

			Application.DoEvents();

			return res;
		}

		public void Close()
		{
			// After Close the dialog is not recreated by Show; DoEvents lets the window disappear.
			Dispose();
			Application.DoEvents();
		}

		protected virtual void Dispose( bool disposing )
		{
			if (!disposed)
			{
				// On the finalizer path only the flag is set and the dialog is not touched.
				if( disposing )
				{
					if (mesBoxDlg != null)
					{
						mesBoxDlg.Dispose();
					}
				}
				disposed = true;
			}
		}
		private bool disposed;

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		~PMessageBoxNonModal()
		{
			Dispose(false);
		}

	}
	//-------------------------------------------------------------------------------
	public class PListView : LidorSystems.IntegralUI.Lists.ListView
	{
		[System.ComponentModel.DefaultValue(System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit)]
		public System.Drawing.Text.TextRenderingHint _TextRenderingHint
		{
			get
			{ 
				return m_textRenderingHint;
			}
			set
			{
				// Compared before assigning, so the styles are reapplied only on a real change.
				bool changed = (this._TextRenderingHint != value);
				m_textRenderingHint = value;
				if (changed)
				{
					OnTextRenderingHintChanged();
				}
			}
		}
 
		private System.Drawing.Text.TextRenderingHint m_textRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;

		/// <summary>
		/// UseParentImage makes OnPaintBackground copy the parent's background instead of calling
		/// the base painting.
		/// </summary>
		private BackgroundMode m_backgroundMode = BackgroundMode.UseParentImage;

		public BackgroundMode _BackgroundMode
		{
			get { return m_backgroundMode; }
			set { m_backgroundMode = value; }
		}

		/// <summary>
		/// Extra shift added to the control's location when choosing which part of the background
		/// bitmap to copy.
		/// </summary>
		int m_OffsetX;
		int m_OffsetY;
		
		public void SetOffset(int x, int y)
		{
			m_OffsetX = x;
			m_OffsetY = y;
		}
		
		public PListView()
		{
			m_OffsetX = 0;
			m_OffsetY = 0;
			// Applies the default hint to the styles once at construction.
			OnTextRenderingHintChanged();
		}
		
		private void OnTextRenderingHintChanged()
		{
			// At design time the styles are left untouched.
			if( Misc.Diagnostics.RuntimeUtils.IsDesignTime() )
				return;

			this.FormatStyle.TextRendering = this._TextRenderingHint;
			((LidorSystems.IntegralUI.Style.ControlFormatStyle)this.ItemFormatStyle).TextRendering = this._TextRenderingHint;
			((LidorSystems.IntegralUI.Style.ControlFormatStyle)this.SubItemFormatStyle).TextRendering = this._TextRenderingHint;
			// Column headers always use ClearTypeGridFit, whatever _TextRenderingHint is.
			this.ColumnFormatStyle.TextRendering = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (_BackgroundMode != BackgroundMode.UseParentImage)
				base.OnPaintBackground(e);
			else
			{
				// Copies a Width x Height block of the background bitmap, starting at Location
				// plus the offset, to the control's top-left corner through a memory device
				// context.
				IntPtr hScreenDC = e.Graphics.GetHdc();

				IntPtr hCompatibleDC = Misc.GUI.GDI.CreateCompatibleDC(hScreenDC);

				IBackground parent = this.Parent as IBackground;
				// Parents that do not implement IBackground fall back to the shared universal
				// background bitmap.
				IntPtr imagePtr = parent != null ? parent.GetBackgroundBitmap() : ImageLib.Bitmaps.hUniversal_Background;
				IntPtr hBitmap = Misc.GUI.GDI.SelectObject (hCompatibleDC, imagePtr);

				Misc.GUI.GDI.BitBlt(hScreenDC, 0, 0, this.Width, this.Height,
					hCompatibleDC, this.m_OffsetX + this.Location.X, this.m_OffsetY + this.Location.Y, Misc.GUI.GDI.TernaryRasterOperations.SRCCOPY);

				// The previously selected object is put back before the DC is deleted, so the
				// background bitmap is not left selected in it.
				Misc.GUI.GDI.SelectObject(hCompatibleDC, hBitmap);

				Misc.GUI.GDI.DeleteDC(hCompatibleDC);
				// ReleaseHdc pairs with GetHdc; the Graphics object cannot draw while the handle
				// is held.
				e.Graphics.ReleaseHdc();
			}
		}
	}
}
