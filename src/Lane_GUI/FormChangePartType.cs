using System;
using System.Drawing;
using System.Windows.Forms;
using ImageLib;
using InspectionManagerLib;
using LaneConfigurationLib;
using Misc.Exceptions;
using Misc.Intellispec;
using PopupDialogLib;

namespace Lane_GUI
{
	/// <summary>
	/// The part type of the lane (Part setup, Change Part Type): the walk-by picture and groups its
	/// parts are shown with. OK keeps the chosen type in the current part program (or, without one,
	/// in the lane configuration), where the walk-by set-up reads it.
	/// </summary>
	public class FormChangePartType : PShadowForm
	{
		private readonly ListBox m_list = new ListBox();

		public FormChangePartType()
		{
			Text = "Change Part Type";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(420, 380);
			m_list.SetBounds(12, 12, 396, 300);
			Controls.Add(m_list);
			Button btnOK = new Button { Text = "OK", Name = "btnOK", DialogResult = DialogResult.OK, Bounds = new Rectangle(200, 326, 100, 40) };
			Button btnCancel = new Button { Text = "Cancel", Name = "btnCancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(308, 326, 100, 40) };
			btnOK.Click += Event_btnOK_Click;
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;

			WalkByBitmaps.FillListBox(m_list);
			WalkByBitmaps.SelectPartType(m_list, CurrentPartType);
		}

		private static GroupPartTypeID CurrentPartType
		{
			get
			{
				InspectionPartProgram pp = InspectionManager.Instance()._CurrentPartProgram;
				return pp != null ? pp._ConfiguredPartType : LaneConfiguration.Instance().ConfiguredPartType;
			}
		}

		private void Event_btnOK_Click(object sender, EventArgs e)
		{
			try
			{
				GroupPartTypeID partType = WalkByBitmaps.GetSelectedPartType(m_list);
				if (partType == GroupPartTypeID.NotInitialized)
				{
					DialogResult = DialogResult.Cancel;
					return;
				}
				InspectionPartProgram pp = InspectionManager.Instance()._CurrentPartProgram;
				if (pp != null)
				{
					pp._ConfiguredPartType = partType;
					InspectionManager.Instance().SaveCurrentPart();
				}
				else
				{
					LaneConfiguration.Instance().ConfiguredPartType = partType;
					LaneConfiguration.Instance().Save();
				}
			}
			catch (Exception ex)
			{
				if (DefaultExceptionHandler.Handle(ex)) throw;
			}
		}
	}
}
