using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
	/// <summary>
	/// Base of the wizards: the wizard's name and functional area at the top, the list of steps on
	/// the left (the current one highlighted), the step's panel in the middle and Back, Next, OK and
	/// Cancel at the bottom. A derived wizard adds its panels with AddStep and reacts in OnNext,
	/// OnBack, OnStepSelected, OnOK and OnCancel.
	/// </summary>
	public class ResizableWizardBase : PShadowForm
	{
		public enum DisplayMode
		{
			STANDARD,
			Normal,
			Info,
			Modal,
			RunTime,
			TransAndroid,
			Standalone,
			PrintLayout,
			StepsAccessed,
			ResizableDialog,
			Resizable_Is_Modeless,
			NoCaption_NoClientBorder,
			FunctionalAreaUnavailableAndNavigationDisplayed
		}

		public enum PanelMode
		{
			MULTIPLE,
			FrontPanelVisible,
			Modeless_Child
		}

		public enum NavigationMode
		{
			WizardManagesStepSelection,
			CUSTOM,
			Unlocked
		}

		/// <summary>The Back and Next buttons of the wizard (see-through: a PTransPanel).</summary>
		public class NavigationBar : PTransPanel
		{
			internal readonly PTransTextButtonV2 btnBack = new PTransTextButtonV2();
			internal readonly PTransTextButtonV2 btnNext = new PTransTextButtonV2();

			public NavigationBar()
			{
				BackColor = Color.Transparent;
				Size = new Size(2 * ButtonSize + 10, ButtonSize);
				btnBack.AutoSize = false;
				btnBack.Text = "<";
				btnBack.Bounds = new Rectangle(0, 0, ButtonSize, ButtonSize);
				btnNext.AutoSize = false;
				btnNext.Text = ">";
				btnNext.Bounds = new Rectangle(ButtonSize + 10, 0, ButtonSize, ButtonSize);
				Controls.Add(btnBack);
				Controls.Add(btnNext);
			}

			public bool _EnableNext { get { return btnNext.Enabled; } set { btnNext.Enabled = value; } }
			public bool _EnableBack { get { return btnBack.Enabled; } set { btnBack.Enabled = value; } }
		}

		private const int NavigationWidth = 220;
		private const int ButtonSize = 70;

		private readonly PTransLabelV2 lblWizardName = new PTransLabelV2();
		private readonly PTransLabelV2 lblFunctionalArea = new PTransLabelV2();
		private readonly Panel panelNavigation = new Panel();
		// See-through over the form: a PTransPanel, which hands the form's background on to the steps.
		private readonly PTransPanel panelContent = new PTransPanel();
		protected readonly NavigationBar _pTransNavigationBar = new NavigationBar();
		protected readonly PTransOKButton transButtonOK = new PTransOKButton();
		protected readonly PTransCancelButton transButtonCancel = new PTransCancelButton();
		private readonly List<Control> m_steps = new List<Control>();
		private readonly List<Label> m_stepLabels = new List<Label>();
		private readonly DisplayMode m_displayMode;
		private readonly NavigationMode m_navigationMode;
		private int m_currentStep = -1;

		public ResizableWizardBase()
			: this(DisplayMode.STANDARD)
		{
		}

		public ResizableWizardBase(DisplayMode _DisplayMode, PanelMode _PanelMode = PanelMode.MULTIPLE,
			NavigationMode _NavigationMode = NavigationMode.WizardManagesStepSelection)
		{
			m_displayMode = _DisplayMode;
			m_navigationMode = _NavigationMode;
			_EchoCurrentStepInNavigationBar = true;
			SuspendLayout();
			// On the screen's middle (Mono's default places each new form a step further down and right,
			// which took the OK of a screen-high wizard below the screen).
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(1100, 800);
			lblWizardName.Bounds = new Rectangle(12, 9, 800, 45);
			lblWizardName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblWizardName.Font = new Font(Font.FontFamily, 20.25F, FontStyle.Bold);
			lblFunctionalArea.Bounds = new Rectangle(820, 9, 268, 45);
			lblFunctionalArea.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			lblFunctionalArea.TextAlign = ContentAlignment.MiddleRight;
			panelNavigation.Bounds = new Rectangle(12, 60, NavigationWidth, 640);
			panelNavigation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
			panelNavigation.Visible = _DisplayMode != DisplayMode.Info;
			panelContent.Bounds = new Rectangle(24 + NavigationWidth, 60, 1076 - 24 - NavigationWidth, 640);
			panelContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			panelContent.BackColor = Color.Transparent;
			ReSetDisplayParameters();
			_pTransNavigationBar.btnBack.Click += (s, e) => OnBack();
			_pTransNavigationBar.btnNext.Click += (s, e) => OnNext();
			transButtonOK.Click += (s, e) => OnOK(s, e);
			transButtonCancel.Click += (s, e) => OnCancel(s, e);
			Controls.AddRange(new Control[] { lblWizardName, lblFunctionalArea, panelNavigation, panelContent, _pTransNavigationBar, transButtonOK, transButtonCancel });
			ResumeLayout(false);
		}

		/// <summary>
		/// Places Back/Next, OK and Cancel in the bottom right corner of the form as it is sized now: OK
		/// left of Cancel (as 017 places them), and room left of OK for a wizard's own button of OK's
		/// size (017's and 022's language button stand there).
		/// </summary>
		protected void ReSetDisplayParameters()
		{
			int x = ClientSize.Width - 12;
			foreach (Control b in new Control[] { transButtonCancel, transButtonOK, _pTransNavigationBar })
			{
				x -= b.Width + (b == _pTransNavigationBar ? transButtonOK.Width + 20 : 10);
				b.Location = new Point(x, ClientSize.Height - 90);
				b.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			}
		}

		/// <summary>Whether the navigation bar marks the current step.</summary>
		public bool _EchoCurrentStepInNavigationBar { get; set; }

		public int CurrentStep
		{
			get { return m_currentStep; }
			set
			{
				if (value < 0 || value >= m_steps.Count)
					return;
				m_currentStep = value;
				for (int i = 0; i < m_steps.Count; i++)
				{
					m_steps[i].Visible = i == value;
					m_stepLabels[i].Font = new Font(m_stepLabels[i].Font, i == value && _EchoCurrentStepInNavigationBar ? FontStyle.Bold : FontStyle.Regular);
				}
				_pTransNavigationBar._EnableBack = value > 0;
				_pTransNavigationBar._EnableNext = value < m_steps.Count - 1;
			}
		}

		/// <summary>The area of the steps (the current step's panel).</summary>
		protected Control _pTransGroupBox1
		{
			get { return panelContent; }
		}

		/// <summary>The size of every step's panel.</summary>
		protected Size _StepPanelSize
		{
			get { return panelContent.ClientSize; }
			set
			{
				foreach (Control step in m_steps)
					step.Size = value;
			}
		}

		/// <summary>
		/// Enables (true) or disables (false) each step of the list by its index; null leaves the
		/// step as it is. Returns whether any step changed.
		/// </summary>
		public bool ChangeStepsEnabled(bool?[] steps)
		{
			bool changed = false;
			for (int i = 0; i < steps.Length && i < m_stepLabels.Count; i++)
			{
				if (steps[i] == null || m_stepLabels[i].Enabled == steps[i].Value)
					continue;
				m_stepLabels[i].Enabled = steps[i].Value;
				changed = true;
			}
			return changed;
		}

		public int StepCount
		{
			get { return m_steps.Count; }
		}

		/// <summary>Adds a step: its panel fills the middle, its name goes in the navigation bar.</summary>
		public void AddStep(Control panel, string name)
		{
			panel.Dock = DockStyle.Fill;
			panel.Visible = false;
			panelContent.Controls.Add(panel);
			Label lbl = new Label();
			lbl.Text = name;
			lbl.AutoSize = false;
			lbl.Bounds = new Rectangle(0, m_stepLabels.Count * 40, NavigationWidth, 36);
			int index = m_steps.Count;
			lbl.Click += (s, e) =>
			{
				if (m_navigationMode != NavigationMode.CUSTOM && lbl.Enabled)
					OnStepSelected(index);
			};
			panelNavigation.Controls.Add(lbl);
			m_steps.Add(panel);
			m_stepLabels.Add(lbl);
			if (m_currentStep < 0)
				CurrentStep = 0;
		}

		/// <summary>A step not added yet keeps the name AddStep gives it.</summary>
		public void SetStepName(int index, string name)
		{
			if (index < m_stepLabels.Count)
				m_stepLabels[index].Text = name;
		}

		public void DisableStep(int index)
		{
			m_stepLabels[index].Enabled = false;
		}

		public void SetWizardName(string name)
		{
			lblWizardName.Text = name;
			Text = name;
		}

		/// <summary>Sets the wizard's name at the top; BaseReSetText carries it to the caption.</summary>
		public void SetWizardName2(string name)
		{
			lblWizardName.Text = name;
		}

		/// <summary>Re-sets the texts the base shows itself after a language change.</summary>
		protected void BaseReSetText()
		{
			Text = lblWizardName.Text;
		}

		/// <summary>The label with the wizard's name (the form is dragged by it).</summary>
		public Control GetWizardName()
		{
			return lblWizardName;
		}

		public void SetFunctionalArea(string name)
		{
			lblFunctionalArea.Text = name;
		}

		public void SetFunctionalAreaVisibility(bool visible)
		{
			lblFunctionalArea.Visible = visible;
		}

		public void EnableNext(bool enable)
		{
			_pTransNavigationBar._EnableNext = enable;
		}

		public void EnableBack(bool enable)
		{
			_pTransNavigationBar._EnableBack = enable;
		}

		/// <summary>Lets the step be chosen in the navigation bar, or not.</summary>
		public void EnableStep(Enum step, bool enable)
		{
			m_stepLabels[Convert.ToInt32(step)].Enabled = enable;
		}

		public void EnableStep(int index, bool enable = true)
		{
			m_stepLabels[index].Enabled = enable;
		}

		/// <summary>
		/// Whether the wizard may be closed with Cancel and with OK (the wizards allow Cancel unless a
		/// job runs, OK once their work is done: 022's once the package is copied).
		/// </summary>
		public void AllowClose(bool allowCancel, bool allowOK)
		{
			transButtonOK.Enabled = allowOK;
			transButtonCancel.Enabled = allowCancel;
		}

		protected virtual void OnNext()
		{
			CurrentStep = m_currentStep + 1;
		}

		protected virtual void OnBack()
		{
			CurrentStep = m_currentStep - 1;
		}

		/// <summary>A step chosen in the navigation bar; the derived wizards close the old step first.</summary>
		protected virtual void OnStepSelected(int iStep)
		{
			CurrentStep = iStep;
		}

		protected virtual void OnOK(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		protected virtual void OnCancel(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
