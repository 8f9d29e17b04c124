using System;
using System.Drawing;
using System.Windows.Forms;
using LaneConfigurationLib;
using Misc.Exceptions;
using Misc.Intellispec;
using PopupDialogLib;

namespace Lane_GUI
{
	/// <summary>
	/// The lane's machine parts (Lane setup, Machine Part Correlation): how many the lane has, the
	/// name of each and its correlation offset. OK saves them in the lane configuration; the caller
	/// then sends them on.
	/// </summary>
	public class frmMachinePartCorrelation : PShadowForm
	{
		private readonly NumericUpDown m_numCount = new NumericUpDown { Minimum = 1, Maximum = MPIndex.MaxCount };
		private readonly TextBox[] m_txtNames = new TextBox[MPIndex.MaxCount];
		private readonly NumericUpDown[] m_numOffsets = new NumericUpDown[MPIndex.MaxCount];

		public frmMachinePartCorrelation()
		{
			LaneConfiguration lc = LaneConfiguration.Instance();
			Text = "Machine Part Correlation";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 120 + 36 * MPIndex.MaxCount);
			Controls.Add(new Label { Text = "Machine parts", Bounds = new Rectangle(12, 15, 180, 24) });
			m_numCount.Bounds = new Rectangle(200, 12, 80, 24);
			m_numCount.Value = Math.Max(1, Math.Min(MPIndex.MaxCount, lc.NumberOfMachineParts));
			m_numCount.TextChanged += delegate { UpdateRows(); };
			Controls.Add(m_numCount);
			for (int i = 0; i < MPIndex.MaxCount; i++)
			{
				MPJoseIndex ndx = new MPJoseIndex(i);
				m_txtNames[i] = new TextBox { Name = "txtName" + (i + 1), Bounds = new Rectangle(12, 52 + 36 * i, 260, 24), Text = lc.MachinePartName[i] };
				m_numOffsets[i] = new NumericUpDown { Name = "numOffset" + (i + 1), Bounds = new Rectangle(284, 52 + 36 * i, 120, 24), Minimum = -10000, Maximum = 10000, Value = lc.GetCorrelationOffset(ndx) };
				Controls.Add(m_txtNames[i]);
				Controls.Add(m_numOffsets[i]);
			}
			int y = ClientSize.Height - 52;
			Button btnOK = new Button { Text = "OK", Name = "btnOK", DialogResult = DialogResult.OK, Bounds = new Rectangle(196, y, 100, 40) };
			Button btnCancel = new Button { Text = "Cancel", Name = "btnCancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(304, y, 100, 40) };
			btnOK.Click += Event_btnOK_Click;
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			UpdateRows();
		}

		/// <summary>Only the rows of the lane's machine parts can be edited.</summary>
		private void UpdateRows()
		{
			for (int i = 0; i < MPIndex.MaxCount; i++)
				m_txtNames[i].Enabled = m_numOffsets[i].Enabled = i < Number(m_numCount);
		}

		/// <summary>The number a box shows, in its limits (under Mono its Value misses a number typed over the
		/// box's text); its value where the text is no number.</summary>
		internal static int Number(NumericUpDown box)
		{
			decimal typed;
			return (int)(decimal.TryParse(box.Text, out typed) ? Math.Max(box.Minimum, Math.Min(box.Maximum, typed)) : box.Value);
		}

		private void Event_btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				LaneConfiguration lc = LaneConfiguration.Instance();
				lc.NumberOfMachineParts = Number(m_numCount);
				for (int i = 0; i < MPIndex.MaxCount; i++)
				{
					lc.MachinePartName[i] = m_txtNames[i].Text.Trim();
					lc.SetCorrelationOffset(new MPJoseIndex(i), Number(m_numOffsets[i]));
				}
				lc.Save();
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}
		}
	}
}
