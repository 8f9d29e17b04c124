/*
 * Loads the lane configuration into one control per setting and, on OK, writes every control back
 * and saves it; Cancel writes nothing. Rejecter and report type are kept as indexes into lists
 * built here, so their meaning depends on the order of those lists. Errors raised in OK go to the
 * shared exception handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LaneConfigurationLib;
using Misc.Exceptions;
using PopupDialogLib;

namespace Lane_GUI
{
	/// <summary>
	/// The set-up of the alternate part processing (Lane setup, Alternate Part Processing
	/// Configuration): on an extended I/O trigger the next N parts are skipped, their statistics and
	/// consecutive defects left out, forced to a rejecter, and reported. OK saves it in the lane
	/// configuration, which the processing sends to the real-time process on its next trigger.
	/// </summary>
	class frmSkipNextPartsConfig : PShadowForm
	{
		private readonly CheckBox chkActive = new CheckBox();
		private readonly NumericUpDown numParts = new NumericUpDown();
		private readonly CheckBox chkSkipStatistics = new CheckBox();
		private readonly CheckBox chkSkipConsecutiveDefects = new CheckBox();
		private readonly CheckBox chkForceReject = new CheckBox();
		private readonly ComboBox cmbRejecter = new ComboBox();
		private readonly CheckBox chkGenerateReport = new CheckBox();
		private readonly ComboBox cmbReportType = new ComboBox();

		public frmSkipNextPartsConfig(AlternateProcessing owner)
		{
			LaneConfiguration config = LaneConfiguration.Instance();
			Text = "Alternate Part Processing Configuration";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 330);
			// Rows stack 32 px apart from y = 12: the eighth row sits at 236, and the OK and
			// Cancel buttons follow at 280.
			int y = 12;
			AddRow(chkActive, "Process the next parts after a trigger", ref y);
			AddRow(numParts, "Number of parts", ref y);
			AddRow(chkSkipStatistics, "Leave them out of the statistics", ref y);
			AddRow(chkSkipConsecutiveDefects, "Leave them out of the consecutive defects", ref y);
			AddRow(chkForceReject, "Reject them", ref y);
			AddRow(cmbRejecter, "Rejecter", ref y);
			AddRow(chkGenerateReport, "Report them", ref y);
			AddRow(cmbReportType, "Report", ref y);

			// Maximum is set before Value because a NumericUpDown refuses a Value above its
			// Maximum, which defaults to 100. A negative stored count shows as 0.
			numParts.Maximum = 100000;
			numParts.Value = Math.Max(0, config.NumberOfPartsToSkip);
			chkActive.Checked = config.SkipNextParts;
			chkSkipStatistics.Checked = config.SkipStatisticsProcessing;
			chkSkipConsecutiveDefects.Checked = config.SkipConsecutiveDefectProcessing;
			chkForceReject.Checked = config.ForceRejectParts;
			chkGenerateReport.Checked = config.GenerateReport;
			cmbRejecter.DropDownStyle = cmbReportType.DropDownStyle = ComboBoxStyle.DropDownList;
			// Items are numbered from 1 but the stored index starts at 0: with two rejecters, a
			// stored 1 selects Rejector 2.
			for (int i = 0; i < config.NumberOfRejecters; i++) cmbRejecter.Items.Add("Rejector " + (i + 1));
			// A stored index past the end of the list leaves nothing selected, and OK then keeps
			// the stored value.
			if (config.RejecterForForcedReject_0 < cmbRejecter.Items.Count) cmbRejecter.SelectedIndex = config.RejecterForForcedReject_0;
			foreach (ReportOutputTypes type in AlternateProcessing.GetReportSelection()) cmbReportType.Items.Add(type);
			// The report type is stored as a position in GetReportSelection's order, not as the
			// type itself.
			if (config.ReportTypeSelectedIndex < cmbReportType.Items.Count) cmbReportType.SelectedIndex = config.ReportTypeSelectedIndex;

			Button btnOK = new Button { Text = "OK", Name = "btnOK", DialogResult = DialogResult.OK, Bounds = new Rectangle(200, 280, 100, 36) };
			Button btnCancel = new Button { Text = "Cancel", Name = "btnCancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(308, 280, 100, 36) };
			btnOK.Click += Event_btnOK_Click;
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		private void AddRow(Control control, string text, ref int y)
		{
			// A check box carries its own caption across the whole row; other controls get a label
			// on the left and start at x = 200.
			if (control is CheckBox)
			{
				control.Text = text;
				control.Bounds = new Rectangle(12, y, 396, 24);
			}
			else
			{
				Controls.Add(new Label { Text = text, Bounds = new Rectangle(12, y + 3, 180, 24) });
				control.Bounds = new Rectangle(200, y, 208, 24);
			}
			control.Name = text;
			Controls.Add(control);
			y += 32;
		}

		private void Event_btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				LaneConfiguration config = LaneConfiguration.Instance();
				config.SkipNextParts = chkActive.Checked;
				config.NumberOfPartsToSkip = (int)numParts.Value;
				config.SkipStatisticsProcessing = chkSkipStatistics.Checked;
				config.SkipConsecutiveDefectProcessing = chkSkipConsecutiveDefects.Checked;
				config.ForceRejectParts = chkForceReject.Checked;
				config.GenerateReport = chkGenerateReport.Checked;
				// SelectedIndex is -1 when nothing is selected, and in that case the saved value
				// is kept.
				if (cmbRejecter.SelectedIndex >= 0) config.RejecterForForcedReject_0 = cmbRejecter.SelectedIndex;
				if (cmbReportType.SelectedIndex >= 0) config.ReportTypeSelectedIndex = cmbReportType.SelectedIndex;
				config.Save();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}
		}
	}
}
