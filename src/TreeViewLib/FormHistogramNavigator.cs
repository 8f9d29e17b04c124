/*
 * Shows a small borderless floating dialog for stepping the histogram bar selection one bar back
 * or forward, showing the colour of the first selected bar, and choosing a pixel replacement
 * colour. The nested Manager owns at most one dialog at a time: it creates the dialog on Show,
 * forwards host notifications to it, and drops its reference when the form closes. The form reads
 * histogram specs and the selection through the Manager. It writes colour choices back through
 * Manager._PixelReplacementColor. LastSettings holds the dialog position and replacement colour
 * per user; the Manager restores them when it is constructed, and the form writes them on closing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GUIElementsLib;
using InspectionManagerLib;
using Misc.Enumerations;
using Misc.Exceptions;
using Misc.File;
using Misc.GUI;
using Misc.Intellispec;
using Selmerix.Localization;
using PopupDialogLib;

namespace TreeViewLib
{
	public class FormHistogramNavigator : PForm
	{
		private PGraphicButton btnNext;
		private PGraphicButton btnPrev;
		private System.ComponentModel.IContainer components;
		private Label lblPixelReplacementColor;
		private Label lblShowBinColor;
		private ucTransControlButtonStrip ucControlButtons;
		private PTransLabelV2 lblBinColor;
		private PTransLabelV2 lblReplColor;
		/// <summary>
		/// Source of all histogram and selection state; the form keeps no copy of either.
		/// </summary>
		private readonly Manager m_owner;

		private HistogramSpecs _HistogramSpecs
		{
			get { return this.m_owner._HistogramSpecs; }
		}

		private ISelectBars _SelectBars
		{
			get { return this.m_owner._SelectBars; }
		}

		private readonly StrDict m_text = new StrDict();

		/// <summary>
		/// SetText has to run after InitializeComponent because it writes label text, and it reads
		/// _SelectBars, so owner must already be assigned here.
		/// </summary>
		public FormHistogramNavigator(Manager owner)
		{
			m_owner = owner;
			this.InitializeComponent();
			this.SetText();
			new MoveHandle(this.lblBinColor, Color.Red);
			new MoveHandle(this.lblShowBinColor, Color.Red);
			new MoveHandle(this.lblReplColor, Color.Red);
			new MoveHandle(this, Color.Red);

			this.lblPixelReplacementColor.Cursor = PCursors.Clickable();
		}

		/// <summary>
		/// Position is the saved location, unless Manager.Show recorded a form placer (it does so
		/// only when no location was saved), in which case the placer's default wins.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.DoLayout();
			Point p = m_owner.m_lastSettings.DialogLocation;
			if (m_owner.m_formPlacer != null)
			{
				p = m_owner.m_formPlacer.GetDefaultScreenPlacementFor(this);
			}

			this.Location = p;

			this.lblPixelReplacementColor.BackColor = m_owner.m_lastSettings.PixelReplacementColor;
			this.UpdateControlsEnabled();
			this.UpdateColorReplacementControls();

			// Bounds are assigned back only when the helper returns true.
			Rectangle bounds = this.Bounds;
			if (LayoutHelper.EnsureInBoundsOverAllScreens(ref bounds, true))
			{
				this.Bounds = bounds;
			}

			if (ThemesHelper.Is6i)
			{
				Color backgroundColor = Color.FromArgb(206, 218, 232);
				lblBinColor.BackColor = backgroundColor;
				lblReplColor.BackColor = backgroundColor;
				ucControlButtons.BackColor = backgroundColor;
				Refresh();
			}
		}

		/// <summary>
		/// Writes the whole LastSettings, so the replacement colour chosen in this session is saved
		/// along with the location.
		/// </summary>
		protected override void OnFormClosing2(FormClosingEventArgs e)
		{
			base.OnFormClosing2(e);

			this.m_owner.m_lastSettings.DialogLocation = this.Location;
			this.m_owner.m_lastSettings.Write();
		}

		/// <summary>
		/// GetSelected may hold negative entries; the first/last lookups below skip them.
		/// </summary>
		public interface ISelectBars
		{
			bool PixelHighlightingEnabled { get; }
			int BarCount { get; }
			int[] GetCanSelect();
			int[] GetSelected();
			void SetSelected(int[] bars);
			void SetPixelReplacementColor(Color color);
		}

		public void NotifyHistogramSpecs()
		{
			this.UpdateControlsEnabled();
		}

		public void NotifyBarSelectionChanged()
		{
			this.UpdateControlsEnabled();
			this.UpdateSelectedBinColor();
		}

		public void NotifyPixelHighlightingChanged()
		{
			this.UpdateColorReplacementControls();
		}

		/// <summary>
		/// Returns the first non-negative entry in array order, not the smallest value, or -1 for
		/// an empty or all-negative array. For {-1, 3, 5} this gives 3, and GetLastSelected gives
		/// 5.
		/// </summary>
		private int GetFirstSelected()
		{
			foreach (var index in this._SelectBars.GetSelected())
			{
				if (index >= 0)
				{
					return index;
				}
			}

			return -1;
		}

		private int GetLastSelected()
		{
			var selected = _SelectBars.GetSelected();
			for (int i = (selected.Length - 1); i >= 0; i-- )
			{
				var index = selected[i];
				if (index >= 0)
				{
					return index;
				}
			}

			return -1;
		}

		/// <summary>
		/// When nothing is selected, or the index is not below HistogramSpecs.BarCount, the swatch
		/// keeps its previous colour.
		/// </summary>
		private void UpdateSelectedBinColor()
		{
			var firstIndex = GetFirstSelected();
			var lastIndex = GetLastSelected();

			if (firstIndex >= 0)
			{
				if (firstIndex < this._HistogramSpecs.BarCount)
				{
					this.lblShowBinColor.BackColor = this._HistogramSpecs.BarColors[firstIndex];
				}
			}
		}

		/// <summary>
		/// With BarCount 10, selection {4} enables both buttons and {9} disables Next. With nothing
		/// selected, last is -1, so Next stays enabled whenever there is at least one bar.
		/// </summary>
		private void UpdateControlsEnabled()
		{
			var firstIndex = GetFirstSelected();
			var lastIndex = GetLastSelected();

			this.btnPrev.Enabled = firstIndex > 0;
			this.btnNext.Enabled = lastIndex < _SelectBars.BarCount - 1;
		}

		/// <summary>
		/// The colour swatch is hidden, and the caption explains why, while pixel highlighting is
		/// off.
		/// </summary>
		private void UpdateColorReplacementControls()
		{
			bool enabled = this._SelectBars.PixelHighlightingEnabled;	

			this.lblPixelReplacementColor.Visible = enabled;
			this.lblReplColor.Text = enabled ? this.GetText("@Replacement Color") : this.GetText("@Show Graphics is Off");
			this.lblReplColor.Enabled = this._SelectBars.PixelHighlightingEnabled;
		}

		/// <summary>
		/// Replaces the whole selection with the single bar before the first selected one, so {4,
		/// 5, 6} becomes {3}.
		/// </summary>
		private void Event_btnPrev_Click(object sender, EventArgs e)
		{
			var firstIndex = this.GetFirstSelected();
			if (firstIndex > 0)
			{
				int[] selectIndexes = { firstIndex - 1 };
				this._SelectBars.SetSelected(selectIndexes);
			}
		}

		/// <summary>
		/// Replaces the selection with the bar after the last selected one, so {4, 5, 6} becomes
		/// {7}, and an empty selection (last = -1) becomes {0}.
		/// </summary>
		private void Event_btnNext_Click(object sender, EventArgs e)
		{
			var lastIndex = this.GetLastSelected();
			if (lastIndex < this._SelectBars.BarCount - 1)
			{
				int[] selectIndexes = { lastIndex + 1 };
				this._SelectBars.SetSelected(selectIndexes);
			}
		}

		/// <summary>
		/// OK or Yes both accept the colour. The Manager setter stores it and notifies the host
		/// only if the ARGB value changed.
		/// </summary>
		private void Event_lblPixelReplacementColor_Click(object sender, EventArgs e)
		{
			var setting = new FormColorSelection.Settings(GetText("@Pixel Replacement Color"), this.m_owner.m_lastSettings.PixelReplacementColor);
			using (var frm = new FormColorSelection(setting))
			{
				var selectResult = frm.ShowDialog();
				if (selectResult == DialogResult.OK || selectResult == DialogResult.Yes)
				{
					this.lblPixelReplacementColor.BackColor = frm._SelectedColor;
					this.m_owner._PixelReplacementColor = frm._SelectedColor;
				}
			}
		}

		private void DoLayout()
		{
		}

		/// <summary>
		/// Maps the keys used by GetText to localized strings; it must run before any GetText call.
		/// </summary>
		private void SetText()
		{
			m_text.Clear();
			m_text.Add("@Bin Color", Str.Bin_Color.HistogramNavigator);
			m_text.Add("@Pixel Replacement Color", Str.Pixel_Replacement_Color.HistogramNavigator);
			m_text.Add("@Replacement Color", Str.Replacement_Color.HistogramNavigator);
			m_text.Add("@Show Graphics is Off", Str.Show_Graphics_is_Off.OptionEcho);
			this.ReSetText();
		}

		private void ReSetText()
		{
			var format = this.GetText("@Bin Color");
			this.lblBinColor.Text = format;
			this.lblReplColor.Text = this.GetText("@Replacement Color");
			this.lblReplColor.Text = this._SelectBars.PixelHighlightingEnabled ? this.GetText("@Replacement Color") : this.GetText("@Show Graphics is Off");
		}

		private string GetText(string sKeyFormat, params ArgBase[] args)
		{
			return m_text.GetText(sKeyFormat, args);
		}

		protected virtual void OnOK()
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Only Save and Commit close the dialog with OK. Every other button throws
		/// IllegalDefaultCase, which is passed to DefaultExceptionHandler and rethrown only when
		/// Handle returns true.
		/// </summary>
		private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
		{
			try
			{
				switch (e.ButtonClicked)
				{
					case ControlButton.Save:
					case ControlButton.Commit:
						{
							OnOK();
						}
						break;
					case ControlButton.Cancel:
					case ControlButton.Clear:
					case ControlButton.Help:
					case ControlButton.Copy:
					case ControlButton.Data:
					default:
						throw new IllegalDefaultCase(e.ButtonClicked);
				}
			}
            catch (Exception x)
            {
                if (DefaultExceptionHandler.Handle(x))
                {
                    throw;
                }
            }
        }
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
            this.btnNext = new PopupDialogLib.PGraphicButton();
            this.btnPrev = new PopupDialogLib.PGraphicButton();
            this.lblShowBinColor = new System.Windows.Forms.Label();
            this.lblPixelReplacementColor = new System.Windows.Forms.Label();
            this.lblBinColor = new PopupDialogLib.PTransLabelV2();
            this.lblReplColor = new PopupDialogLib.PTransLabelV2();
            ((System.ComponentModel.ISupportInitialize)(this.lblBinColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReplColor)).BeginInit();
            this.SuspendLayout();
            // 
            // ucControlButtons
            // 
            this.ucControlButtons._BackgroundMode = PopupDialogLib.BackgroundMode.FollowsParentBackcolor;
            this.ucControlButtons._ButtonGap = 10;
            this.ucControlButtons._ButtonSize = 85;
            this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)((PopupDialogLib.ControlButtons.Commit | (PopupDialogLib.ControlButtons.Clear | (PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.Help)))));
            this.ucControlButtons._ShowButtons = PopupDialogLib.ControlButtons.Commit;
            this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ucControlButtons.AutoSize = true;
            this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucControlButtons.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(241)))));
            this.ucControlButtons.Location = new System.Drawing.Point(444, 50);
            this.ucControlButtons.Margin = new System.Windows.Forms.Padding(50, 40, 12, 12);
            this.ucControlButtons.Name = "ucControlButtons";
            this.ucControlButtons.Size = new System.Drawing.Size(94, 88);
            this.ucControlButtons.TabIndex = 3;
            this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
            // 
            // btnNext
            // 
            this.btnNext._ButtonGraphic = PopupDialogLib.PGraphicButton.ButtonGraphic.__GO__;
            this.btnNext._ExteriorColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(241)))));
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.Location = new System.Drawing.Point(322, 58);
            this.btnNext.Name = "btnNext";
            this.btnNext.Padding = new System.Windows.Forms.Padding(20, 10, 15, 10);
            this.btnNext.Size = new System.Drawing.Size(113, 61);
            this.btnNext.TabIndex = 6;
            this.btnNext.Click += new System.EventHandler(this.Event_btnNext_Click);
            // 
            // btnPrev
            // 
            this.btnPrev._ButtonGraphic = PopupDialogLib.PGraphicButton.ButtonGraphic.__GO__;
            this.btnPrev._ExteriorColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(241)))));
            this.btnPrev._GraphicDirection = Misc.Enumerations.CardinalDirection.Left;
            this.btnPrev.Location = new System.Drawing.Point(17, 58);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Padding = new System.Windows.Forms.Padding(15, 10, 20, 10);
            this.btnPrev.Size = new System.Drawing.Size(113, 61);
            this.btnPrev.TabIndex = 7;
            this.btnPrev.Click += new System.EventHandler(this.Event_btnPrev_Click);
            // 
            // lblShowBinColor
            // 
            this.lblShowBinColor.BackColor = System.Drawing.Color.Silver;
            this.lblShowBinColor.Location = new System.Drawing.Point(149, 62);
            this.lblShowBinColor.Name = "lblShowBinColor";
            this.lblShowBinColor.Size = new System.Drawing.Size(73, 57);
            this.lblShowBinColor.TabIndex = 8;
            // 
            // lblPixelReplacementColor
            // 
            this.lblPixelReplacementColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPixelReplacementColor.BackColor = System.Drawing.Color.White;
            this.lblPixelReplacementColor.Location = new System.Drawing.Point(243, 62);
            this.lblPixelReplacementColor.Name = "lblPixelReplacementColor";
            this.lblPixelReplacementColor.Size = new System.Drawing.Size(73, 57);
            this.lblPixelReplacementColor.TabIndex = 9;
            this.lblPixelReplacementColor.Click += new System.EventHandler(this.Event_lblPixelReplacementColor_Click);
            // 
            // lblBinColor
            // 
            this.lblBinColor._AutoAdjustFontSize = true;
            this.lblBinColor._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblBinColor._LineSkip_em = 0.1F;
            this.lblBinColor._ShowBorderOutline = PopupDialogLib.ShowMode.ShowDisabled;
            this.lblBinColor._UseEqualVerticalSpacing = true;
            this.lblBinColor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBinColor.ForeColor = System.Drawing.Color.Black;
            this.lblBinColor.Location = new System.Drawing.Point(17, 12);
            this.lblBinColor.Name = "lblBinColor";
            this.lblBinColor.Size = new System.Drawing.Size(205, 40);
            this.lblBinColor.TabIndex = 10;
            this.lblBinColor.TabStop = false;
            this.lblBinColor.Text = "lblBinColor";
            this.lblBinColor.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            // 
            // lblReplColor
            // 
            this.lblReplColor._AutoAdjustFontSize = true;
            this.lblReplColor._BackgroundMode = PopupDialogLib.BackgroundMode.Transparent;
            this.lblReplColor._LineSkip_em = 0.1F;
            this.lblReplColor._ShowBorderOutline = PopupDialogLib.ShowMode.ShowDisabled;
            this.lblReplColor._UseEqualVerticalSpacing = true;
            this.lblReplColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReplColor.ForeColor = System.Drawing.Color.Black;
            this.lblReplColor.Location = new System.Drawing.Point(244, 12);
            this.lblReplColor.Name = "lblReplColor";
            this.lblReplColor.Size = new System.Drawing.Size(287, 40);
            this.lblReplColor.TabIndex = 11;
            this.lblReplColor.TabStop = false;
            this.lblReplColor.Text = "lblReplColor";
            this.lblReplColor.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // FormHistogramNavigator
            // 
            this._BorderCornerRadius = 7;
            this._BorderWidth = 7;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(241)))));
            this.ClientSize = new System.Drawing.Size(543, 144);
            this.ControlBox = false;
            this.Controls.Add(this.lblReplColor);
            this.Controls.Add(this.lblBinColor);
            this.Controls.Add(this.lblPixelReplacementColor);
            this.Controls.Add(this.lblShowBinColor);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.ucControlButtons);
            this.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormHistogramNavigator";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FormHistogramNavigator";
            ((System.ComponentModel.ISupportInitialize)(this.lblBinColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblReplColor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		/// <summary>
		/// Persisted per current user under keys X, Y and Color in
		/// "histogram-navigator.last-setting" in the last-setting directory.
		/// </summary>
		internal class LastSettings
		{
			public Point DialogLocation;
			public Color PixelReplacementColor;

			public void Write()
			{
				string nameDir = ProjectFileLocations.BuildLastSettingPath();
				string sFileName = System.IO.Path.Combine(nameDir, "histogram-navigator.last-setting");
				Dictionary<string, object> dictValues = new Dictionary<string, object>();
				dictValues.Add("X", this.DialogLocation.X);
				dictValues.Add("Y", this.DialogLocation.Y);
				dictValues.Add("Color", this.PixelReplacementColor);
				Misc.File.Settings.WriteValuesForUser(sFileName, CurrentUser._UserName, dictValues);
			}

			/// <summary>
			/// The dictionary is seeded with (-1, -1) and White before the read. Manager.Show
			/// treats a location of (-1, -1) as meaning no location was saved.
			/// </summary>
			public void Restore()
			{
				// using previous window settings
				string nameDir = ProjectFileLocations.BuildLastSettingPath();
				string sFileName = System.IO.Path.Combine(nameDir, "histogram-navigator.last-setting");
				Dictionary<string, object> dictValues = new Dictionary<string, object>();
				dictValues.Add("X", -1);
				dictValues.Add("Y", -1);
				dictValues.Add("Color", Color.White);
				Misc.File.Settings.ReadValuesOrDefaultForUser(sFileName, CurrentUser._UserName, dictValues);
				this.DialogLocation.X = (int)dictValues["X"];
				this.DialogLocation.Y = (int)dictValues["Y"];
				
				this.PixelReplacementColor = (Color)dictValues["Color"];
			}
		}

		/// <summary>
		/// Holds at most one dialog at a time; the dialog calls back into this object for settings,
		/// specs and the host.
		/// </summary>
		public class Manager : IDisposable
		{
			private readonly ISelectBars m_owner;
			private FormHistogramNavigator m_dialog;
			internal ICanPlaceForm m_formPlacer;
			private HistogramSpecs m_histogramSpecs;
			internal LastSettings m_lastSettings;

			/// <summary>
			/// Always stores the value, but notifies the host only when the ARGB differs; Color.Red
			/// and Color.FromArgb(255, 0, 0) compare equal here.
			/// </summary>
			public Color _PixelReplacementColor
			{
				get
				{
					return this.m_lastSettings.PixelReplacementColor;
				}
				set
				{
					var bChanged = (value.ToArgb() != this._PixelReplacementColor.ToArgb());
					this.m_lastSettings.PixelReplacementColor = value;
					if (bChanged)
					{
						this._SelectBars.SetPixelReplacementColor(this._PixelReplacementColor);
					}
				}
			}

			public ISelectBars _SelectBars
			{
				get { return this.m_owner; }
			}

			public Manager(ISelectBars owner)
			{
				this.m_owner = owner;
				this.m_lastSettings = new LastSettings();
				this.m_lastSettings.Restore();
			}

			/// <summary>
			/// True when no bar colours are loaded yet, or when either the histogram type or the
			/// inspection type differs from the stored specs.
			/// </summary>
			public bool NeedHistogramSpecs(int histogramType, InspectionClassType inspectionType)
			{
				return (this.m_histogramSpecs.BarColors == null || 
					this.m_histogramSpecs.InspectionType != inspectionType ||
						this.m_histogramSpecs.HistogramType != histogramType);
			}

			/// <summary>
			/// Copies only when a type differs, no colours are stored, or the colour count differs.
			/// New specs with the same types and count but different colours are ignored.
			/// </summary>
			public HistogramSpecs _HistogramSpecs
			{
				get { return this.m_histogramSpecs; }
				set
				{
					var bChanged = (this.m_histogramSpecs.InspectionType != value.InspectionType ||
						this.m_histogramSpecs.HistogramType != value.HistogramType ||
						this.m_histogramSpecs.BarColors == null ||
						(value.BarColors != null && this.m_histogramSpecs.BarColors.Length != value.BarColors.Length));
					if (bChanged)
					{
						this.m_histogramSpecs.AssignFrom(value);
						this.OnHistogramSpecsChanged();
					}
				}
			}

			private void OnHistogramSpecsChanged()
			{
				if (this.m_dialog != null)
				{
					this.m_dialog.NotifyHistogramSpecs();
				}
			}

			/// <summary>
			/// Creates and shows the dialog the first time; after that it only makes the existing
			/// dialog visible again. The placer is kept only when nothing was saved.
			/// </summary>
			public void Show(IWin32Window owner, ICanPlaceForm formPlacer)
			{
				if (this.m_dialog == null)
				{
					this.m_dialog = new FormHistogramNavigator(this);
					this.m_dialog.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Event_Dialog_FormClosed);

					if (m_lastSettings.DialogLocation == new Point(-1, -1))
					{
						this.m_formPlacer = formPlacer;
					}
					this.m_dialog.Show(owner);
				}
				else
				{
					this.m_dialog.Visible = true;
				}
			}

			public void NotifyBarSelectionChanged()
			{
				if (this.m_dialog != null)
				{
					this.m_dialog.NotifyBarSelectionChanged();
				}
			}

			public void NotifyPixelHighlightingChanged()
			{
				if (this.m_dialog != null)
				{
					this.m_dialog.NotifyPixelHighlightingChanged();
				}
			}

			public void Hide()
			{
				if (this.m_dialog != null)
				{
					this.m_dialog.Hide();
				}
			}

			public void Remove()
			{
				if (this.m_dialog != null)
				{
					this.m_dialog.Close();
				}
			}

			/// <summary>
			/// Clears the reference only if the closing form is the current dialog, so the next
			/// Show builds a fresh form.
			/// </summary>
			private void Event_Dialog_FormClosed(object sender, FormClosedEventArgs e)
			{
				var dlg = (FormHistogramNavigator)sender;
				dlg.FormClosed -= new FormClosedEventHandler(this.Event_Dialog_FormClosed);
				if (object.ReferenceEquals(sender, this.m_dialog))
				{
					this.m_dialog = null;
				}
			}

			#region IDisposable Members

			/// <summary>
			/// Closes the dialog through Remove; the close handler then clears the reference.
			/// </summary>
			public void Dispose()
			{
				this.Remove();
			}

			#endregion
		}
	}
}
