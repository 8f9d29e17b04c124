/*
 * Shows a tool window that lists each machine part with its correlation count, followed by the
 * sensor names, each marked "simulated" when IsSimulation is set. Manager owns at most one such
 * form and creates it on first Show, or again once it has been disposed. Every Show refills the
 * list from the given Settings. DisplayStateChanged is raised from the form's VisibleChanged, so
 * showing, hiding and closing all notify listeners.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ISpecSharedMemory_GUI;
using PopupDialogLib;

namespace Lane_GUI
{
	/// <summary>
	/// The correlation sequence beside the correlation diagnostics: each machine part with the
	/// count of its correlation, and the lane's sensors. Shown and hidden by its Manager.
	/// </summary>
	public class FormCorrelationSequence : PShadowForm
	{
		public class Settings
		{
			public readonly bool HasMultizoneCapability;
			public readonly bool IsSimulation;
			public readonly GenericSharedStructureObject SharedStructure;
			/// <summary>
			/// Read in step with MachinePartNames and must be at least as long.
			/// </summary>
			public readonly int[] CorrelationCounts;
			public readonly string[] MachinePartNames;
			public readonly string[] SensorNames;

			public Settings(bool hasMultizoneCapability, bool isSimulation, GenericSharedStructureObject sharedStructure,
			                int[] correlationCounts, string[] machinePartNames, string[] sensorNames)
			{
				HasMultizoneCapability = hasMultizoneCapability;
				IsSimulation = isSimulation;
				SharedStructure = sharedStructure;
				CorrelationCounts = correlationCounts;
				MachinePartNames = machinePartNames;
				SensorNames = sensorNames;
			}
		}

		/// <summary>Keeps one sequence window and tells when it is shown or hidden.</summary>
		public class Manager : IDisposable
		{
			public enum DisplayState { Hidden, Shown }

			private FormCorrelationSequence m_form;

			public event EventHandler DisplayStateChanged;

			public DisplayState _DisplayState
			{
				// A missing or disposed form counts as Hidden.
				get { return (m_form != null && !m_form.IsDisposed && m_form.Visible) ? DisplayState.Shown : DisplayState.Hidden; }
			}

			public void Show(Settings settings, IWin32Window owner)
			{
				if (m_form == null || m_form.IsDisposed)
				{
					m_form = new FormCorrelationSequence();
					// Subscribed once per new form; the Manager, not the form, is passed as
					// sender.
					m_form.VisibleChanged += delegate { if (DisplayStateChanged != null) DisplayStateChanged(this, EventArgs.Empty); };
				}
				m_form.Fill(settings);
				// If the form is already visible, only its contents are refreshed.
				if (!m_form.Visible) m_form.Show(owner);
			}

			public void Hide()
			{
				// Hiding keeps the form so the next Show can reuse it.
				if (m_form != null && !m_form.IsDisposed) m_form.Hide();
			}

			public void Dispose()
			{
				if (m_form != null) m_form.Dispose();
				// Clearing the field makes the next Show build a new form.
				m_form = null;
			}
		}

		private readonly ListView m_list = new ListView();

		public FormCorrelationSequence()
		{
			Text = "Correlation Sequence";
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ClientSize = new Size(360, 300);
			m_list.View = View.Details;
			m_list.Dock = DockStyle.Fill;
			m_list.Columns.Add("", 200);
			m_list.Columns.Add("", 120);
			Controls.Add(m_list);
		}

		private void Fill(Settings settings)
		{
			// Clearing first keeps rows from piling up across repeated Show calls.
			m_list.Items.Clear();
			for (int i = 0; i < settings.MachinePartNames.Length; i++)
				m_list.Items.Add(new ListViewItem(new[] { settings.MachinePartNames[i], settings.CorrelationCounts[i].ToString() }));
			foreach (string sensor in settings.SensorNames)
				m_list.Items.Add(new ListViewItem(new[] { sensor, settings.IsSimulation ? "simulated" : string.Empty }));
		}
	}
}
