using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using InspectionManagerLib;
using Misc.Enumerations;
using RemoteClassLib;

namespace TreeViewLib
{
    /// <summary>
    /// The inspection editor that the part tree opens: the edited inspection's parameters in a
    /// property grid; OK applies the edit (sent and saved), Cancel discards it.
    /// </summary>
    public class FormRetroSpec : Form
    {
        readonly PartTreeView m_owner;
        readonly PropertyGrid m_grid = new PropertyGrid();
        readonly Button m_btnOK = new Button();
        readonly Button m_btnCancel = new Button();
        AssociatedInspections m_inspections;
        EditLock m_editLock;
        bool m_launchedOnce;

        public FormRetroSpec(PartTreeView owner)
        {
            m_owner = owner;
            Size = new Size(600, 700);
            StartPosition = FormStartPosition.Manual;
            m_grid.Dock = DockStyle.Fill;
            FlowLayoutPanel buttons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 40 };
            m_btnOK.Text = "OK";
            m_btnCancel.Text = "Cancel";
            buttons.Controls.Add(m_btnCancel);
            buttons.Controls.Add(m_btnOK);
            Controls.Add(m_grid);
            Controls.Add(buttons);
            m_btnOK.Click += (s, e) => Finish(ApplyOrDiscard.Apply);
            m_btnCancel.Click += (s, e) => Finish(ApplyOrDiscard.Discard);
            FormClosing += (s, e) => { if (m_editLock != null) Finish(ApplyOrDiscard.Discard); };
        }

        // Lane_GUI's start-up self-tests call this by reflection to run the static set-up first.
        private static void ForceStaticConstruction()
        {
        }

        public bool _LaunchedOnce { get { return m_launchedOnce; } }

        public void LaunchEditInspectionTemplate(AssociatedInspections inspections, InspectionID editInspection, List<InspectionID> selection, EditLock editLock)
        {
            LaunchEditInspection(inspections, editInspection, selection, editLock);
        }

        public void LaunchEditInspection(AssociatedInspections inspections, InspectionID editInspection, List<InspectionID> selection, EditLock editLock)
        {
            m_launchedOnce = true;
            m_inspections = inspections;
            m_editLock = editLock;
            InspectionManager.Instance().OpenEditSession(editLock, m_owner._CurrentSensorID, editInspection);
            SwitchInspection(editInspection.getInspection());
        }

        public void SwitchInspection(InspectionBase inspection)
        {
            m_grid.SelectedObject = inspection;
            Text = inspection == null ? string.Empty : inspection._FullInspectionNameDisplay;
        }

        public void RefreshChart()
        {
            m_grid.Refresh();
        }

        public bool OKButtonEnabled()
        {
            return m_btnOK.Enabled && m_editLock != null;
        }

        void Finish(ApplyOrDiscard applyOrDiscard)
        {
            EditLock editLock = m_editLock;
            m_editLock = null;
            if (editLock != null)
            {
                InspectionManager manager = InspectionManager.Instance();
                manager.CloseEditSession(editLock, applyOrDiscard);
                if (applyOrDiscard == ApplyOrDiscard.Apply)
                {
                    manager.Update(editLock);
                    m_owner.NotifyEditApplied(m_inspections);
                }
            }
            Hide();
            m_owner.OnEditorClosed();
        }
    }
}
