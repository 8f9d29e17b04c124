/*
 * Shows one parameter's change record: the parameter, who changed it, when, and its value before
 * and after. Callers set the five string properties and then call UpdateDisplay, which copies them
 * into the value labels. The constructor builds the controls, then SetText fills the localization
 * dictionary and the caption labels, and only then can the "@N/A" defaults resolve. The cancel
 * button closes the form.
 */
using System;
using System.Windows.Forms;

namespace InspectionEditorLib
{
    public partial class FormParameterInfo : Form
    {

        private string m_changedBy;
        private string m_changedOn;
        private string m_currentValue;
        private string m_previousValue;
        public string _Parameter { get; set; }
        public string _ChangedBy
        {
            get { return m_changedBy; }
            set { m_changedBy = value; }
        }
        public string _ChangedOn
        {
            get { return m_changedOn; }
            set { m_changedOn = value; }
        }
        public string _CurrentValue
        {
            get { return m_currentValue; }
            set { m_currentValue = value; }
        }
        public string _PreviousValue
        {
            get { return m_previousValue; }
            set { m_previousValue = value; }
        }

        /// <summary>
        /// Maps "@" keys to localized strings. SetText fills it and GetText reads it.
        /// </summary>
        readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

        public FormParameterInfo()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it writes label captions. Must also precede
            // the GetText calls below, which need the dictionary filled.
            SetText();
            _Parameter = GetText("@N/A");
            _ChangedBy = GetText("@N/A");
            _ChangedOn = GetText("@N/A");
            // Current value defaults to empty, not the N/A text, so with no values set
            // UpdateDisplay shows a blank after-value.
            _CurrentValue = "";
            _PreviousValue = GetText("@N/A");
            // Value labels show "?" until UpdateDisplay runs. Setting the properties alone leaves
            // the labels unchanged.
            lblParameter.Text = "?";
            lblPreviousValue.Text = "?";
            lblCurrentValue.Text = "?";
            lblWhenModified.Text = "?";
            lblModifiedBy.Text = "?";


        }
        private void SetText()
        {
            m_text.Clear();
            m_text.Add("@After", Selmerix.Localization.Str.After.ChangeLog);
            m_text.Add("@Before", Selmerix.Localization.Str.Before.ChangeLog);
            m_text.Add("@N/A", Selmerix.Localization.Str.N_A.Dflt);
            m_text.Add("@Parameter", Selmerix.Localization.Str.Parameter.Dflt);
            m_text.Add("@Parameter Information", Selmerix.Localization.Str.Parameter_Information.Dflt);
            m_text.Add("@Time Stamp", Selmerix.Localization.Str.Time_Stamp.Dflt);
            m_text.Add("@User", Selmerix.Localization.Str.User.Table);

            Text = GetText("@Parameter Information");
            lblParameterTitle.Text = GetText("@Parameter");
            lblModifiedByTitle.Text = GetText("@User");
            lblPreviousValueTitle.Text = GetText("@Before");
            lblCurrentValueTitle.Text = GetText("@After");
            lblWhenModifiedTitle.Text = GetText("@Time Stamp");
        }
        /// <summary>
        /// Forwards the key and any format arguments to m_text, so callers never touch the
        /// dictionary directly.
        /// </summary>
        private string GetText(string sKeyFormat,
                                params Selmerix.Localization.ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
        public void UpdateDisplay()
        {
            // Pushes the current property values into the labels. Call it again after any later
            // property change.
            lblParameter.Text = _Parameter;
            lblModifiedBy.Text = _ChangedBy;
            lblWhenModified.Text = _ChangedOn;
            lblCurrentValue.Text = _CurrentValue;
            lblPreviousValue.Text = _PreviousValue;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
