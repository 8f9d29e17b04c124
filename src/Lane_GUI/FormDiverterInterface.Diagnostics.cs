/*
 * Sets the diagnostics and product-grid controls' fonts, positions, numeric limits, table cells
 * and event handlers for the diverter form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using Misc;

using Misc.GUI;

using PopupDialogLib;
using ChromaPulseLib;
using ImageLib;
using OverviewControlsLib;
using GUIElementsLib;

using SupportPackaging;
using DiscoveryLib;

using Color = System.Drawing.Color;

namespace Lane_GUI
{
	public partial class FormDiverterInterface : PShadowForm
	{
		#region UI
		/// <summary>
		/// Cells in tlProductsMeasures placed with EditProductHandleOffset use it as both a row and
		/// a column index, so changing that value moves those controls.
		/// </summary>
		private void InitializeComponentPart4()
		{
			txtSegment3ValveCycles._AutoAdjustFontSize = false;
			txtSegment3ValveCycles._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			txtSegment3ValveCycles._IsNumber = true;
			txtSegment3ValveCycles._LineSkip_em = 0.1f;
			txtSegment3ValveCycles._ShowBorderOutline = ShowMode.Always;
			txtSegment3ValveCycles._UseEqualVerticalSpacing = true;
			txtSegment3ValveCycles.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			txtSegment3ValveCycles.BackColor = Color.White;
			txtSegment3ValveCycles.Font = new Font("Arial Unicode MS", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			txtSegment3ValveCycles.Location = new Point(372, 133);
			txtSegment3ValveCycles.Margin = new Padding(3, 7, 0, 0);
			txtSegment3ValveCycles.MinimumSize = new Size(0, 45);
			txtSegment3ValveCycles.Name = "txtSegment3ValveCycles";
			txtSegment3ValveCycles.Padding = new Padding(0, 7, 0, 7);
			txtSegment3ValveCycles.Size = new Size(115, 45);
			txtSegment3ValveCycles.TabIndex = 36;
			txtSegment3ValveCycles.TabStop = false;
			txtSegment3ValveCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtSegment4ValveCycles
			// 
			txtSegment4ValveCycles._AutoAdjustFontSize = false;
			txtSegment4ValveCycles._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			txtSegment4ValveCycles._IsNumber = true;
			txtSegment4ValveCycles._LineSkip_em = 0.1f;
			txtSegment4ValveCycles._ShowBorderOutline = ShowMode.Always;
			txtSegment4ValveCycles._UseEqualVerticalSpacing = true;
			txtSegment4ValveCycles.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			txtSegment4ValveCycles.BackColor = Color.White;
			txtSegment4ValveCycles.Font = new Font("Arial Unicode MS", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			txtSegment4ValveCycles.Location = new Point(372, 185);
			txtSegment4ValveCycles.Margin = new Padding(3, 7, 0, 0);
			txtSegment4ValveCycles.MinimumSize = new Size(0, 45);
			txtSegment4ValveCycles.Name = "txtSegment4ValveCycles";
			txtSegment4ValveCycles.Padding = new Padding(0, 7, 0, 7);
			txtSegment4ValveCycles.Size = new Size(115, 45);
			txtSegment4ValveCycles.TabIndex = 37;
			txtSegment4ValveCycles.TabStop = false;
			txtSegment4ValveCycles.TextAlign = ContentAlignment.MiddleRight;
			// 
			// txtMaxCylinderCycles
			// 
			txtMaxCylinderCycles._AllowKeypad = true;
			txtMaxCylinderCycles._BoundaryBehavior = AutoIncrementBoundaryBehavior.StopAtLimit;
			txtMaxCylinderCycles._DesignShowValidatedNumberEntry = false;
			txtMaxCylinderCycles._FastStep = new decimal(new int[] {
				1,
				0,
				0,
				0});
			txtMaxCylinderCycles._NumberOfDecimals = 0;
			txtMaxCylinderCycles._NumberStyle = BasicNumberStyle.UnsignedInteger;
			txtMaxCylinderCycles._SlowStep = new decimal(new int[] {
				1,
				0,
				0,
				0});
			txtMaxCylinderCycles.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			txtMaxCylinderCycles.Cursor = Cursors.Hand;
			txtMaxCylinderCycles.Font = new Font("Arial Unicode MS", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
			txtMaxCylinderCycles.Location = new Point(227, 510);
			txtMaxCylinderCycles.Margin = new Padding(0);
			txtMaxCylinderCycles.MaxValue = new decimal(new int[] {
				9999999,
				0,
				0,
				0});
			txtMaxCylinderCycles.MinValue = new decimal(new int[] {
				0,
				0,
				0,
				0});
			txtMaxCylinderCycles.Name = "txtMaxCylinderCycles";
			txtMaxCylinderCycles.Size = new Size(120, 45);
			txtMaxCylinderCycles.TabIndex = 32;
			txtMaxCylinderCycles.Value = new decimal(new int[] {
				9999999,
				0,
				0,
				0});
			// 
			// lblMaxCycles
			// 
			lblMaxCycles._AutoAdjustFontSize = false;
			lblMaxCycles._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			lblMaxCycles._LineSkip_em = 0.1f;
			lblMaxCycles._ShowBorderOutline = ShowMode.Always;
			lblMaxCycles.AutoSize = true;
			lblMaxCycles.Font = new Font("Arial Unicode MS", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblMaxCycles.Location = new Point(49, 513);
			lblMaxCycles.Margin = new Padding(3, 3, 3, 0);
			lblMaxCycles.MaximumSize = new Size(0, 45);
			lblMaxCycles.MinimumSize = new Size(0, 45);
			lblMaxCycles.Name = "lblMaxCycles";
			lblMaxCycles.Padding = new Padding(20, 0, 20, 0);
			lblMaxCycles.Size = new Size(175, 45);
			lblMaxCycles.TabIndex = 21;
			lblMaxCycles.TabStop = false;
			lblMaxCycles.Text = "`Max Cycles:";
			lblMaxCycles.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// tlGeneralDiagnostics
			// 
			tlGeneralDiagnostics._BackgroundMode = BackgroundMode.Images;
			tlGeneralDiagnostics._BorderColor = Color.Empty;
			tlGeneralDiagnostics.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			tlGeneralDiagnostics.AutoSize = true;
			tlGeneralDiagnostics.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tlGeneralDiagnostics.ColumnCount = 2;
			tlGeneralDiagnostics.ColumnStyles.Add(new ColumnStyle());
			tlGeneralDiagnostics.ColumnStyles.Add(new ColumnStyle());
			tlGeneralDiagnostics.Controls.Add(lblFirmwareVersion, 0, 0);
			tlGeneralDiagnostics.Controls.Add(lblAirPressureValue, 1, 4);
			tlGeneralDiagnostics.Controls.Add(lblPhotocell, 0, 1);
			tlGeneralDiagnostics.Controls.Add(lblBadPartPresentValue, 1, 3);
			tlGeneralDiagnostics.Controls.Add(lblGoodPartPresent, 0, 2);
			tlGeneralDiagnostics.Controls.Add(lblGoodPartPresentValue, 1, 2);
			tlGeneralDiagnostics.Controls.Add(lblBadPartPresent, 0, 3);
			tlGeneralDiagnostics.Controls.Add(lblPhotocellValue, 1, 1);
			tlGeneralDiagnostics.Controls.Add(lblAirPressure, 0, 4);
			tlGeneralDiagnostics.Controls.Add(lblFirmwareValue, 1, 0);
			tlGeneralDiagnostics.Controls.Add(lblMaintRequired, 0, 5);
			tlGeneralDiagnostics.Location = new Point(908, 81);
			tlGeneralDiagnostics.Margin = new Padding(15, 3, 33, 3);
			tlGeneralDiagnostics.Name = "tlGeneralDiagnostics";
			tlGeneralDiagnostics.RowCount = 6;
			tlGeneralDiagnostics.RowStyles.Add(new RowStyle());
			tlGeneralDiagnostics.RowStyles.Add(new RowStyle());
			tlGeneralDiagnostics.RowStyles.Add(new RowStyle());
			tlGeneralDiagnostics.RowStyles.Add(new RowStyle());
			tlGeneralDiagnostics.RowStyles.Add(new RowStyle());
			tlGeneralDiagnostics.RowStyles.Add(new RowStyle());
			tlGeneralDiagnostics.Size = new Size(369, 205);
			tlGeneralDiagnostics.TabIndex = 68;
			// 
			// lblFirmwareVersion
			// 
			lblFirmwareVersion._AutoAdjustFontSize = false;
			lblFirmwareVersion._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			lblFirmwareVersion._LineSkip_em = 0.1f;
			lblFirmwareVersion._ShowBorderOutline = ShowMode.Always;
			lblFirmwareVersion._UseEqualVerticalSpacing = true;
			lblFirmwareVersion.AutoSize = true;
			lblFirmwareVersion.Font = new Font("Arial Unicode MS", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblFirmwareVersion.Location = new Point(3, 3);
			lblFirmwareVersion.Name = "lblFirmwareVersion";
			lblFirmwareVersion.Size = new Size(145, 22);
			lblFirmwareVersion.TabIndex = 46;
			lblFirmwareVersion.TabStop = false;
			lblFirmwareVersion.Text = "`PLC Version:";
			lblFirmwareVersion.TextAlign = ContentAlignment.TopLeft;
			// 
			// lblAirPressureValue
			// 
			lblAirPressureValue._AutoAdjustFontSize = false;
			lblAirPressureValue._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			lblAirPressureValue._LineSkip_em = 0.1f;
			lblAirPressureValue._ShowBorderOutline = ShowMode.Always;
			lblAirPressureValue._UseEqualVerticalSpacing = true;
			lblAirPressureValue.AutoSize = true;
			lblAirPressureValue.Font = new Font("Arial Unicode MS", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblAirPressureValue.Location = new Point(222, 147);
			lblAirPressureValue.Margin = new Padding(6, 11, 3, 3);
			lblAirPressureValue.Name = "lblAirPressureValue";
			lblAirPressureValue.Size = new Size(144, 22);
			lblAirPressureValue.TabIndex = 67;
			lblAirPressureValue.TabStop = false;
			lblAirPressureValue.Text = "`<value(Y/N)>";
			lblAirPressureValue.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblPhotocell
			// 
			lblPhotocell._AutoAdjustFontSize = false;
			lblPhotocell._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			lblPhotocell._LineSkip_em = 0.1f;
			lblPhotocell._ShowBorderOutline = ShowMode.Always;
			lblPhotocell._UseEqualVerticalSpacing = true;
			lblPhotocell.AutoSize = true;
			lblPhotocell.Font = new Font("Arial Unicode MS", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblPhotocell.Location = new Point(3, 39);
			lblPhotocell.Margin = new Padding(3, 11, 3, 3);
			lblPhotocell.Name = "lblPhotocell";
			lblPhotocell.Size = new Size(178, 22);
			lblPhotocell.TabIndex = 47;
			lblPhotocell.TabStop = false;
			lblPhotocell.Text = "`Bottle Detected?";
			lblPhotocell.TextAlign = ContentAlignment.TopLeft;
			// 
			// lblBadPartPresentValue
			// 
			lblBadPartPresentValue._AutoAdjustFontSize = false;
			lblBadPartPresentValue._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			lblBadPartPresentValue._LineSkip_em = 0.1f;
			lblBadPartPresentValue._ShowBorderOutline = ShowMode.Always;
			lblBadPartPresentValue._UseEqualVerticalSpacing = true;
			lblBadPartPresentValue.AutoSize = true;
			lblBadPartPresentValue.Font = new Font("Arial Unicode MS", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblBadPartPresentValue.Location = new Point(222, 111);
			lblBadPartPresentValue.Margin = new Padding(6, 11, 3, 3);
			lblBadPartPresentValue.Name = "lblBadPartPresentValue";
			lblBadPartPresentValue.Size = new Size(144, 22);
			lblBadPartPresentValue.TabIndex = 66;
			lblBadPartPresentValue.TabStop = false;
			lblBadPartPresentValue.Text = "`<value(Y/N)>";
			lblBadPartPresentValue.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblGoodPartPresent
			// 
			lblGoodPartPresent._AutoAdjustFontSize = false;
			lblGoodPartPresent._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			lblGoodPartPresent._LineSkip_em = 0.1f;
			lblGoodPartPresent._ShowBorderOutline = ShowMode.Always;
			lblGoodPartPresent._UseEqualVerticalSpacing = true;
			lblGoodPartPresent.AutoSize = true;
			lblGoodPartPresent.Font = new Font("Arial Unicode MS", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblGoodPartPresent.Location = new Point(3, 75);
			lblGoodPartPresent.Margin = new Padding(3, 11, 3, 3);
			lblGoodPartPresent.Name = "lblGoodPartPresent";
			lblGoodPartPresent.Size = new Size(210, 22);
			lblGoodPartPresent.TabIndex = 48;
			lblGoodPartPresent.TabStop = false;
			lblGoodPartPresent.Text = "`Good Part Present?";
			lblGoodPartPresent.TextAlign = ContentAlignment.TopLeft;
			// 
			// lblGoodPartPresentValue
			// 
			lblGoodPartPresentValue._AutoAdjustFontSize = false;
			lblGoodPartPresentValue._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			lblGoodPartPresentValue._LineSkip_em = 0.1f;
			lblGoodPartPresentValue._ShowBorderOutline = ShowMode.Always;
			lblGoodPartPresentValue._UseEqualVerticalSpacing = true;
			lblGoodPartPresentValue.AutoSize = true;
			lblGoodPartPresentValue.Font = new Font("Arial Unicode MS", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblGoodPartPresentValue.Location = new Point(222, 75);
			lblGoodPartPresentValue.Margin = new Padding(6, 11, 3, 3);
			lblGoodPartPresentValue.Name = "lblGoodPartPresentValue";
			lblGoodPartPresentValue.Size = new Size(144, 22);
			lblGoodPartPresentValue.TabIndex = 65;
			lblGoodPartPresentValue.TabStop = false;
			lblGoodPartPresentValue.Text = "`<value(Y/N)>";
			lblGoodPartPresentValue.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblBadPartPresent
			// 
			lblBadPartPresent._AutoAdjustFontSize = false;
			lblBadPartPresent._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			lblBadPartPresent._LineSkip_em = 0.1f;
			lblBadPartPresent._ShowBorderOutline = ShowMode.Always;
			lblBadPartPresent._UseEqualVerticalSpacing = true;
			lblBadPartPresent.AutoSize = true;
			lblBadPartPresent.Font = new Font("Arial Unicode MS", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblBadPartPresent.Location = new Point(3, 111);
			lblBadPartPresent.Margin = new Padding(3, 11, 3, 3);
			lblBadPartPresent.Name = "lblBadPartPresent";
			lblBadPartPresent.Size = new Size(195, 22);
			lblBadPartPresent.TabIndex = 49;
			lblBadPartPresent.TabStop = false;
			lblBadPartPresent.Text = "`Bad Part Present?";
			lblBadPartPresent.TextAlign = ContentAlignment.TopLeft;
			// 
			// lblPhotocellValue
			// 
			lblPhotocellValue._AutoAdjustFontSize = false;
			lblPhotocellValue._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			lblPhotocellValue._LineSkip_em = 0.1f;
			lblPhotocellValue._ShowBorderOutline = ShowMode.Always;
			lblPhotocellValue._UseEqualVerticalSpacing = true;
			lblPhotocellValue.AutoSize = true;
			lblPhotocellValue.Font = new Font("Arial Unicode MS", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblPhotocellValue.Location = new Point(222, 39);
			lblPhotocellValue.Margin = new Padding(6, 11, 3, 3);
			lblPhotocellValue.Name = "lblPhotocellValue";
			lblPhotocellValue.Size = new Size(144, 22);
			lblPhotocellValue.TabIndex = 64;
			lblPhotocellValue.TabStop = false;
			lblPhotocellValue.Text = "`<value(Y/N)>";
			lblPhotocellValue.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblAirPressure
			// 
			lblAirPressure._AutoAdjustFontSize = false;
			lblAirPressure._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			lblAirPressure._LineSkip_em = 0.1f;
			lblAirPressure._ShowBorderOutline = ShowMode.Always;
			lblAirPressure._UseEqualVerticalSpacing = true;
			lblAirPressure.AutoSize = true;
			lblAirPressure.Font = new Font("Arial Unicode MS", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblAirPressure.Location = new Point(3, 147);
			lblAirPressure.Margin = new Padding(3, 11, 3, 3);
			lblAirPressure.Name = "lblAirPressure";
			lblAirPressure.Size = new Size(187, 22);
			lblAirPressure.TabIndex = 50;
			lblAirPressure.TabStop = false;
			lblAirPressure.Text = "`Air Pressure OK?";
			lblAirPressure.TextAlign = ContentAlignment.TopLeft;
			// 
			// lblFirmwareValue
			// 
			lblFirmwareValue._AutoAdjustFontSize = false;
			lblFirmwareValue._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			lblFirmwareValue._LineSkip_em = 0.1f;
			lblFirmwareValue._ShowBorderOutline = ShowMode.Always;
			lblFirmwareValue._UseEqualVerticalSpacing = true;
			lblFirmwareValue.AutoSize = true;
			lblFirmwareValue.Font = new Font("Arial Unicode MS", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			lblFirmwareValue.Location = new Point(222, 3);
			lblFirmwareValue.Margin = new Padding(6, 3, 3, 3);
			lblFirmwareValue.Name = "lblFirmwareValue";
			lblFirmwareValue.Size = new Size(91, 22);
			lblFirmwareValue.TabIndex = 63;
			lblFirmwareValue.TabStop = false;
			lblFirmwareValue.Text = "`<value>";
			lblFirmwareValue.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// lblMaintRequired
			// 
			lblMaintRequired._AutoAdjustFontSize = false;
			lblMaintRequired._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			lblMaintRequired._LineSkip_em = 0.1f;
			lblMaintRequired._ShowBorderOutline = ShowMode.Always;
			lblMaintRequired.AutoSize = true;
			tlGeneralDiagnostics.SetColumnSpan(lblMaintRequired, 2);
			lblMaintRequired.Location = new Point(3, 183);
			lblMaintRequired.Margin = new Padding(3, 11, 3, 3);
			lblMaintRequired.Name = "lblMaintRequired";
			lblMaintRequired.Size = new Size(238, 19);
			lblMaintRequired.TabIndex = 51;
			lblMaintRequired.TabStop = false;
			lblMaintRequired.Text = "`Maintenance Required";
			lblMaintRequired.TextAlign = ContentAlignment.TopLeft;
			lblMaintRequired.Visible = false;
			// 
			// chkCycleSegments
			// 
			chkCycleSegments._AutoAdjustFontSize = false;
			chkCycleSegments._BoxToTextGap = 5;
			chkCycleSegments._CheckboxSize = 40;
			chkCycleSegments._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			chkCycleSegments.Font = new Font("Arial Unicode MS", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			chkCycleSegments.Location = new Point(822, 289);
			chkCycleSegments.Margin = new Padding(0);
			chkCycleSegments.MinimumSize = new Size(5, 5);
			chkCycleSegments.Name = "chkCycleSegments";
			chkCycleSegments.Size = new Size(225, 42);
			chkCycleSegments.TabIndex = 99;
			chkCycleSegments.Text = "`Cycle Segments";
			chkCycleSegments.CheckedChanged += Event_chkCycleSegments_CheckedChanged;
			// 
			// lblCyclesPerMinute
			// 
			lblCyclesPerMinute._AutoAdjustFontSize = false;
			lblCyclesPerMinute._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			lblCyclesPerMinute._LineSkip_em = 0.1f;
			lblCyclesPerMinute._ShowBorderOutline = ShowMode.Always;
			lblCyclesPerMinute.AutoSize = true;
			lblCyclesPerMinute.Location = new Point(868, 337);
			lblCyclesPerMinute.MinimumSize = new Size(0, 45);
			lblCyclesPerMinute.Name = "lblCyclesPerMinute";
			lblCyclesPerMinute.Size = new Size(202, 45);
			lblCyclesPerMinute.TabIndex = 0;
			lblCyclesPerMinute.TabStop = false;
			lblCyclesPerMinute.Text = "`Cycles Per Minute:";
			lblCyclesPerMinute.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtCyclesPerMinute
			// 
			txtCyclesPerMinute._AllowKeypad = true;
			txtCyclesPerMinute._BoundaryBehavior = AutoIncrementBoundaryBehavior.StopAtLimit;
			txtCyclesPerMinute._DesignShowValidatedNumberEntry = false;
			txtCyclesPerMinute._FastStep = new decimal(new int[] {
				1,
				0,
				0,
				0});
			txtCyclesPerMinute._NumberOfDecimals = 0;
			txtCyclesPerMinute._NumberStyle = BasicNumberStyle.UnsignedInteger;
			txtCyclesPerMinute._SlowStep = new decimal(new int[] {
				1,
				0,
				0,
				0});
			txtCyclesPerMinute.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			txtCyclesPerMinute.Cursor = Cursors.Hand;
			txtCyclesPerMinute.Font = new Font("Arial Unicode MS", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
			txtCyclesPerMinute.Location = new Point(1215, 332);
			txtCyclesPerMinute.Margin = new Padding(3, 0, 0, 0);
			txtCyclesPerMinute.MaxValue = new decimal(new int[] {
				60,
				0,
				0,
				0});
			txtCyclesPerMinute.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			txtCyclesPerMinute.Name = "txtCyclesPerMinute";
			txtCyclesPerMinute.Size = new Size(60, 45);
			txtCyclesPerMinute.TabIndex = 0;
			txtCyclesPerMinute.Value = new decimal(new int[] {
				12,
				0,
				0,
				0});
			// 
			// lblCyclesRemaining
			// 
			lblCyclesRemaining._AutoAdjustFontSize = false;
			lblCyclesRemaining._CreateSuspended = SuspendedCreationMode.ExplicitResume;
			lblCyclesRemaining._LineSkip_em = 0.1f;
			lblCyclesRemaining._ShowBorderOutline = ShowMode.Always;
			lblCyclesRemaining.AutoSize = true;
			lblCyclesRemaining.Location = new Point(868, 387);
			lblCyclesRemaining.MinimumSize = new Size(0, 45);
			lblCyclesRemaining.Name = "lblCyclesRemaining";
			lblCyclesRemaining.Size = new Size(200, 45);
			lblCyclesRemaining.TabIndex = 0;
			lblCyclesRemaining.TabStop = false;
			lblCyclesRemaining.Text = "`Cycles Remaining:";
			lblCyclesRemaining.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtCyclesRemaining
			// 
			txtCyclesRemaining._AllowKeypad = true;
			txtCyclesRemaining._BoundaryBehavior = AutoIncrementBoundaryBehavior.StopAtLimit;
			txtCyclesRemaining._DesignShowValidatedNumberEntry = false;
			txtCyclesRemaining._FastStep = new decimal(new int[] {
				1,
				0,
				0,
				0});
			txtCyclesRemaining._NumberOfDecimals = 0;
			txtCyclesRemaining._NumberStyle = BasicNumberStyle.UnsignedInteger;
			txtCyclesRemaining._SlowStep = new decimal(new int[] {
				1,
				0,
				0,
				0});
			txtCyclesRemaining.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			txtCyclesRemaining.Cursor = Cursors.Hand;
			txtCyclesRemaining.Font = new Font("Arial Unicode MS", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
			txtCyclesRemaining.Location = new Point(1155, 382);
			txtCyclesRemaining.Margin = new Padding(3, 0, 0, 0);
			txtCyclesRemaining.MaxValue = new decimal(new int[] {
				100000,
				0,
				0,
				0});
			txtCyclesRemaining.MinValue = new decimal(new int[] {
				0,
				0,
				0,
				0});
			txtCyclesRemaining.Name = "txtCyclesRemaining";
			txtCyclesRemaining.Size = new Size(120, 45);
			txtCyclesRemaining.TabIndex = 0;
			txtCyclesRemaining.Value = new decimal(new int[] {
				1000,
				0,
				0,
				0});
			txtCyclesRemaining.ValueChanged += Event_txtCyclesRemaining_ValueChanged;
			// 
			// tabPage3
			// 
			tabPage3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			tabPage3.Controls.Add(btnProductSetupWizard);
			tabPage3.Controls.Add(tlProductsMeasures);
			tabPage3.Controls.Add(chkProductEditMode);
			tabPage3.Font = new Font("Arial Unicode MS", 15.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
			tabPage3.InternalPageIndex = 2;
			tabPage3.Location = new Point(0, 65);
			tabPage3.Name = "tabPage3";
			tabPage3.Padding = new Padding(3);
			tabPage3.Size = new Size(1310, 735);
			tabPage3.TabIndex = 2;
			tabPage3.Text = "`Products";
			// 
			// btnProductSetupWizard
			// 
			btnProductSetupWizard._UnpressedText = "`Setup Wizard...";
			btnProductSetupWizard.AutoSize = true;
			btnProductSetupWizard.Font = new Font("Arial Unicode MS", 16F, FontStyle.Bold, GraphicsUnit.Point, 0);
			btnProductSetupWizard.Location = new Point(1077, 14);
			btnProductSetupWizard.Name = "btnProductSetupWizard";
			btnProductSetupWizard.Padding = new Padding(10, 8, 10, 10);
			btnProductSetupWizard.Size = new Size(189, 47);
			btnProductSetupWizard.TabIndex = 122;
			btnProductSetupWizard.Click += Event_btnProductSetupWizard_Click;
			// 
			// tlProductsMeasures
			// 
			tlProductsMeasures._BackgroundMode = BackgroundMode.Images;
			tlProductsMeasures._BorderColor = Color.Empty;
			tlProductsMeasures.AutoSize = true;
			tlProductsMeasures.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			tlProductsMeasures.ColumnCount = 14;
			tlProductsMeasures.ColumnStyles.Add(new ColumnStyle());
			tlProductsMeasures.ColumnStyles.Add(new ColumnStyle());
			tlProductsMeasures.ColumnStyles.Add(new ColumnStyle());
			tlProductsMeasures.ColumnStyles.Add(new ColumnStyle());
			tlProductsMeasures.ColumnStyles.Add(new ColumnStyle());
			tlProductsMeasures.ColumnStyles.Add(new ColumnStyle());
			tlProductsMeasures.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			tlProductsMeasures.ColumnStyles.Add(new ColumnStyle());
			tlProductsMeasures.ColumnStyles.Add(new ColumnStyle());
			tlProductsMeasures.ColumnStyles.Add(new ColumnStyle());
			tlProductsMeasures.ColumnStyles.Add(new ColumnStyle());
			tlProductsMeasures.ColumnStyles.Add(new ColumnStyle());
			tlProductsMeasures.ColumnStyles.Add(new ColumnStyle());
			tlProductsMeasures.ColumnStyles.Add(new ColumnStyle());
			tlProductsMeasures.Controls.Add(lblProductColMaxSpeedDetails, 7, 0);
			tlProductsMeasures.Controls.Add(txtProduct12MaxSpeed3, EditProductHandleOffset, EditProductHandleOffset);
			tlProductsMeasures.Controls.Add(txtProduct11MaxSpeed3, EditProductHandleOffset, 12);
			tlProductsMeasures.Controls.Add(txtProduct9MaxSpeed3, EditProductHandleOffset, 10);
			tlProductsMeasures.Controls.Add(txtProduct10MaxSpeed3, EditProductHandleOffset, 11);
			tlProductsMeasures.Controls.Add(lblProductRow12, 0, EditProductHandleOffset);
			tlProductsMeasures.Controls.Add(txtProduct10MaxSpeed4, 12, 11);
			tlProductsMeasures.Controls.Add(txtProduct7MaxSpeed4, 12, 8);
			tlProductsMeasures.Controls.Add(txtProduct7Description, 1, 8);
			tlProductsMeasures.Controls.Add(txtProduct8MaxSpeed3, EditProductHandleOffset, 9);
			tlProductsMeasures.Controls.Add(txtProduct7MaxSpeed3, EditProductHandleOffset, 8);
			tlProductsMeasures.Controls.Add(txtProduct5MaxSpeed5, 11, 6);
			tlProductsMeasures.Controls.Add(txtProduct6MaxSpeed3, EditProductHandleOffset, 7);
			tlProductsMeasures.Controls.Add(txtProduct5MaxSpeed3, EditProductHandleOffset, 6);
			tlProductsMeasures.Controls.Add(lblProductRow11, 0, 12);
			tlProductsMeasures.Controls.Add(txtProduct3MaxSpeed3, EditProductHandleOffset, 4);
			tlProductsMeasures.Controls.Add(txtProduct9MaxSpeed4, 12, 10);
			tlProductsMeasures.Controls.Add(txtProduct4MaxSpeed3, EditProductHandleOffset, 5);
			tlProductsMeasures.Controls.Add(txtProduct12MaxSpeed4, 12, EditProductHandleOffset);
			tlProductsMeasures.Controls.Add(txtProduct8MaxSpeed4, 12, 9);
			tlProductsMeasures.Controls.Add(txtProduct11MaxSpeed4, 12, 12);
			tlProductsMeasures.Controls.Add(txtProduct9MaxSpeed6, 10, 10);
			tlProductsMeasures.Controls.Add(txtProduct5MaxSpeed7, 9, 6);
			tlProductsMeasures.Controls.Add(lblProductRow10, 0, 11);
			tlProductsMeasures.Controls.Add(txtProduct6MaxSpeed5, 11, 7);
			tlProductsMeasures.Controls.Add(txtProduct4MaxSpeed8, 8, 5);
			tlProductsMeasures.Controls.Add(txtProduct7MaxSpeed5, 11, 8);
			tlProductsMeasures.Controls.Add(txtProduct8Description, 1, 9);
			tlProductsMeasures.Controls.Add(txtProduct4Description, 1, 5);
			tlProductsMeasures.Controls.Add(txtProduct4MaxSpeed4, 12, 5);
			tlProductsMeasures.Controls.Add(txtProduct11MaxSpeed5, 11, 12);
			tlProductsMeasures.Controls.Add(txtProduct5MaxSpeed4, 12, 6);
			tlProductsMeasures.Controls.Add(txtProduct12EarlyRetraction, 5, EditProductHandleOffset);
			tlProductsMeasures.Controls.Add(txtProduct6MaxSpeed4, 12, 7);
			tlProductsMeasures.Controls.Add(txtProduct11Description, 1, 12);
			tlProductsMeasures.Controls.Add(txtProduct9MaxSpeed5, 11, 10);
			tlProductsMeasures.Controls.Add(txtProduct3MaxSpeed6, 10, 4);
			tlProductsMeasures.Controls.Add(txtProduct8MaxSpeed5, 11, 9);
			tlProductsMeasures.Controls.Add(txtProduct10Description, 1, 11);
			tlProductsMeasures.Controls.Add(txtProduct3MaxSpeed4, 12, 4);
			tlProductsMeasures.Controls.Add(txtProduct12MaxSpeed5, 11, EditProductHandleOffset);
			tlProductsMeasures.Controls.Add(txtProduct10MaxSpeed5, 11, 11);
			tlProductsMeasures.Controls.Add(txtProduct8Width, 3, 9);
			tlProductsMeasures.Controls.Add(txtProduct12MaxSpeed6, 10, EditProductHandleOffset);
			tlProductsMeasures.Controls.Add(txtProduct8Distance, 2, 9);
			tlProductsMeasures.Controls.Add(txtProduct11MaxSpeed8, 8, 12);
			tlProductsMeasures.Controls.Add(txtProduct3Distance, 2, 4);
			tlProductsMeasures.Controls.Add(txtProduct11MaxSpeed9, 7, 12);
			tlProductsMeasures.Controls.Add(txtProduct10EarlyExtension, 4, 11);
			tlProductsMeasures.Controls.Add(txtProduct11MaxSpeed6, 10, 12);
			tlProductsMeasures.Controls.Add(txtProduct3MaxSpeed5, 11, 4);
			tlProductsMeasures.Controls.Add(txtProduct4MaxSpeed5, 11, 5);
			tlProductsMeasures.Controls.Add(txtProduct4MaxSpeed6, 10, 5);
			tlProductsMeasures.Controls.Add(txtProduct8EarlyRetraction, 5, 9);
			tlProductsMeasures.Controls.Add(txtProduct8MaxSpeed7, 9, 9);
			tlProductsMeasures.Controls.Add(txtProduct8MaxSpeed6, 10, 9);
			tlProductsMeasures.Controls.Add(txtProduct11MaxSpeed7, 9, 12);
			tlProductsMeasures.Controls.Add(txtProduct10MaxSpeed6, 10, 11);
			tlProductsMeasures.Controls.Add(txtProduct5Width, 3, 6);
			tlProductsMeasures.Controls.Add(txtProduct7MaxSpeed7, 9, 8);
			tlProductsMeasures.Controls.Add(txtProduct12Description, 1, EditProductHandleOffset);
			tlProductsMeasures.Controls.Add(txtProduct3Width, 3, 4);
			tlProductsMeasures.Controls.Add(txtProduct7Distance, 2, 8);
			tlProductsMeasures.Controls.Add(txtProduct9Width, 3, 10);
			tlProductsMeasures.Controls.Add(txtProduct9EarlyRetraction, 5, 10);
			tlProductsMeasures.Controls.Add(txtProduct7MaxSpeed9, 7, 8);
			tlProductsMeasures.Controls.Add(txtProduct11Distance, 2, 12);
			tlProductsMeasures.Controls.Add(txtProduct7MaxSpeed6, 10, 8);
			tlProductsMeasures.Controls.Add(txtProduct12MaxSpeed7, 9, EditProductHandleOffset);
			tlProductsMeasures.Controls.Add(txtProduct3MaxSpeed7, 9, 4);
			tlProductsMeasures.Controls.Add(txtProduct5MaxSpeed8, 8, 6);
			tlProductsMeasures.Controls.Add(txtProduct6MaxSpeed6, 10, 7);
			tlProductsMeasures.Controls.Add(txtProduct3Description, 1, 4);
			tlProductsMeasures.Controls.Add(txtProduct4Distance, 2, 5);
			tlProductsMeasures.Controls.Add(lblProductRow9, 0, 10);
			tlProductsMeasures.Controls.Add(txtProduct5MaxSpeed6, 10, 6);
			tlProductsMeasures.Controls.Add(txtProduct6MaxSpeed7, 9, 7);
			tlProductsMeasures.Controls.Add(txtProduct9MaxSpeed8, 8, 10);
			tlProductsMeasures.Controls.Add(lblProductRow8, 0, 9);
			tlProductsMeasures.Controls.Add(txtProduct8EarlyExtension, 4, 9);
			tlProductsMeasures.Controls.Add(lblProductRow7, 0, 8);
			tlProductsMeasures.Controls.Add(txtProduct5MaxSpeed9, 7, 6);
			tlProductsMeasures.Controls.Add(txtProduct8MaxSpeed8, 8, 9);
			tlProductsMeasures.Controls.Add(txtProduct5Description, 1, 6);
			tlProductsMeasures.Controls.Add(txtProduct10MaxSpeed7, 9, 11);
			tlProductsMeasures.Controls.Add(txtProduct12EarlyExtension, 4, EditProductHandleOffset);
			tlProductsMeasures.Controls.Add(txtProduct9MaxSpeed7, 9, 10);
			tlProductsMeasures.Controls.Add(txtProduct12MaxSpeed8, 8, EditProductHandleOffset);
			tlProductsMeasures.Controls.Add(lblProductRow6, 0, 7);
			tlProductsMeasures.Controls.Add(lblProductRow5, 0, 6);
			tlProductsMeasures.Controls.Add(txtProduct12Distance, 2, EditProductHandleOffset);
			tlProductsMeasures.Controls.Add(txtProduct6MaxSpeed9, 7, 7);
			tlProductsMeasures.Controls.Add(lblProductRow4, 0, 5);
			tlProductsMeasures.Controls.Add(txtProduct10MaxSpeed8, 8, 11);
			tlProductsMeasures.Controls.Add(lblProductRow3, 0, 4);
			tlProductsMeasures.Controls.Add(txtProduct4MaxSpeed7, 9, 5);
			tlProductsMeasures.Controls.Add(txtProduct5Distance, 2, 6);
			tlProductsMeasures.Controls.Add(txtProduct4EarlyRetraction, 5, 5);
			tlProductsMeasures.Controls.Add(txtProduct9MaxSpeed9, 7, 10);
			tlProductsMeasures.Controls.Add(txtProduct9Description, 1, 10);
			tlProductsMeasures.Controls.Add(txtProduct4MaxSpeed9, 7, 5);
			tlProductsMeasures.Controls.Add(txtProduct9EarlyExtension, 4, 10);
			tlProductsMeasures.Controls.Add(lblProductColMaxSpeed3, EditProductHandleOffset, 1);
			tlProductsMeasures.Controls.Add(txtProduct8MaxSpeed9, 7, 9);
			tlProductsMeasures.Controls.Add(lblProductColMaxSpeed4, 12, 1);
			tlProductsMeasures.Controls.Add(txtProduct6Description, 1, 7);
			tlProductsMeasures.Controls.Add(txtProduct10EarlyRetraction, 5, 11);
			tlProductsMeasures.Controls.Add(txtProduct7MaxSpeed8, 8, 8);
			tlProductsMeasures.Controls.Add(txtProduct3EarlyRetraction, 5, 4);
			tlProductsMeasures.Controls.Add(txtProduct10MaxSpeed9, 7, 11);
			tlProductsMeasures.Controls.Add(txtProduct3MaxSpeed8, 8, 4);
			tlProductsMeasures.Controls.Add(txtProduct6MaxSpeed8, 8, 7);
			tlProductsMeasures.Controls.Add(txtProduct11EarlyExtension, 4, 12);
			tlProductsMeasures.Controls.Add(lblProductColMaxSpeed5, 11, 1);
			tlProductsMeasures.Controls.Add(lblProductColMaxSpeed6, 10, 1);
			tlProductsMeasures.Controls.Add(lblProductColMaxSpeed7, 9, 1);
			tlProductsMeasures.Controls.Add(txtProduct11EarlyRetraction, 5, 12);
			tlProductsMeasures.Controls.Add(txtProduct12MaxSpeed9, 7, EditProductHandleOffset);
			tlProductsMeasures.Controls.Add(txtProduct3MaxSpeed9, 7, 4);
			tlProductsMeasures.Controls.Add(lblProductColMaxSpeed8, 8, 1);
			tlProductsMeasures.Controls.Add(txtProduct10Width, 3, 11);
			tlProductsMeasures.Controls.Add(lblProductColMaxSpeed9, 7, 1);
			tlProductsMeasures.Controls.Add(lblProductColRetraction, 5, 0);
			tlProductsMeasures.Controls.Add(txtProduct6EarlyExtension, 4, 7);
			tlProductsMeasures.Controls.Add(lblProductColExtension, 4, 0);
			tlProductsMeasures.Controls.Add(txtProduct4Width, 3, 5);
			tlProductsMeasures.Controls.Add(lblProductColWidth, 3, 0);
			tlProductsMeasures.Controls.Add(lblProductRow2, 0, 3);
			tlProductsMeasures.Controls.Add(txtProduct2Description, 1, 3);
			tlProductsMeasures.Controls.Add(lblProductRow1, 0, 2);
			tlProductsMeasures.Controls.Add(txtProduct11Width, 3, 12);
			tlProductsMeasures.Controls.Add(txtProduct7EarlyRetraction, 5, 8);
			tlProductsMeasures.Controls.Add(txtProduct6Distance, 2, 7);
			tlProductsMeasures.Controls.Add(lblProductColDistance, 2, 0);
			tlProductsMeasures.Controls.Add(txtProduct1Distance, 2, 2);
			tlProductsMeasures.Controls.Add(txtProduct1Description, 1, 2);
			tlProductsMeasures.Controls.Add(txtProduct1Width, 3, 2);
			tlProductsMeasures.Controls.Add(txtProduct1EarlyExtension, 4, 2);
			tlProductsMeasures.Controls.Add(txtProduct7EarlyExtension, 4, 8);
			tlProductsMeasures.Controls.Add(txtProduct7Width, 3, 8);
			tlProductsMeasures.Controls.Add(txtProduct12Width, 3, EditProductHandleOffset);
			tlProductsMeasures.Controls.Add(txtProduct1EarlyRetraction, 5, 2);
		}
		#endregion
	}
}
