/*
 * Edits one row of a shared LightMeterEnables table as a column of per-zone checkboxes. The
 * constructor first snapshots the table. It then grows the designer's one-row template into one
 * row per zone, attaches change handlers, fills in localized captions and loads the row's current
 * flags into the boxes. Each checkbox change compares all boxes with the table and turns OK and
 * Undo on only while they differ. OK writes the boxes into the table, while Undo and Cancel
 * restore the entire table from the snapshot, so the caller's object is changed in place.
 */
using System;
using System.Windows.Forms;
using ChromaPulseLib;
using Misc;
using Misc.GUI;
using Misc.Exceptions;
using Selmerix.Localization;
using PopupDialogLib;
using Misc.Text;

namespace Lane_GUI
{
   public class frmLightMeterEnable : PShadowForm
   {
      #region Private Members
      private PTransLabel[] lblsZoneIndex;
      private PTransCheckBox[] chkEnables;

      private LightMeterEnables _OriginalEnables; // Copy of the array passed into the constructor to facilitate Undo

      private LightMeterEnables _Enables;  // Array of enables (by reference)
      private int _ArrayNumber;            // Which array from the array of arrays

      private int _NumberOfZones;           // Number if zones (checkboxes) for this array
      #endregion


      /// <summary>
      /// Maps the "@..." keys filled in by SetText to localized strings; GetText reads through it.
      /// </summary>
      private readonly StrDict m_text = new StrDict();

      #region Constructors
      /// <summary>
      /// Default constructor
      /// </summary>
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public frmLightMeterEnable()
      {
         // Leaves the zone arrays null and adds no zone rows, so only the designer layout exists.
         this.InitializeComponent();
      }
      #endregion

      #region Public methods
      /// <summary>
      /// Normal constructor
      /// </summary>
      /// <param name="Enables">Array of Enable Arrays (index is number of the enables list)</param>
      /// <param name="ArrayNumber">index n the array of enable arrays</param>
      /// <param name="NumberOfZones">Number of zones -- used to create the table</param>
      public frmLightMeterEnable(LightMeterEnables Enables, int ArrayNumber, int NumberOfZones)
      {
         _Enables = Enables;
         // Taken before any edit so Undo and Cancel can put back every row of the table, not just
         // row ArrayNumber.
         _OriginalEnables = new LightMeterEnables(_Enables);   // make a copy for undo
         _ArrayNumber = ArrayNumber;
         _NumberOfZones = NumberOfZones;

         this.InitializeComponent();
         // Must come before RegisterEventHandlers, SetText and SetValues, which all index the
         // arrays this creates.
         this.CreateControlArray(NumberOfZones);

         RegisterEventHandlers();

         this.SetText();
         // Runs after the handlers are attached, so each box whose state changes here raises
         // CheckedChanged and re-runs the OK/Undo comparison.
         this.SetValues();
      }
      #endregion

      #region Event Handling
      #region Registration
      private void RegisterEventHandlers()
      {
         // One shared handler serves every zone box and does not look at which box fired.
         for (int ii = 0; ii < this.chkEnables.Length; ++ii)
         {
            this.chkEnables[ii].CheckedChanged += new EventHandler(Event_chkEnables0_CheckedChanged);
         }
      }

      private void UnregisterEventHandlers()
      {
         for (int ii = 0; ii < this.chkEnables.Length; ++ii)
         {
            // Removing with a freshly created delegate works because C# delegate removal matches
            // on target and method.
            this.chkEnables[ii].CheckedChanged -= new EventHandler(Event_chkEnables0_CheckedChanged);
         }
      }
      #endregion


      private void Event_chkEnables0_CheckedChanged(object sender, EventArgs e)
      {
         try
         {
            // Any exception goes to DefaultExceptionHandler.Handle and is rethrown only when that
            // returns true.
            this.UpdateControlButtons();
         }
         catch (Exception ex)
         {
            if (DefaultExceptionHandler.Handle(ex)) throw;
         }
      }
      #endregion Event Hanlding

      #region Setup and Utility
      private void SetValues()
      {
         // Reads row _ArrayNumber, columns 0 to _NumberOfZones - 1. chkEnables has exactly that
         // many entries because the constructor sized it from the same count.
         for (int ii = 0; ii < this._NumberOfZones; ++ii)
         {
            this.chkEnables[ii].Checked = _Enables[_ArrayNumber, ii];
         }
      }
      #region Sizing and Rendering
      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         // Layout waits until load, when the rows added in the constructor exist and can be
         // measured.
         this.DoLayout();
      }

      private void DoLayout()
      {
         // Forces the auto-sized table to recalculate first, so the Width and Height read below
         // include every added zone row.
         this.tlEnables.PerformLayout();

         // Stacks the title, table and button strip with their margins, plus the form's bottom
         // padding.
         int frmHeight =
            this.lblTitle.Bottom + this.lblTitle.Margin.Bottom +
            this.tlEnables.Margin.Top + this.tlEnables.Height + this.tlEnables.Margin.Bottom +
            this.ucControlButtons.Margin.Top + this.ucControlButtons.Height + this.ucControlButtons.Margin.Bottom +
            this.Padding.Bottom;

         // Width is the wider of the table and title blocks, raised to MinimumSize.Width when one
         // is set. Example with zero form padding: table 37+348+40 = 425, title 3+430+3 = 436,
         // minimum 448, so the width is 448 and the table's Left becomes (448 - 348) / 2 = 50.
         int frmWidth = this.Padding.Left + this.tlEnables.Margin.Left + tlEnables.Width + tlEnables.Margin.Right + this.Padding.Right;
         int frmWidthTitle = this.Padding.Left + lblTitle.Margin.Left + this.lblTitle.Width + lblTitle.Margin.Right + this.Padding.Right;
         if (frmWidthTitle > frmWidth) frmWidth = frmWidthTitle;

         // make sure that the form isn't too small
         if (this.MinimumSize.Width != 0)
         {
            if (frmWidth < MinimumSize.Width) frmWidth = MinimumSize.Width;
         }

         this.Size = new System.Drawing.Size(frmWidth, frmHeight);
         LayoutHelper.PlaceOnScreen(this, frmWidth, frmHeight);

         // manually center the tlEnables since TableLayoutPanel doesn't have good centering properties
         this.tlEnables.Left = (frmWidth - tlEnables.Width) / 2;
      }
      #endregion

      #region Localization
      private void SetText()
      {
         this.m_text.Clear();
         // ReSetText applies these entries by looking up the same "@" keys through GetText.
         this.m_text.Add("@Zone", Str.Zone.LightingArray);
         this.m_text.Add("@Light Meter Adjusted Zones", Str.Light_Meter_Adjusted_Zones.Lighting);
         this.m_text.Add("@Enable", Str.Enable.Dflt);
         this.ReSetText();
      }

      private void ReSetText()
      {
         this.Text = this.lblTitle.Text = this.GetText("@Light Meter Adjusted Zones");
         for (int ii = 0; ii < this.lblsZoneIndex.Length; ++ii)
         {
            // Zone labels count from 1, while the arrays and the table column index start at 0.
            this.lblsZoneIndex[ii].Text = Number.Format(ii + 1);
         }
         this.lblCaptZone.Text = this.GetText("@Zone");
         this.lblCaptEnable.Text = this.GetText("@Enable");
      }
      #endregion

      #region creating the edit controls
      private void CreateControlArray(int nRows)
      {
         TableLayoutTemplate templateHelper = new TableLayoutTemplate();
         ITemplateControlFactory DgvManager = new ControlFactory();

         // The designer supplies one template data row (lblZoneIndex0, chkEnable0) under the
         // header, so only nRows - 1 rows are added; for 4 zones, 3 are added.
         int nExistingRows = 1;

         //  Add Rows to the table layout panel
         Control[,] ctrlArray = templateHelper.ExtendTableRows(this.tlEnables, nRows - nExistingRows, 1, DgvManager);
         this.lblsZoneIndex = new PTransLabel[nRows];
         this.chkEnables = new PTransCheckBox[nRows];

         for (int aa = 0; aa < nRows; aa++)
         {
            // Column 0 of the returned grid holds the zone labels and column 1 holds the
            // checkboxes, matching the table's column order.
            this.lblsZoneIndex[aa] = (PTransLabel)ctrlArray[aa, 0];
            this.chkEnables[aa] = (PTransCheckBox)ctrlArray[aa, 1];

            // Tab order follows zone order.
            this.chkEnables[aa].TabIndex = aa;
            this.chkEnables[aa].Text = ""; //label generates a problem with the vertical centering if null
         }
      }
      private class ControlFactory : ITemplateControlFactory
      {
         #region ITableLayoutTemplate Members

         /// <summary>
         /// Builds a new control of the template's type, named with the row number; any other
         /// template type yields null.
         /// </summary>
         public Control NewControl(int row, int column, Control ctrlTemplate)
         {
            Control c;
            if (ctrlTemplate is PTransLabel)
            {
               c = new PTransLabel();
               c.Name = "lblZoneIndex" + row;
            }
            else if (ctrlTemplate is PTransCheckBox)
            {
               c = new PTransCheckBox();
               c.Name = "chkEnable" + row;
            }
            else
            {
               c = null;
            }
            return c;
         }
         #endregion
      }
      #endregion

      #endregion  Setup and Utility

      #region Button Handling

      #region UI Update
      private void UpdateControlButtons()
      {
         // Example: the table row holds {true, false} and the user checks box 1. At ii = 1 the
         // values differ, the loop breaks, and OK and Undo are enabled. Unchecking the box makes
         // every box match again, which disables them.
         bool bSameAsOriginal = true;
         for (int ii = 0; ii < this._NumberOfZones; ++ii)
         {
            if (this.chkEnables[ii].Checked != _Enables[_ArrayNumber, ii])
            {
               bSameAsOriginal = false;
               break;  
            }
         }
         // Cancel is not in this mask, so its enabled state is left as it is.
         this.ucControlButtons.EnableButtons(ControlButtons.OK | ControlButtons.Undo, !bSameAsOriginal);
      }
      #endregion

      #region Propery Methods
      private string GetText(string sKeyFormat, params ArgBase[] args)
      {
         return this.m_text.GetText(sKeyFormat, args);
      }
      #endregion

      protected virtual void OnUndo()
      {
         // Restores every row, then SetValues reloads the boxes; their CheckedChanged events
         // compare against the restored table.
         _Enables.SetFrom(_OriginalEnables);
         this.SetValues();
      }
      protected virtual void OnOK()
      {
         for (int ii = 0; ii < this._NumberOfZones; ++ii)
         {
            // The user's choices reach the shared table only here or through Undo and Cancel
            // restoring the snapshot.
            _Enables[_ArrayNumber, ii] = this.chkEnables[ii].Checked;
         }
         // On a form shown with ShowDialog, setting DialogResult closes it.
         this.DialogResult = DialogResult.OK;
      }
      protected virtual void OnCancel()
      {
         // Puts every row of the caller's table back to its state at construction.
         _Enables.SetFrom(_OriginalEnables);
         this.DialogResult = DialogResult.Cancel;
      }
      #endregion

      #region FormClosing Stuff

      //This may be the wrong way to do the unregister, but it works.
      protected override void OnFormClosing2(FormClosingEventArgs e)
      {
         // Detaches the per-box handlers attached in RegisterEventHandlers before the base closing
         // logic runs.
         UnregisterEventHandlers();
         base.OnFormClosing2(e);
      }
      #endregion FormClosing Stuff
      #region Control Button clicked
      private void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
      {
         try
         {
            switch (e.ButtonClicked)
            {
               case ControlButton.Cancel:
                  this.OnCancel();
                  break;

               case ControlButton.OK:
                  this.OnOK();
                  break;

               case ControlButton.Undo:
                  this.OnUndo();
                  break;

               default:
                  // An unknown button throws here and is then handled by the catch below like any
                  // other exception.
                  throw new IllegalDefaultCase(e.ButtonClicked);
            }
         }
         catch (Exception ex)
         {
            if (DefaultExceptionHandler.Handle(ex)) throw;
         }
      }
      #endregion

      #region Windows Form Designer generated code
      private System.ComponentModel.IContainer components;
      private PopupDialogLib.PTransLabel lblCaptEnable;
      /// <summary>
      /// Template row that CreateControlArray extends; ControlFactory picks each new control's type
      /// from these.
      /// </summary>
      private PopupDialogLib.PTransCheckBox chkEnable0;
      private PopupDialogLib.PTransLabel lblZoneIndex0;
      private PopupDialogLib.PTransTableLayoutPanel tlEnables;
      private PopupDialogLib.PTransLabel lblCaptZone;
      private PopupDialogLib.PTransLabelV2 lblTitle;
      private PopupDialogLib.ucTransControlButtonStrip ucControlButtons;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region InitializeComponent
      /// <summary>
      /// Builds the title, a two-column table with a header row and the template zone row, and the
      /// button strip whose ButtonClicked event drives OK, Cancel and Undo.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLightMeterEnable));
         this.lblCaptEnable = new PopupDialogLib.PTransLabel();
         this.chkEnable0 = new PopupDialogLib.PTransCheckBox();
         this.lblZoneIndex0 = new PopupDialogLib.PTransLabel();
         this.tlEnables = new PopupDialogLib.PTransTableLayoutPanel();
         this.lblCaptZone = new PopupDialogLib.PTransLabel();
         this.lblTitle = new PopupDialogLib.PTransLabelV2();
         this.ucControlButtons = new PopupDialogLib.ucTransControlButtonStrip();
         this.tlEnables.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).BeginInit();
         this.SuspendLayout();
         // 
         // lblCaptEnable
         // 
         this.lblCaptEnable._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
         this.lblCaptEnable.AutoSize = true;
         this.lblCaptEnable.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblCaptEnable.Location = new System.Drawing.Point(168, 3);
         this.lblCaptEnable.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
         this.lblCaptEnable.Name = "lblCaptEnable";
         this.lblCaptEnable.Size = new System.Drawing.Size(156, 28);
         this.lblCaptEnable.TabIndex = 4;
         this.lblCaptEnable.Text = "lblCaptEnable";
         // 
         // chkEnable0
         // 
         this.chkEnable0.AutoSize = true;
         this.chkEnable0.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.chkEnable0.Location = new System.Drawing.Point(178, 54);
         this.chkEnable0.Margin = new System.Windows.Forms.Padding(13, 3, 3, 3);
         this.chkEnable0.Name = "chkEnable0";
         this.chkEnable0.Size = new System.Drawing.Size(167, 41);
         this.chkEnable0.TabIndex = 10;
         this.chkEnable0.Text = "chkEnable0";
         // 
         // lblZoneIndex0
         // 
         this.lblZoneIndex0._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
         this.lblZoneIndex0.AutoSize = true;
         this.lblZoneIndex0.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblZoneIndex0.Location = new System.Drawing.Point(3, 54);
         this.lblZoneIndex0.Margin = new System.Windows.Forms.Padding(3, 3, 3, 4);
         this.lblZoneIndex0.Name = "lblZoneIndex0";
         this.lblZoneIndex0.Size = new System.Drawing.Size(159, 28);
         this.lblZoneIndex0.TabIndex = 54;
         this.lblZoneIndex0.Text = "lblZoneIndex0";
         // 
         // tlEnables
         // 
         this.tlEnables._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
         this.tlEnables._BorderColor = System.Drawing.Color.Empty;
         this.tlEnables.AutoSize = true;
         this.tlEnables.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.tlEnables.ColumnCount = 2;
         this.tlEnables.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlEnables.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.tlEnables.Controls.Add(this.lblCaptZone, 0, 0);
         this.tlEnables.Controls.Add(this.lblZoneIndex0, 0, 1);
         this.tlEnables.Controls.Add(this.chkEnable0, 1, 1);
         this.tlEnables.Controls.Add(this.lblCaptEnable, 1, 0);
         this.tlEnables.Location = new System.Drawing.Point(37, 89);
         this.tlEnables.Margin = new System.Windows.Forms.Padding(37, 23, 40, 0);
         this.tlEnables.Name = "tlEnables";
         this.tlEnables.RowCount = 2;
         this.tlEnables.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlEnables.RowStyles.Add(new System.Windows.Forms.RowStyle());
         this.tlEnables.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
         this.tlEnables.Size = new System.Drawing.Size(348, 98);
         this.tlEnables.TabIndex = 52;
         // 
         // lblCaptZone
         // 
         this.lblCaptZone._BackgroundMode = PopupDialogLib.BackgroundMode.Opaque;
         this.lblCaptZone.AutoSize = true;
         this.lblCaptZone.Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lblCaptZone.Location = new System.Drawing.Point(3, 3);
         this.lblCaptZone.Margin = new System.Windows.Forms.Padding(3, 3, 3, 20);
         this.lblCaptZone.Name = "lblCaptZone";
         this.lblCaptZone.Size = new System.Drawing.Size(137, 28);
         this.lblCaptZone.TabIndex = 55;
         this.lblCaptZone.Text = "lblCaptZone";
         // 
         // lblTitle
         // 
         this.lblTitle._AutoAdjustFontSize = false;
         this.lblTitle._LineSkip_em = 0.2F;
         this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
         this.lblTitle.AutoSize = true;
         this.lblTitle.Location = new System.Drawing.Point(10, 20);
         this.lblTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
         this.lblTitle.MaximumSize = new System.Drawing.Size(500, 0);
         this.lblTitle.MinimumSize = new System.Drawing.Size(430, 46);
         this.lblTitle.Name = "lblTitle";
         this.lblTitle.Padding = new System.Windows.Forms.Padding(14, 0, 14, 0);
         this.lblTitle.Size = new System.Drawing.Size(430, 46);
         this.lblTitle.TabIndex = 54;
         this.lblTitle.TabStop = false;
         this.lblTitle.Text = "lblTitle";
         this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // ucControlButtons
         // 
         this.ucControlButtons._ButtonGap = 10;
         this.ucControlButtons._ButtonSize = 85;
         this.ucControlButtons._EnableButtons = ((PopupDialogLib.ControlButtons)((((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK) 
            | PopupDialogLib.ControlButtons.Undo) 
            | PopupDialogLib.ControlButtons.Others)));
         this.ucControlButtons._ShowButtons = ((PopupDialogLib.ControlButtons)(((PopupDialogLib.ControlButtons.Cancel | PopupDialogLib.ControlButtons.OK) 
            | PopupDialogLib.ControlButtons.Undo)));
         this.ucControlButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.ucControlButtons.AutoSize = true;
         this.ucControlButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.ucControlButtons.BackColor = System.Drawing.Color.Transparent;
         this.ucControlButtons.Location = new System.Drawing.Point(142, 230);
         this.ucControlButtons.Margin = new System.Windows.Forms.Padding(3, 43, 12, 12);
         this.ucControlButtons.Name = "ucControlButtons";
         this.ucControlButtons.Size = new System.Drawing.Size(294, 88);
         this.ucControlButtons.TabIndex = 55;
         this.ucControlButtons.ButtonClicked += new System.EventHandler<PopupDialogLib.ControlButtonClickedEventArgs>(this.Event_ucControlButtons_ButtonClicked);
         // 
         // frmLightMeterEnable
         // 
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
         this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
         this.ClientSize = new System.Drawing.Size(448, 330);
         this.Controls.Add(this.ucControlButtons);
         this.Controls.Add(this.lblTitle);
         this.Controls.Add(this.tlEnables);
         this.Font = new System.Drawing.Font("Arial Unicode MS", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.MinimumSize = new System.Drawing.Size(448, 330);
         this.Name = "frmLightMeterEnable";
         this.Text = "frmLightMeterEnable";
         this.tlEnables.ResumeLayout(false);
         this.tlEnables.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.lblTitle)).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      #endregion
   }
}
