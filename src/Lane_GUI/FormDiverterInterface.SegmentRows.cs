/*
 * Sets the layout, fonts and limits for the segment diagnostics grid's manual checkboxes, labels
 * and cycle-count fields.
 */
using System.Windows.Forms;
using System.Drawing;

using Misc;
using Misc.GUI;

using PopupDialogLib;


namespace Lane_GUI
{
	/// <summary>
	/// Popup window to configure the diverter interface page and do manual controls
	/// over the diverters.
	/// </summary>
	public partial class FormDiverterInterface : PShadowForm
	{
        /// <summary>
        /// Only assigns properties, so every control it touches must already be constructed before
        /// this runs.
        /// </summary>
        private void InitializeComponentPart3()
		{
			((System.Windows.Forms.TableLayoutPanel)(this.tlSegmentsDiagnostics)).RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			((System.Windows.Forms.Control)(this.tlSegmentsDiagnostics)).Size = new System.Drawing.Size(487, 558);
			((System.Windows.Forms.Control)(this.tlSegmentsDiagnostics)).TabIndex = 69;
			// 
			// lblSegmentColCylinders
			// 
			lblSegmentColCylinders._AutoAdjustFontSize = false;
			lblSegmentColCylinders._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			lblSegmentColCylinders._LineSkip_em = 0.1F;
			lblSegmentColCylinders._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			lblSegmentColCylinders._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.lblSegmentColCylinders)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.lblSegmentColCylinders)).AutoSize = true;
			((System.Windows.Forms.Control)(this.lblSegmentColCylinders)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.lblSegmentColCylinders)).Location = new System.Drawing.Point(241, 0);
			((System.Windows.Forms.Control)(this.lblSegmentColCylinders)).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)(this.lblSegmentColCylinders)).MaximumSize = new System.Drawing.Size(230, 47);
			((System.Windows.Forms.Control)(this.lblSegmentColCylinders)).Name = "lblSegmentColCylinders";
			((System.Windows.Forms.Control)(this.lblSegmentColCylinders)).Size = new System.Drawing.Size(106, 22);
			((System.Windows.Forms.Control)(this.lblSegmentColCylinders)).TabIndex = 22;
			((System.Windows.Forms.Control)(this.lblSegmentColCylinders)).TabStop = false;
			((System.Windows.Forms.Control)(this.lblSegmentColCylinders)).Text = "`Cylinders";
			lblSegmentColCylinders.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// lblSegmentColValves
			// 
			lblSegmentColValves._AutoAdjustFontSize = false;
			lblSegmentColValves._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			lblSegmentColValves._LineSkip_em = 0.1F;
			lblSegmentColValves._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			lblSegmentColValves._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.lblSegmentColValves)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.lblSegmentColValves)).AutoSize = true;
			((System.Windows.Forms.Control)(this.lblSegmentColValves)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.lblSegmentColValves)).Location = new System.Drawing.Point(409, 0);
			((System.Windows.Forms.Control)(this.lblSegmentColValves)).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)(this.lblSegmentColValves)).MaximumSize = new System.Drawing.Size(230, 47);
			((System.Windows.Forms.Control)(this.lblSegmentColValves)).Name = "lblSegmentColValves";
			((System.Windows.Forms.Control)(this.lblSegmentColValves)).Size = new System.Drawing.Size(78, 22);
			((System.Windows.Forms.Control)(this.lblSegmentColValves)).TabIndex = 33;
			((System.Windows.Forms.Control)(this.lblSegmentColValves)).TabStop = false;
			((System.Windows.Forms.Control)(this.lblSegmentColValves)).Text = "`Valves";
			lblSegmentColValves.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// txtMaxValveCycles
			// 
			txtMaxValveCycles._AllowKeypad = true;
			txtMaxValveCycles._BoundaryBehavior = PopupDialogLib.AutoIncrementBoundaryBehavior.Wrap;
			txtMaxValveCycles._DesignShowValidatedNumberEntry = false;
			txtMaxValveCycles._FastStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			txtMaxValveCycles._NumberOfDecimals = ((uint)(0u));
            txtMaxValveCycles._NumberStyle = Misc.GUI.BasicNumberStyle.SignedInteger;
			txtMaxValveCycles._SlowStep = new decimal(new int[] {
            1,
            0,
            0,
            0});
			((System.Windows.Forms.UserControl)(this.txtMaxValveCycles)).AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			((System.Windows.Forms.Control)(this.txtMaxValveCycles)).Cursor = System.Windows.Forms.Cursors.Hand;
			((System.Windows.Forms.Control)(this.txtMaxValveCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtMaxValveCycles)).Location = new System.Drawing.Point(367, 510);
			((System.Windows.Forms.Control)(this.txtMaxValveCycles)).Margin = new System.Windows.Forms.Padding(0);
			txtMaxValveCycles.MaxValue = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			txtMaxValveCycles.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			((System.Windows.Forms.Control)(this.txtMaxValveCycles)).Name = "txtMaxValveCycles";
			((System.Windows.Forms.Control)(this.txtMaxValveCycles)).Size = new System.Drawing.Size(120, 45);
			((System.Windows.Forms.Control)(this.txtMaxValveCycles)).TabIndex = 43;
			txtMaxValveCycles.Value = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			// 
			// lblSegment9Extended
			// 
			lblSegment9Extended._AutoAdjustFontSize = false;
			lblSegment9Extended._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			lblSegment9Extended._LineSkip_em = 0.1F;
			lblSegment9Extended._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			lblSegment9Extended._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.lblSegment9Extended)).AutoSize = true;
			((System.Windows.Forms.Control)(this.lblSegment9Extended)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.lblSegment9Extended)).Location = new System.Drawing.Point(49, 445);
			((System.Windows.Forms.Control)(this.lblSegment9Extended)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.lblSegment9Extended)).MaximumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment9Extended)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment9Extended)).Name = "lblSegment9Extended";
			((System.Windows.Forms.Control)(this.lblSegment9Extended)).Size = new System.Drawing.Size(120, 45);
			((System.Windows.Forms.Control)(this.lblSegment9Extended)).TabIndex = 20;
			((System.Windows.Forms.Control)(this.lblSegment9Extended)).TabStop = false;
			((System.Windows.Forms.Control)(this.lblSegment9Extended)).Text = "`Segment 9";
			lblSegment9Extended.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtSegment9CylinderCycles
			// 
			txtSegment9CylinderCycles._AutoAdjustFontSize = false;
			txtSegment9CylinderCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment9CylinderCycles._IsNumber = true;
			txtSegment9CylinderCycles._LineSkip_em = 0.1F;
			txtSegment9CylinderCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment9CylinderCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment9CylinderCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment9CylinderCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment9CylinderCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment9CylinderCycles)).Location = new System.Drawing.Point(232, 445);
			((System.Windows.Forms.Control)(this.txtSegment9CylinderCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment9CylinderCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment9CylinderCycles)).Name = "txtSegment9CylinderCycles";
			((System.Windows.Forms.Control)(this.txtSegment9CylinderCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment9CylinderCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment9CylinderCycles)).TabIndex = 31;
			((System.Windows.Forms.Control)(this.txtSegment9CylinderCycles)).TabStop = false;
			txtSegment9CylinderCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtSegment9ValveCycles
			// 
			txtSegment9ValveCycles._AutoAdjustFontSize = false;
			txtSegment9ValveCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment9ValveCycles._IsNumber = true;
			txtSegment9ValveCycles._LineSkip_em = 0.1F;
			txtSegment9ValveCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment9ValveCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment9ValveCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment9ValveCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment9ValveCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment9ValveCycles)).Location = new System.Drawing.Point(372, 445);
			((System.Windows.Forms.Control)(this.txtSegment9ValveCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment9ValveCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment9ValveCycles)).Name = "txtSegment9ValveCycles";
			((System.Windows.Forms.Control)(this.txtSegment9ValveCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment9ValveCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment9ValveCycles)).TabIndex = 42;
			((System.Windows.Forms.Control)(this.txtSegment9ValveCycles)).TabStop = false;
			txtSegment9ValveCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// chkSegment9Manual
			// 
			chkSegment9Manual._AutoAdjustFontSize = true;
			chkSegment9Manual._BoxToTextGap = 0;
			chkSegment9Manual._CheckboxSize = 40;
			((System.Windows.Forms.Control)(this.chkSegment9Manual)).Anchor = System.Windows.Forms.AnchorStyles.None;
			((System.Windows.Forms.Control)(this.chkSegment9Manual)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.chkSegment9Manual)).Location = new System.Drawing.Point(0, 443);
			((System.Windows.Forms.Control)(this.chkSegment9Manual)).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)(this.chkSegment9Manual)).Name = "chkSegment9Manual";
			((System.Windows.Forms.Control)(this.chkSegment9Manual)).Size = new System.Drawing.Size(46, 42);
			((System.Windows.Forms.Control)(this.chkSegment9Manual)).TabIndex = 10;
			((System.Windows.Forms.Control)(this.chkSegment9Manual)).Text = "";
			// 
			// chkSegment8Manual
			// 
			chkSegment8Manual._AutoAdjustFontSize = true;
			chkSegment8Manual._BoxToTextGap = 0;
			chkSegment8Manual._CheckboxSize = 40;
			((System.Windows.Forms.Control)(this.chkSegment8Manual)).Anchor = System.Windows.Forms.AnchorStyles.None;
			((System.Windows.Forms.Control)(this.chkSegment8Manual)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.chkSegment8Manual)).Location = new System.Drawing.Point(0, 391);
			((System.Windows.Forms.Control)(this.chkSegment8Manual)).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)(this.chkSegment8Manual)).Name = "chkSegment8Manual";
			((System.Windows.Forms.Control)(this.chkSegment8Manual)).Size = new System.Drawing.Size(46, 42);
			((System.Windows.Forms.Control)(this.chkSegment8Manual)).TabIndex = 9;
			((System.Windows.Forms.Control)(this.chkSegment8Manual)).Text = "";
			// 
			// lblSegment8Extended
			// 
			lblSegment8Extended._AutoAdjustFontSize = false;
			lblSegment8Extended._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			lblSegment8Extended._LineSkip_em = 0.1F;
			lblSegment8Extended._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			lblSegment8Extended._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.lblSegment8Extended)).AutoSize = true;
			((System.Windows.Forms.Control)(this.lblSegment8Extended)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.lblSegment8Extended)).Location = new System.Drawing.Point(49, 393);
			((System.Windows.Forms.Control)(this.lblSegment8Extended)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.lblSegment8Extended)).MaximumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment8Extended)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment8Extended)).Name = "lblSegment8Extended";
			((System.Windows.Forms.Control)(this.lblSegment8Extended)).Size = new System.Drawing.Size(120, 45);
			((System.Windows.Forms.Control)(this.lblSegment8Extended)).TabIndex = 19;
			((System.Windows.Forms.Control)(this.lblSegment8Extended)).TabStop = false;
			((System.Windows.Forms.Control)(this.lblSegment8Extended)).Text = "`Segment 8";
			lblSegment8Extended.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// chkSegment7Manual
			// 
			chkSegment7Manual._AutoAdjustFontSize = true;
			chkSegment7Manual._BoxToTextGap = 0;
			chkSegment7Manual._CheckboxSize = 40;
			((System.Windows.Forms.Control)(this.chkSegment7Manual)).Anchor = System.Windows.Forms.AnchorStyles.None;
			((System.Windows.Forms.Control)(this.chkSegment7Manual)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.chkSegment7Manual)).Location = new System.Drawing.Point(0, 339);
			((System.Windows.Forms.Control)(this.chkSegment7Manual)).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)(this.chkSegment7Manual)).Name = "chkSegment7Manual";
			((System.Windows.Forms.Control)(this.chkSegment7Manual)).Size = new System.Drawing.Size(46, 42);
			((System.Windows.Forms.Control)(this.chkSegment7Manual)).TabIndex = 8;
			((System.Windows.Forms.Control)(this.chkSegment7Manual)).Text = "";
			// 
			// txtSegment8CylinderCycles
			// 
			txtSegment8CylinderCycles._AutoAdjustFontSize = false;
			txtSegment8CylinderCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment8CylinderCycles._IsNumber = true;
			txtSegment8CylinderCycles._LineSkip_em = 0.1F;
			txtSegment8CylinderCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment8CylinderCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment8CylinderCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment8CylinderCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment8CylinderCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment8CylinderCycles)).Location = new System.Drawing.Point(232, 393);
			((System.Windows.Forms.Control)(this.txtSegment8CylinderCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment8CylinderCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment8CylinderCycles)).Name = "txtSegment8CylinderCycles";
			((System.Windows.Forms.Control)(this.txtSegment8CylinderCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment8CylinderCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment8CylinderCycles)).TabIndex = 30;
			((System.Windows.Forms.Control)(this.txtSegment8CylinderCycles)).TabStop = false;
			txtSegment8CylinderCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// chkSegment6Manual
			// 
			chkSegment6Manual._AutoAdjustFontSize = true;
			chkSegment6Manual._BoxToTextGap = 0;
			chkSegment6Manual._CheckboxSize = 40;
			((System.Windows.Forms.Control)(this.chkSegment6Manual)).Anchor = System.Windows.Forms.AnchorStyles.None;
			((System.Windows.Forms.Control)(this.chkSegment6Manual)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.chkSegment6Manual)).Location = new System.Drawing.Point(0, 287);
			((System.Windows.Forms.Control)(this.chkSegment6Manual)).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)(this.chkSegment6Manual)).Name = "chkSegment6Manual";
			((System.Windows.Forms.Control)(this.chkSegment6Manual)).Size = new System.Drawing.Size(46, 42);
			((System.Windows.Forms.Control)(this.chkSegment6Manual)).TabIndex = 7;
			((System.Windows.Forms.Control)(this.chkSegment6Manual)).Text = "";
			// 
			// txtSegment8ValveCycles
			// 
			txtSegment8ValveCycles._AutoAdjustFontSize = false;
			txtSegment8ValveCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment8ValveCycles._IsNumber = true;
			txtSegment8ValveCycles._LineSkip_em = 0.1F;
			txtSegment8ValveCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment8ValveCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment8ValveCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment8ValveCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment8ValveCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment8ValveCycles)).Location = new System.Drawing.Point(372, 393);
			((System.Windows.Forms.Control)(this.txtSegment8ValveCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment8ValveCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment8ValveCycles)).Name = "txtSegment8ValveCycles";
			((System.Windows.Forms.Control)(this.txtSegment8ValveCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment8ValveCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment8ValveCycles)).TabIndex = 41;
			((System.Windows.Forms.Control)(this.txtSegment8ValveCycles)).TabStop = false;
			txtSegment8ValveCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblSegment7Extended
			// 
			lblSegment7Extended._AutoAdjustFontSize = false;
			lblSegment7Extended._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			lblSegment7Extended._LineSkip_em = 0.1F;
			lblSegment7Extended._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			lblSegment7Extended._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.lblSegment7Extended)).AutoSize = true;
			((System.Windows.Forms.Control)(this.lblSegment7Extended)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.lblSegment7Extended)).Location = new System.Drawing.Point(49, 341);
			((System.Windows.Forms.Control)(this.lblSegment7Extended)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.lblSegment7Extended)).MaximumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment7Extended)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment7Extended)).Name = "lblSegment7Extended";
			((System.Windows.Forms.Control)(this.lblSegment7Extended)).Size = new System.Drawing.Size(120, 45);
			((System.Windows.Forms.Control)(this.lblSegment7Extended)).TabIndex = 18;
			((System.Windows.Forms.Control)(this.lblSegment7Extended)).TabStop = false;
			((System.Windows.Forms.Control)(this.lblSegment7Extended)).Text = "`Segment 7";
			lblSegment7Extended.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// chkSegment5Manual
			// 
			chkSegment5Manual._AutoAdjustFontSize = true;
			chkSegment5Manual._BoxToTextGap = 0;
			chkSegment5Manual._CheckboxSize = 40;
			((System.Windows.Forms.Control)(this.chkSegment5Manual)).Anchor = System.Windows.Forms.AnchorStyles.None;
			((System.Windows.Forms.Control)(this.chkSegment5Manual)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.chkSegment5Manual)).Location = new System.Drawing.Point(0, 235);
			((System.Windows.Forms.Control)(this.chkSegment5Manual)).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)(this.chkSegment5Manual)).Name = "chkSegment5Manual";
			((System.Windows.Forms.Control)(this.chkSegment5Manual)).Size = new System.Drawing.Size(46, 42);
			((System.Windows.Forms.Control)(this.chkSegment5Manual)).TabIndex = 6;
			((System.Windows.Forms.Control)(this.chkSegment5Manual)).Text = "";
			// 
			// chkSegment4Manual
			// 
			chkSegment4Manual._AutoAdjustFontSize = true;
			chkSegment4Manual._BoxToTextGap = 0;
			chkSegment4Manual._CheckboxSize = 40;
			((System.Windows.Forms.Control)(this.chkSegment4Manual)).Anchor = System.Windows.Forms.AnchorStyles.None;
			((System.Windows.Forms.Control)(this.chkSegment4Manual)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.chkSegment4Manual)).Location = new System.Drawing.Point(0, 183);
			((System.Windows.Forms.Control)(this.chkSegment4Manual)).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)(this.chkSegment4Manual)).Name = "chkSegment4Manual";
			((System.Windows.Forms.Control)(this.chkSegment4Manual)).Size = new System.Drawing.Size(46, 42);
			((System.Windows.Forms.Control)(this.chkSegment4Manual)).TabIndex = 5;
			((System.Windows.Forms.Control)(this.chkSegment4Manual)).Text = "";
			// 
			// txtSegment7CylinderCycles
			// 
			txtSegment7CylinderCycles._AutoAdjustFontSize = false;
			txtSegment7CylinderCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment7CylinderCycles._IsNumber = true;
			txtSegment7CylinderCycles._LineSkip_em = 0.1F;
			txtSegment7CylinderCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment7CylinderCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment7CylinderCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment7CylinderCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment7CylinderCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment7CylinderCycles)).Location = new System.Drawing.Point(232, 341);
			((System.Windows.Forms.Control)(this.txtSegment7CylinderCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment7CylinderCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment7CylinderCycles)).Name = "txtSegment7CylinderCycles";
			((System.Windows.Forms.Control)(this.txtSegment7CylinderCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment7CylinderCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment7CylinderCycles)).TabIndex = 29;
			((System.Windows.Forms.Control)(this.txtSegment7CylinderCycles)).TabStop = false;
			txtSegment7CylinderCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblSegment6Extended
			// 
			lblSegment6Extended._AutoAdjustFontSize = false;
			lblSegment6Extended._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			lblSegment6Extended._LineSkip_em = 0.1F;
			lblSegment6Extended._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			lblSegment6Extended._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.lblSegment6Extended)).AutoSize = true;
			((System.Windows.Forms.Control)(this.lblSegment6Extended)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.lblSegment6Extended)).Location = new System.Drawing.Point(49, 289);
			((System.Windows.Forms.Control)(this.lblSegment6Extended)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.lblSegment6Extended)).MaximumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment6Extended)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment6Extended)).Name = "lblSegment6Extended";
			((System.Windows.Forms.Control)(this.lblSegment6Extended)).Size = new System.Drawing.Size(120, 45);
			((System.Windows.Forms.Control)(this.lblSegment6Extended)).TabIndex = 17;
			((System.Windows.Forms.Control)(this.lblSegment6Extended)).TabStop = false;
			((System.Windows.Forms.Control)(this.lblSegment6Extended)).Text = "`Segment 6";
			lblSegment6Extended.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// chkSegment3Manual
			// 
			chkSegment3Manual._AutoAdjustFontSize = true;
			chkSegment3Manual._BoxToTextGap = 0;
			chkSegment3Manual._CheckboxSize = 40;
			((System.Windows.Forms.Control)(this.chkSegment3Manual)).Anchor = System.Windows.Forms.AnchorStyles.None;
			((System.Windows.Forms.Control)(this.chkSegment3Manual)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.chkSegment3Manual)).Location = new System.Drawing.Point(0, 131);
			((System.Windows.Forms.Control)(this.chkSegment3Manual)).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)(this.chkSegment3Manual)).Name = "chkSegment3Manual";
			((System.Windows.Forms.Control)(this.chkSegment3Manual)).Size = new System.Drawing.Size(46, 42);
			((System.Windows.Forms.Control)(this.chkSegment3Manual)).TabIndex = 4;
			((System.Windows.Forms.Control)(this.chkSegment3Manual)).Text = "";
			// 
			// txtSegment7ValveCycles
			// 
			txtSegment7ValveCycles._AutoAdjustFontSize = false;
			txtSegment7ValveCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment7ValveCycles._IsNumber = true;
			txtSegment7ValveCycles._LineSkip_em = 0.1F;
			txtSegment7ValveCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment7ValveCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment7ValveCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment7ValveCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment7ValveCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment7ValveCycles)).Location = new System.Drawing.Point(372, 341);
			((System.Windows.Forms.Control)(this.txtSegment7ValveCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment7ValveCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment7ValveCycles)).Name = "txtSegment7ValveCycles";
			((System.Windows.Forms.Control)(this.txtSegment7ValveCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment7ValveCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment7ValveCycles)).TabIndex = 40;
			((System.Windows.Forms.Control)(this.txtSegment7ValveCycles)).TabStop = false;
			txtSegment7ValveCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// chkSegment2Manual
			// 
			chkSegment2Manual._AutoAdjustFontSize = true;
			chkSegment2Manual._BoxToTextGap = 0;
			chkSegment2Manual._CheckboxSize = 40;
			((System.Windows.Forms.Control)(this.chkSegment2Manual)).Anchor = System.Windows.Forms.AnchorStyles.None;
			((System.Windows.Forms.Control)(this.chkSegment2Manual)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.chkSegment2Manual)).Location = new System.Drawing.Point(0, 79);
			((System.Windows.Forms.Control)(this.chkSegment2Manual)).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)(this.chkSegment2Manual)).Name = "chkSegment2Manual";
			((System.Windows.Forms.Control)(this.chkSegment2Manual)).Size = new System.Drawing.Size(46, 42);
			((System.Windows.Forms.Control)(this.chkSegment2Manual)).TabIndex = 3;
			((System.Windows.Forms.Control)(this.chkSegment2Manual)).Text = "";
			// 
			// lblSegment5Extended
			// 
			lblSegment5Extended._AutoAdjustFontSize = false;
			lblSegment5Extended._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			lblSegment5Extended._LineSkip_em = 0.1F;
			lblSegment5Extended._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			lblSegment5Extended._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.lblSegment5Extended)).AutoSize = true;
			((System.Windows.Forms.Control)(this.lblSegment5Extended)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.lblSegment5Extended)).Location = new System.Drawing.Point(49, 237);
			((System.Windows.Forms.Control)(this.lblSegment5Extended)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.lblSegment5Extended)).MaximumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment5Extended)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment5Extended)).Name = "lblSegment5Extended";
			((System.Windows.Forms.Control)(this.lblSegment5Extended)).Size = new System.Drawing.Size(121, 45);
			((System.Windows.Forms.Control)(this.lblSegment5Extended)).TabIndex = 16;
			((System.Windows.Forms.Control)(this.lblSegment5Extended)).TabStop = false;
			((System.Windows.Forms.Control)(this.lblSegment5Extended)).Text = "`Segment 5";
			lblSegment5Extended.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtSegment6CylinderCycles
			// 
			txtSegment6CylinderCycles._AutoAdjustFontSize = false;
			txtSegment6CylinderCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment6CylinderCycles._IsNumber = true;
			txtSegment6CylinderCycles._LineSkip_em = 0.1F;
			txtSegment6CylinderCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment6CylinderCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment6CylinderCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment6CylinderCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment6CylinderCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment6CylinderCycles)).Location = new System.Drawing.Point(232, 289);
			((System.Windows.Forms.Control)(this.txtSegment6CylinderCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment6CylinderCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment6CylinderCycles)).Name = "txtSegment6CylinderCycles";
			((System.Windows.Forms.Control)(this.txtSegment6CylinderCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment6CylinderCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment6CylinderCycles)).TabIndex = 28;
			((System.Windows.Forms.Control)(this.txtSegment6CylinderCycles)).TabStop = false;
			txtSegment6CylinderCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// chkSegment1Manual
			// 
			chkSegment1Manual._AutoAdjustFontSize = true;
			chkSegment1Manual._BoxToTextGap = 0;
			chkSegment1Manual._CheckboxSize = 40;
			((System.Windows.Forms.Control)(this.chkSegment1Manual)).Anchor = System.Windows.Forms.AnchorStyles.None;
			((System.Windows.Forms.Control)(this.chkSegment1Manual)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.chkSegment1Manual)).Location = new System.Drawing.Point(0, 27);
			((System.Windows.Forms.Control)(this.chkSegment1Manual)).Margin = new System.Windows.Forms.Padding(0);
			((System.Windows.Forms.Control)(this.chkSegment1Manual)).Name = "chkSegment1Manual";
			((System.Windows.Forms.Control)(this.chkSegment1Manual)).Size = new System.Drawing.Size(46, 42);
			((System.Windows.Forms.Control)(this.chkSegment1Manual)).TabIndex = 2;
			((System.Windows.Forms.Control)(this.chkSegment1Manual)).Text = "";
			// 
			// lblSegment1Extended
			// 
			lblSegment1Extended._AutoAdjustFontSize = false;
			lblSegment1Extended._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			lblSegment1Extended._LineSkip_em = 0.1F;
			lblSegment1Extended._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			lblSegment1Extended._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.lblSegment1Extended)).AutoSize = true;
			((System.Windows.Forms.Control)(this.lblSegment1Extended)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.lblSegment1Extended)).Location = new System.Drawing.Point(49, 29);
			((System.Windows.Forms.Control)(this.lblSegment1Extended)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.lblSegment1Extended)).MaximumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment1Extended)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment1Extended)).Name = "lblSegment1Extended";
			((System.Windows.Forms.Control)(this.lblSegment1Extended)).Size = new System.Drawing.Size(118, 45);
			((System.Windows.Forms.Control)(this.lblSegment1Extended)).TabIndex = 12;
			((System.Windows.Forms.Control)(this.lblSegment1Extended)).TabStop = false;
			((System.Windows.Forms.Control)(this.lblSegment1Extended)).Text = "`Segment 1";
			lblSegment1Extended.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblSegment4Extended
			// 
			lblSegment4Extended._AutoAdjustFontSize = false;
			lblSegment4Extended._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			lblSegment4Extended._LineSkip_em = 0.1F;
			lblSegment4Extended._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			lblSegment4Extended._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.lblSegment4Extended)).AutoSize = true;
			((System.Windows.Forms.Control)(this.lblSegment4Extended)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.lblSegment4Extended)).Location = new System.Drawing.Point(49, 185);
			((System.Windows.Forms.Control)(this.lblSegment4Extended)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.lblSegment4Extended)).MaximumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment4Extended)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment4Extended)).Name = "lblSegment4Extended";
			((System.Windows.Forms.Control)(this.lblSegment4Extended)).Size = new System.Drawing.Size(121, 45);
			((System.Windows.Forms.Control)(this.lblSegment4Extended)).TabIndex = 15;
			((System.Windows.Forms.Control)(this.lblSegment4Extended)).TabStop = false;
			((System.Windows.Forms.Control)(this.lblSegment4Extended)).Text = "`Segment 4";
			lblSegment4Extended.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtSegment6ValveCycles
			// 
			txtSegment6ValveCycles._AutoAdjustFontSize = false;
			txtSegment6ValveCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment6ValveCycles._IsNumber = true;
			txtSegment6ValveCycles._LineSkip_em = 0.1F;
			txtSegment6ValveCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment6ValveCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment6ValveCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment6ValveCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment6ValveCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment6ValveCycles)).Location = new System.Drawing.Point(372, 289);
			((System.Windows.Forms.Control)(this.txtSegment6ValveCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment6ValveCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment6ValveCycles)).Name = "txtSegment6ValveCycles";
			((System.Windows.Forms.Control)(this.txtSegment6ValveCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment6ValveCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment6ValveCycles)).TabIndex = 39;
			((System.Windows.Forms.Control)(this.txtSegment6ValveCycles)).TabStop = false;
			txtSegment6ValveCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtSegment1CylinderCycles
			// 
			txtSegment1CylinderCycles._AutoAdjustFontSize = false;
			txtSegment1CylinderCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment1CylinderCycles._IsNumber = true;
			txtSegment1CylinderCycles._LineSkip_em = 0.1F;
			txtSegment1CylinderCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment1CylinderCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment1CylinderCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment1CylinderCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment1CylinderCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment1CylinderCycles)).Location = new System.Drawing.Point(232, 29);
			((System.Windows.Forms.Control)(this.txtSegment1CylinderCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment1CylinderCycles)).MaximumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment1CylinderCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment1CylinderCycles)).Name = "txtSegment1CylinderCycles";
			((System.Windows.Forms.Control)(this.txtSegment1CylinderCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment1CylinderCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment1CylinderCycles)).TabIndex = 23;
			((System.Windows.Forms.Control)(this.txtSegment1CylinderCycles)).TabStop = false;
			((System.Windows.Forms.Control)(this.txtSegment1CylinderCycles)).Text = "`9,999,999";
			txtSegment1CylinderCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtSegment5CylinderCycles
			// 
			txtSegment5CylinderCycles._AutoAdjustFontSize = false;
			txtSegment5CylinderCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment5CylinderCycles._IsNumber = true;
			txtSegment5CylinderCycles._LineSkip_em = 0.1F;
			txtSegment5CylinderCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment5CylinderCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment5CylinderCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment5CylinderCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment5CylinderCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment5CylinderCycles)).Location = new System.Drawing.Point(232, 237);
			((System.Windows.Forms.Control)(this.txtSegment5CylinderCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment5CylinderCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment5CylinderCycles)).Name = "txtSegment5CylinderCycles";
			((System.Windows.Forms.Control)(this.txtSegment5CylinderCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment5CylinderCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment5CylinderCycles)).TabIndex = 27;
			((System.Windows.Forms.Control)(this.txtSegment5CylinderCycles)).TabStop = false;
			txtSegment5CylinderCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtSegment1ValveCycles
			// 
			txtSegment1ValveCycles._AutoAdjustFontSize = false;
			txtSegment1ValveCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment1ValveCycles._IsNumber = true;
			txtSegment1ValveCycles._LineSkip_em = 0.1F;
			txtSegment1ValveCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment1ValveCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment1ValveCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment1ValveCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment1ValveCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment1ValveCycles)).Location = new System.Drawing.Point(372, 29);
			((System.Windows.Forms.Control)(this.txtSegment1ValveCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment1ValveCycles)).MaximumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment1ValveCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment1ValveCycles)).Name = "txtSegment1ValveCycles";
			((System.Windows.Forms.Control)(this.txtSegment1ValveCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment1ValveCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment1ValveCycles)).TabIndex = 34;
			((System.Windows.Forms.Control)(this.txtSegment1ValveCycles)).TabStop = false;
			((System.Windows.Forms.Control)(this.txtSegment1ValveCycles)).Text = "`9,999,999";
			txtSegment1ValveCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// lblSegment3Extended
			// 
			lblSegment3Extended._AutoAdjustFontSize = false;
			lblSegment3Extended._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			lblSegment3Extended._LineSkip_em = 0.1F;
			lblSegment3Extended._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			lblSegment3Extended._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.lblSegment3Extended)).AutoSize = true;
			((System.Windows.Forms.Control)(this.lblSegment3Extended)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.lblSegment3Extended)).Location = new System.Drawing.Point(49, 133);
			((System.Windows.Forms.Control)(this.lblSegment3Extended)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.lblSegment3Extended)).MaximumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment3Extended)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment3Extended)).Name = "lblSegment3Extended";
			((System.Windows.Forms.Control)(this.lblSegment3Extended)).Size = new System.Drawing.Size(120, 45);
			((System.Windows.Forms.Control)(this.lblSegment3Extended)).TabIndex = 14;
			((System.Windows.Forms.Control)(this.lblSegment3Extended)).TabStop = false;
			((System.Windows.Forms.Control)(this.lblSegment3Extended)).Text = "`Segment 3";
			lblSegment3Extended.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblSegment2Extended
			// 
			lblSegment2Extended._AutoAdjustFontSize = false;
			lblSegment2Extended._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			lblSegment2Extended._LineSkip_em = 0.1F;
			lblSegment2Extended._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			lblSegment2Extended._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.lblSegment2Extended)).AutoSize = true;
			((System.Windows.Forms.Control)(this.lblSegment2Extended)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.lblSegment2Extended)).Location = new System.Drawing.Point(49, 81);
			((System.Windows.Forms.Control)(this.lblSegment2Extended)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.lblSegment2Extended)).MaximumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment2Extended)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.lblSegment2Extended)).Name = "lblSegment2Extended";
			((System.Windows.Forms.Control)(this.lblSegment2Extended)).Size = new System.Drawing.Size(121, 45);
			((System.Windows.Forms.Control)(this.lblSegment2Extended)).TabIndex = 13;
			((System.Windows.Forms.Control)(this.lblSegment2Extended)).TabStop = false;
			((System.Windows.Forms.Control)(this.lblSegment2Extended)).Text = "`Segment 2";
			lblSegment2Extended.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtSegment2CylinderCycles
			// 
			txtSegment2CylinderCycles._AutoAdjustFontSize = false;
			txtSegment2CylinderCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment2CylinderCycles._IsNumber = true;
			txtSegment2CylinderCycles._LineSkip_em = 0.1F;
			txtSegment2CylinderCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment2CylinderCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment2CylinderCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment2CylinderCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment2CylinderCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment2CylinderCycles)).Location = new System.Drawing.Point(232, 81);
			((System.Windows.Forms.Control)(this.txtSegment2CylinderCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment2CylinderCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment2CylinderCycles)).Name = "txtSegment2CylinderCycles";
			((System.Windows.Forms.Control)(this.txtSegment2CylinderCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment2CylinderCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment2CylinderCycles)).TabIndex = 24;
			((System.Windows.Forms.Control)(this.txtSegment2CylinderCycles)).TabStop = false;
			txtSegment2CylinderCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtSegment5ValveCycles
			// 
			txtSegment5ValveCycles._AutoAdjustFontSize = false;
			txtSegment5ValveCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment5ValveCycles._IsNumber = true;
			txtSegment5ValveCycles._LineSkip_em = 0.1F;
			txtSegment5ValveCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment5ValveCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment5ValveCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment5ValveCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment5ValveCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment5ValveCycles)).Location = new System.Drawing.Point(372, 237);
			((System.Windows.Forms.Control)(this.txtSegment5ValveCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment5ValveCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment5ValveCycles)).Name = "txtSegment5ValveCycles";
			((System.Windows.Forms.Control)(this.txtSegment5ValveCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment5ValveCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment5ValveCycles)).TabIndex = 38;
			((System.Windows.Forms.Control)(this.txtSegment5ValveCycles)).TabStop = false;
			txtSegment5ValveCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtSegment4CylinderCycles
			// 
			txtSegment4CylinderCycles._AutoAdjustFontSize = false;
			txtSegment4CylinderCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment4CylinderCycles._IsNumber = true;
			txtSegment4CylinderCycles._LineSkip_em = 0.1F;
			txtSegment4CylinderCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment4CylinderCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment4CylinderCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment4CylinderCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment4CylinderCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment4CylinderCycles)).Location = new System.Drawing.Point(232, 185);
			((System.Windows.Forms.Control)(this.txtSegment4CylinderCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment4CylinderCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment4CylinderCycles)).Name = "txtSegment4CylinderCycles";
			((System.Windows.Forms.Control)(this.txtSegment4CylinderCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment4CylinderCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment4CylinderCycles)).TabIndex = 26;
			((System.Windows.Forms.Control)(this.txtSegment4CylinderCycles)).TabStop = false;
			txtSegment4CylinderCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtSegment2ValveCycles
			// 
			txtSegment2ValveCycles._AutoAdjustFontSize = false;
			txtSegment2ValveCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment2ValveCycles._IsNumber = true;
			txtSegment2ValveCycles._LineSkip_em = 0.1F;
			txtSegment2ValveCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment2ValveCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment2ValveCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment2ValveCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment2ValveCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment2ValveCycles)).Location = new System.Drawing.Point(372, 81);
			((System.Windows.Forms.Control)(this.txtSegment2ValveCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment2ValveCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment2ValveCycles)).Name = "txtSegment2ValveCycles";
			((System.Windows.Forms.Control)(this.txtSegment2ValveCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment2ValveCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment2ValveCycles)).TabIndex = 35;
			((System.Windows.Forms.Control)(this.txtSegment2ValveCycles)).TabStop = false;
			txtSegment2ValveCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtSegment3CylinderCycles
			// 
			txtSegment3CylinderCycles._AutoAdjustFontSize = false;
			txtSegment3CylinderCycles._CreateSuspended = ((Misc.GUI.SuspendedCreationMode)(1));
			txtSegment3CylinderCycles._IsNumber = true;
			txtSegment3CylinderCycles._LineSkip_em = 0.1F;
			txtSegment3CylinderCycles._ShowBorderOutline = ((PopupDialogLib.ShowMode)(1));
			txtSegment3CylinderCycles._UseEqualVerticalSpacing = true;
			((System.Windows.Forms.Control)(this.txtSegment3CylinderCycles)).Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			((System.Windows.Forms.Control)(this.txtSegment3CylinderCycles)).BackColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)(this.txtSegment3CylinderCycles)).Font = new System.Drawing.Font("Arial Unicode MS", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			((System.Windows.Forms.Control)(this.txtSegment3CylinderCycles)).Location = new System.Drawing.Point(232, 133);
			((System.Windows.Forms.Control)(this.txtSegment3CylinderCycles)).Margin = new System.Windows.Forms.Padding(3, 7, 0, 0);
			((System.Windows.Forms.Control)(this.txtSegment3CylinderCycles)).MinimumSize = new System.Drawing.Size(0, 45);
			((System.Windows.Forms.Control)(this.txtSegment3CylinderCycles)).Name = "txtSegment3CylinderCycles";
			((System.Windows.Forms.Control)(this.txtSegment3CylinderCycles)).Padding = new System.Windows.Forms.Padding(0, 7, 0, 7);
			((System.Windows.Forms.Control)(this.txtSegment3CylinderCycles)).Size = new System.Drawing.Size(115, 45);
			((System.Windows.Forms.Control)(this.txtSegment3CylinderCycles)).TabIndex = 25;
			((System.Windows.Forms.Control)(this.txtSegment3CylinderCycles)).TabStop = false;
			txtSegment3CylinderCycles.TextAlign = ContentAlignment.MiddleRight;
		}
	}
}
