/*
 * Fills the list from InspectionManager, runs each button's action against it, then rebuilds the
 * list and reselects by name so the view matches the stored programs. The text box follows the
 * selected entry and gives the new name for Copy and Rename. Select and Rename pass on the edit
 * lock given at construction, and every button's handler runs inside the same exception wrapper.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using InspectionManagerLib;
using Misc.Exceptions;
using Misc.Intellispec;
using PopupDialogLib;
using RemoteClassLib;

namespace Lane_GUI
{
	/// <summary>
	/// The lane's part programs (Part setup, Manage Part Programs): select one to run, copy,
	/// rename or delete one, import or export them. It works under the edit lock its caller holds.
	/// </summary>
	public class frmManagePartPrograms : PShadowForm
	{
		private readonly EditLock m_editLock;
		private readonly ListBox m_list = new ListBox();
		private readonly TextBox m_txtName = new TextBox();

		/// <summary>Told of the part program selected here.</summary>
		public Action<PartProgramDescriptor> _UpdatePartProgram;

		public frmManagePartPrograms(EditLock editLock, PartProgramDescriptor current)
		{
			m_editLock = editLock;
			Text = "Manage Part Programs";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(560, 420);
			m_list.SetBounds(12, 12, 360, 360);
			m_txtName.SetBounds(12, 384, 360, 24);
			Controls.Add(m_list);
			Controls.Add(m_txtName);
			// Rows are 52 px apart from y = 12. Row 5 is left empty, so Close sits lower, at 12 +
			// 6 × 52 = 324.
			AddButton("Select", 0, Event_Select);
			AddButton("Copy", 1, Event_Copy);
			AddButton("Rename", 2, Event_Rename);
			AddButton("Delete", 3, Event_Delete);
			AddButton("Import/Export", 4, Event_ImportExport);
			AddButton("Close", 6, delegate { Close(); });
			m_list.SelectedIndexChanged += delegate { if (_Selected != null) m_txtName.Text = _Selected._Name; };
			FillList(current == null ? null : current._Name);
		}

		private void AddButton(string text, int row, EventHandler click)
		{
			Button btn = new Button { Text = text, Name = "btn" + text.Replace("/", ""), Bounds = new Rectangle(388, 12 + row * 52, 160, 44) };
			btn.Click += delegate(object s, EventArgs e)
			{
				// An exception goes to DefaultExceptionHandler and is rethrown only when Handle
				// returns true.
				try { click(s, e); }
				catch (Exception ex) { if (DefaultExceptionHandler.Handle(ex)) throw; }
			};
			Controls.Add(btn);
		}

		private PartProgramDescriptor _Selected { get { return m_list.SelectedItem as PartProgramDescriptor; } }

		/// <summary>
		/// Entries are matched by name, so with equal names the last one ends up selected, and null
		/// selects none.
		/// </summary>
		private void FillList(string selectName)
		{
			m_list.Items.Clear();
			foreach (PartProgramDescriptor pp in InspectionManager.Instance().ListPartProgramDescriptors())
			{
				int n = m_list.Items.Add(pp);
				if (pp._Name == selectName) m_list.SelectedIndex = n;
			}
		}

		private void Event_Select(object sender, EventArgs e)
		{
			PartProgramDescriptor pp = _Selected;
			// _UpdatePartProgram is told only when the manager accepts the selection under the
			// edit lock.
			if (pp != null && InspectionManager.Instance().SelectPart(m_editLock, pp) && _UpdatePartProgram != null)
				_UpdatePartProgram(pp);
		}

		private void Event_Copy(object sender, EventArgs e)
		{
			// The source is found by name and the target name is the trimmed text. On success the
			// list is rebuilt with the copy selected.
			if (_Selected != null && InspectionManager.Instance().CopyPart(_Selected._Name, m_txtName.Text.Trim()))
				FillList(m_txtName.Text.Trim());
		}

		private void Event_Rename(object sender, EventArgs e)
		{
			if (_Selected != null && InspectionManager.Instance().RenamePart(m_editLock, _Selected._ID, m_txtName.Text.Trim()))
				FillList(m_txtName.Text.Trim());
		}

		/// <summary>The part program that runs is not deleted.</summary>
		private void Event_Delete(object sender, EventArgs e)
		{
			PartProgramDescriptor pp = _Selected;
			// Compared by ID with the manager's current program; in that case nothing is deleted
			// and the list is left as it is.
			if (pp == null || pp._ID == InspectionManager.Instance()._CurrentPartProgramID) return;
			InspectionManager.Instance().DeletePart(pp._Name);
			FillList(null);
		}

		private void Event_ImportExport(object sender, EventArgs e)
		{
			// The name is taken before the dialog because FillList rebuilds the entries
			// afterwards; it reselects the program if it is still there.
			string name = _Selected == null ? null : _Selected._Name;
			using (FormImportExportPartPrograms f = new FormImportExportPartPrograms(this))
			{
				f.ShowDialog(this);
			}
			FillList(name);
		}
	}
}
