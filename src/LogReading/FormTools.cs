/*
 * Modal tools dialog for the log reader, where the user either picks a read amount and presses
 * Load, or picks a log file through FormLogBrowser with Load From. Each path records its choice in
 * _ToolUsed plus _ReadAmountSelected or _LogFileSelected, then sets DialogResult to OK, which
 * closes the form. The constructor fills localized texts and sizes the buttons, and OnLoad applies
 * theme images before DoLayout sizes and places the form. Load From is shown only when
 * ViewConfiguration._AllowSupportMode is set. Callers should read the properties only after an OK
 * result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Misc.Exceptions;
using LogReading;
using GUIElementsLib;
using Misc.GUI;
using PopupDialogLib;

namespace LogReading {
	public partial class FormTools : PShadowForm {
		public enum ToolUsed { None, LoadFrom, Load };
		/// <summary>
		/// Stays None when the dialog is closed through the control strip's OK button, so an OK
		/// result alone does not mean a tool was chosen.
		/// </summary>
		public ToolUsed _ToolUsed { get; private set; }
		/// <summary>
		/// Set only by the Load From path, and left null otherwise.
		/// </summary>
		public Logging.Log.LogFileBaseName _LogFileSelected { get; private set; }
		public ReadAmount _ReadAmountSelected { get; private set; }
		/// <summary>
		/// Maps the "@..." keys used by ReSetText to localized strings; SetText refills it.
		/// </summary>
		readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

		public FormTools() {
			InitializeComponent();
			new MoveHandle( lblTitle, Color.Red );
			SetText();
		}

		protected override void OnLoad( EventArgs e ) {
			base.OnLoad(e);
			if ( ThemesHelper.Is6i ) {
				foreach ( var button in new[] { btnLoad, btnLoadFrom } ) {
					button._BackgroundMode = BackgroundMode.ucTransPopup;
					button.BackgroundImage = ThemesHelper.GetSixiImage( "TextButton", button.BackgroundImage );
				}
			}

			// Runs after the theme swap so that layout uses the buttons' final settings.
			DoLayout();
		}

		void DoLayout() {
			tlMain.PerformLayout();
			int w;
			{
				// Width is the table plus the control strip, each with its margins, plus the form
				// padding.
				w = Padding.Left
					+ tlMain.Margin.Left + tlMain.Width + tlMain.Margin.Right
					+ ucControlButtons.Margin.Left + ucControlButtons.Width + ucControlButtons.Margin.Right
					+ Padding.Right;

				// A zero minimum width means no minimum; the designer sets 390, so the form is
				// never narrower than that.
				if ( MinimumSize.Width != 0 ) {
					if (w < MinimumSize.Width) {
						w = MinimumSize.Width;
					}
				}

				// A height of zero leaves the title free to grow downward while wrapping within
				// the form width.
				lblTitle.MaximumSize = new Size( w, 0 );
				lblTitle.PerformLayout();

				// Depends on the title having been laid out just before, because a wrapped title
				// pushes the table down.
				tlMain.Top = lblTitle.Bottom + lblTitle.Margin.Bottom + tlMain.Margin.Top;

				int h = tlMain.Bottom + tlMain.Margin.Bottom + Padding.Bottom;
				LayoutHelper.PlaceOnScreen( this, w, h );
			}
			lblTitle.PerformLayoutAsTitleLabel();
		}

		void SetText() {
			// Clearing first lets SetText run again without duplicate keys.
			m_text.Clear();

			m_text.Add( "@Log Reader Tools", Selmerix.Localization.Str.Log_Reader_Tools.Dflt );
			m_text.Add( "@Load From ...", Selmerix.Localization.Str.Load_From_.File );
			m_text.Add( "@Load", Selmerix.Localization.Str.Load.File );

			ReSetText();
		}
		void ReSetText() {
			Text = lblTitle.Text	= GetText( "@Log Reader Tools" );
			btnLoadFrom.Text		= GetText( "@Load From ..." );
			btnLoad.Text            = GetText( "@Load" );
			
			var buttons = new System.Collections.Generic.List<Control>();
			buttons.Add( btnLoad );
			// Only visible buttons are measured, so a hidden Load From does not widen Load.
			if ( ViewConfiguration._AllowSupportMode ) {
				buttons.Add( btnLoadFrom );
			}

			btnLoadFrom.Visible = ViewConfiguration._AllowSupportMode;
			btnLoadFrom.ForeColor = ProjectColors.SelmerixTechOnlyColor_Light;
			var size = LayoutHelper.FindMaxSizeByText( buttons, Font );
			// With the designer padding of 14 each side, wExtra is 38 and hExtra is 7+7+7=21.
			int wExtra = 10 + btnLoadFrom.Padding.Left + btnLoadFrom.Padding.Right;
			int hExtra = 7 + btnLoadFrom.Padding.Top + btnLoadFrom.Padding.Bottom;
			size.Width  += wExtra;
			size.Height += hExtra;

			foreach ( var button in buttons ) {
				button.Size = size;
			}

			// Fills the combo from the ReadAmount enum and preselects All, which the Load
			// handler's cast relies on.
			cmbLoadAmount.SetFromEnum( typeof( ReadAmount ) );
			cmbLoadAmount.SelectedItem = ReadAmount.All;
		}
		string GetText( string sKeyFormat, params Selmerix.Localization.ArgBase[] args ) {
			return m_text.GetText( sKeyFormat, args );
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage( "Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "<Pending>" )]
		void Event_ucControlButtons_ButtonClicked( object sender, PopupDialogLib.ControlButtonClickedEventArgs e ) {
			switch ( e.ButtonClicked ) {
			case ControlButton.Cancel:
				DialogResult = DialogResult.Cancel;
				break;
			case ControlButton.OK:
				DialogResult = DialogResult.OK;
				break;
			default:
				throw new IllegalDefaultCase( e.ButtonClicked );
			}
		}

		void Event_btnLoadFrom_Click( object sender, EventArgs e ) {
			Logging.Log.LogFileBaseName logSelected = null;
			using ( var form = new FormLogBrowser() ) {
				var dr = form.ShowDialog( this );
				// Either OK or Yes from the browser counts as a choice; any other result leaves
				// this dialog open and unchanged.
				if ( dr == DialogResult.OK || dr == DialogResult.Yes ) {
					logSelected = form._SelectedFile;
					_ToolUsed = ToolUsed.LoadFrom;
					_LogFileSelected = logSelected;
					Close( DialogResult.OK );
				}
			}
		}

		void Event_btnLoad_Click( object sender, EventArgs e ) {
			_ReadAmountSelected = (ReadAmount)cmbLoadAmount.SelectedItem;
			_ToolUsed = ToolUsed.Load;
			Close( DialogResult.OK );
		}

		void Close( System.Windows.Forms.DialogResult dlr ) {
			DialogResult = dlr;
		}
	}
}
