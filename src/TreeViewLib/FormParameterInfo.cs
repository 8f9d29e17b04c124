/*
 * Shows one parameter's change record in a small dialog: the parameter, who changed it, when, and
 * its current and previous values. Callers set the five string properties, then call UpdateDisplay
 * to copy them into the value labels. The window caption and title labels come from a localized
 * key-to-text table that the constructor fills.
 */
using System;
using System.Windows.Forms;

using Selmerix.Localization;

namespace TreeViewLib {
	public partial class FormParameterInfo : Form {
		public string _Parameter { get; set; }

		private string	m_changedBy;
		public string _ChangedBy {
			get { return m_changedBy;  }
			set { m_changedBy = value; }
		}

		private string	m_changedOn;
		public string _ChangedOn {
			get { return m_changedOn;  }
			set { m_changedOn = value; }
		}

		private string	m_currentValue;
		public string _CurrentValue {
			get { return m_currentValue;  }
			set { m_currentValue = value; }
		}

		private string	m_previousValue;
		public string _PreviousValue {
			get { return m_previousValue;  }
			set { m_previousValue = value; }
		}

		/// <summary>
		/// Maps "@"-prefixed keys to default localized strings and is read through GetText, so it
		/// must be filled before any GetText call.
		/// </summary>
		private readonly StrDict m_text = new StrDict();

		/// <summary>
		/// SetText must run before the property defaults, because those defaults are looked up in
		/// the table it fills. The defaults only set properties and do not reach the labels.
		/// </summary>
		public FormParameterInfo() {
			InitializeComponent();
			SetText();
			_Parameter = GetText("@N/A");
			_ChangedBy = GetText("@N/A");
			_ChangedOn = GetText("@N/A");
			_CurrentValue  = "";
			_PreviousValue = GetText("@N/A");
		}

		private void SetText() {
			// Starts the table empty before adding every key again.
			m_text.Clear();

			m_text.Add("@Current"								, Selmerix.Localization.Str.Current_Value.Dflt);
			m_text.Add("@Modified"								, Selmerix.Localization.Str.Last_Modified.Dflt);
			m_text.Add("@Modified By"							, Selmerix.Localization.Str.Last_Modified_By.Dflt);
			m_text.Add("@N/A"									, Selmerix.Localization.Str.N_A.Dflt);
			m_text.Add("@Parameter"								, Selmerix.Localization.Str.Parameter.Dflt);
			m_text.Add("@Parameter Information"					, Selmerix.Localization.Str.Parameter_Information.Dflt);
			m_text.Add("@Previous"								, Selmerix.Localization.Str.Previous_Value.Dflt);

			Text				= GetText("@Parameter Information");
			lblParameterTitle.Text		= GetText("@Parameter"				) + ":";
			lblModifiedByTitle.Text		= GetText("@Modified By"			) + ":";
			lblPreviousValueTitle.Text	= GetText("@Previous"				) + ":";
			lblCurrentValueTitle.Text	= GetText("@Current"				) + ":";
			lblWhenModifiedTitle.Text	= GetText("@Modified"				) + ":";

			// Value labels show "?" until UpdateDisplay runs.
			lblParameter.Text							= "?";
			lblPreviousValue.Text						= "?";
			lblCurrentValue.Text						= "?";
			lblWhenModified.Text						= "?";
			lblModifiedBy.Text							= "?";
		}

		private string GetText(string sKeyFormat, params ArgBase[] args) {
			return m_text.GetText(sKeyFormat, args);
		}

		/// <summary>
		/// Property setters never touch the labels, so this must be called after setting them for
		/// changes to appear.
		/// </summary>
		public void UpdateDisplay() {
			lblParameter.Text							= _Parameter;
			lblModifiedBy.Text							= _ChangedBy;
			lblWhenModified.Text						= _ChangedOn;
			lblCurrentValue.Text						= _CurrentValue;
			lblPreviousValue.Text						= _PreviousValue;
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			Close();
		}
	}
}
