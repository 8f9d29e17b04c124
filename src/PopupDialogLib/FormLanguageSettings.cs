/*
 * A modal dialog for choosing an interface language and, optionally, a separate language for
 * report output from the recognized languages. The result is exposed as LanguageSettings objects
 * built from the selected culture names. The constructor fills both combo boxes from one shared
 * list, then preselects the original codes. Every selection change compares the current settings
 * with the originals, and OK is enabled only when something differs. A checkbox switches item text
 * and labels to English names, and the install button can add languages, after which both lists
 * are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PopupDialogLib
{
    using IntellispecResources;
    using Misc.Exceptions;
    using Misc.GUI;
    using Selmerix.Localization;
    using Misc.Intellispec;
    using System.Globalization;

    public partial class FormLanguageSettings : PShadowForm
    {
        /// <summary>
        /// Baseline that UpdateOKEnabled compares against, and the culture checked after language
        /// packs are installed.
        /// </summary>
        private readonly LanguageSettings m_originalSettings;
        /// <summary>
        /// Null when the single-argument constructor is used, so the constructor and the install
        /// handler fall back to m_originalSettings.
        /// </summary>
        private readonly LanguageSettings m_originalSettingsForReports;

        /// <summary>
        /// ToString copies the form's checkbox state into _DisplayEnglishName each time it is
        /// called, so redrawing a combo box switches item text without rebuilding the list.
        /// </summary>
        class LanguageSelection : SelectableLanguage
        {
            readonly FormLanguageSettings m_outer;
            public LanguageSelection(FormLanguageSettings outer, SelectableLanguage srcBase) : base(srcBase) { m_outer = outer; } 
            public override string ToString()
            {
                _DisplayEnglishName = m_outer._UseEnglishNames;
                return base.ToString();
            }
        }

        /// <summary>
        /// The same LanguageSelection instances go into both combo boxes, so index i names the same
        /// language in each.
        /// </summary>
        readonly List<SelectableLanguage> m_languages = new List<SelectableLanguage>();
        /// <summary>
        /// Maps "@" keys to localized default strings; SetText fills it once from the constructor.
        /// </summary>
        readonly StrDict m_text = new StrDict();
        /// <summary>
        /// Passes null report settings, so the report selection mirrors the interface code; the
        /// report controls and install button are hidden after the full constructor has run.
        /// </summary>
        public FormLanguageSettings(LanguageSettings originalSettings) : this(originalSettings, null, false, false)
        {
            cmbReportLanguage.Visible = false;
            lblSelectReportLanguage.Visible = false;
            btnInstallLanguagePack.Visible = false;
        }
        public FormLanguageSettings(LanguageSettings originalSettings, LanguageSettings originalSettingsForReports, bool allowSwitchReportLanguage, bool allowInstallLanguagePack)
        {
            m_originalSettings = originalSettings;
            m_originalSettingsForReports = originalSettingsForReports;

            // Must come first: every later step touches controls that InitializeComponent creates.
            InitializeComponent();

            cmbReportLanguage.Enabled = allowSwitchReportLanguage;

            new MoveHandle(lblTitle, Color.Red);
            // The size set by InitializeComponent becomes the floor, so resizing by the grab panel
            // cannot shrink the form below its designed layout.
            MinimumSize = this.Size;
            new ResizeHandle(grabPanel, Color.Blue, ResizeHandle.Mode.BottomLeft);

            // Must run before the codes are assigned, because the _SelectedCode setters search the
            // combo box items.
            PopulateLanguageSelection();

            _SelectedCode = originalSettings._LanguageCode;
            // Without report settings, reports start on the interface language.
            _SelectedCodeForReports = originalSettingsForReports != null ? originalSettingsForReports._LanguageCode : originalSettings._LanguageCode;

            SetText();
            btnInstallLanguagePack.Enabled = allowInstallLanguagePack;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }
        /// <summary>
        /// Forces the auto-sized table to lay out so its bounds are current, then widens the form
        /// only if needed. It keeps 72 pixels right of the table and 30 right of the title. For
        /// example, a table grown to Right 400 demands a width of at least 472. Height is always
        /// recomputed as table bottom plus button strip plus 50.
        /// </summary>
        void DoLayout()
        {
            tlMain.PerformLayout();
            int w = Width;
            if (tlMain.Right + 72 > w) w = tlMain.Right + 72;
            if (lblTitle.Right + 30 > w) w = lblTitle.Right + 30;
            int h = tlMain.Bottom + ucControlButtons.Height + 50;
            LayoutHelper.PlaceOnScreen(this, w, h);
        }

        /// <summary>
        /// Rebuilds the list from LanguageHelper on each call. Previous selections are restored by
        /// index, not by code. On the first call both indices are -1, so nothing is selected until
        /// the constructor assigns codes.
        /// </summary>
        void PopulateLanguageSelection()
        {
            m_languages.Clear();
            foreach (var languagekvp in LanguageHelper.GetRecognizedLanguages())
            {
                m_languages.Add(new LanguageSelection(this, languagekvp.Value));
            }

            int prevSelectedLang = cmbLanguage.SelectedIndex;
            int prevSelectedReportsLang = cmbReportLanguage.SelectedIndex;

            cmbLanguage.Items.Clear();
            cmbReportLanguage.Items.Clear();

            foreach (var item in m_languages)
            {
                cmbLanguage.Items.Add(item);
                cmbReportLanguage.Items.Add(item);
            }

            if (prevSelectedLang >= 0)
                cmbLanguage.SelectedIndex = prevSelectedLang;

            if (prevSelectedReportsLang >= 0)
                cmbReportLanguage.SelectedIndex = prevSelectedReportsLang;
        }

        void SetText()
        {
            m_text.Add("@Language Settings", Str.Language_Settings.Dflt);
            m_text.Add("@Select Language:", Str.Select_Language_.Dflt);
            m_text.Add("@Select Language for Report Output:", Str.Select_Language_for_Report_Output_.Dflt );
            m_text.Add("@Install Language Pack", Str.Install_Language_Pack.Button);

            ReSetText();
        }
        /// <summary>
        /// The checkbox caption stays the fixed word "English" in every language, so it remains
        /// readable whatever is selected.
        /// </summary>
        void ReSetText()
        {
            lblTitle.Text = GetText("@Language Settings");
            lblSelectLanguage.Text = GetText("@Select Language:");
            lblSelectReportLanguage.Text = GetText("@Select Language for Report Output:");
            btnInstallLanguagePack.Text = GetText("@Install Language Pack");
            lblUseEnglishNames.Text = "English";
        }
        string GetText(string sKeyFormat, params ArgBase[] args) { return m_text.GetText(sKeyFormat, args); }

        /// <summary>
        /// OK is enabled when either the interface or the report settings differ from their
        /// originals; returning to the original choice disables it again.
        /// </summary>
        void UpdateOKEnabled()
        {
            bool changed = m_originalSettings != _Settings || m_originalSettingsForReports != _SettingsForReports ;
            ucControlButtons.EnableButton(ControlButton.OK, changed);
        }

        void Event_ucControlButtons_ButtonClicked(object sender, ControlButtonClickedEventArgs e)
        {
            // Only OK and Cancel are shown by the strip; any other button reaching here throws
            // IllegalDefaultCase.
            switch (e.ButtonClicked)
            {
                case ControlButton.Cancel:
                    DialogResult = DialogResult.Cancel;
                    break;
                case ControlButton.OK:
                    DialogResult = DialogResult.OK;
                    break;
                default:
                    throw new IllegalDefaultCase(e.ButtonClicked);
            }
        }

        public CultureInfo _SelectedSpecificCulture
        {
            get 
            {
                // The cast holds because PopulateLanguageSelection adds only LanguageSelection
                // items; null means nothing is selected.
                LanguageSelection selection = (LanguageSelection)(cmbLanguage.SelectedItem);
                if (selection == null)
                    return null;
                return selection._SpecificCulture;
            }
        }

        public CultureInfo _SelectedSpecificCultureForReports
        {
            get 
            {
                LanguageSelection selection = (LanguageSelection)(cmbReportLanguage.SelectedItem);
                if (selection == null)
                    return null;
                return selection._SpecificCulture;
            }
        }

        /// <summary>
        /// Each read builds a new object that carries only the code, which is null when nothing is
        /// selected.
        /// </summary>
        public LanguageSettings _Settings { get { return new LanguageSettings() { _LanguageCode = _SelectedCode }; } }
        public LanguageSettings _SettingsForReports { get { return new LanguageSettings() { _LanguageCode = _SelectedCodeForReports }; } }

        /// <summary>
        /// Set only by the install handler, and never reset for the lifetime of this dialog.
        /// </summary>
        public bool _SelectedLanguageUpdated { get; private set; }
        public bool _SelectedLanguageForReportsUpdated { get; private set; }

        public string _SelectedCode
        {
            get
            {
                if (_SelectedSpecificCulture == null)
                    return null;
                else
                    return _SelectedSpecificCulture.Name;
            }
            // Linear search by exact culture name. An unknown or null code leaves the current
            // selection untouched but still re-evaluates OK. A found index also raises
            // SelectedIndexChanged, which re-evaluates OK as well.
            set
            {
                int foundIndex = -1;
                for (int i = 0; i < cmbLanguage.Items.Count; i++)
                {
                    LanguageSelection selection = (LanguageSelection)cmbLanguage.Items[i];
                    if (selection._SpecificCulture.Name == value)
                    {
                        foundIndex = i;
                        break;
                    }
                }

                if (foundIndex >= 0)
                {
                    cmbLanguage.SelectedIndex = foundIndex;
                    cmbLanguage.Update();
                }

                UpdateOKEnabled();
            }
        }

        public string _SelectedCodeForReports
        {
            get
            {
                if (_SelectedSpecificCultureForReports == null)
                    return null;
                return _SelectedSpecificCultureForReports.Name;
            }
            // Same search and OK handling as the _SelectedCode setter, applied to the report combo
            // box.
            set
            {
                int foundIndex = -1;
                for (int i = 0; i < cmbReportLanguage.Items.Count; i++)
                {
                    LanguageSelection selection = (LanguageSelection)cmbReportLanguage.Items[i];
                    if (selection._SpecificCulture.Name == value)
                    {
                        foundIndex = i;
                        break;
                    }
                }

                if (foundIndex >= 0)
                {
                    cmbReportLanguage.SelectedIndex = foundIndex;
                    cmbReportLanguage.Update();
                }

                UpdateOKEnabled();
            }
        }

        /// <summary>
        /// The setter redraws the combo boxes only when the checked state actually changes.
        /// </summary>
        bool _UseEnglishNames { get { return chkUseEnglishNames.Checked; } set { bool changed = (value != _UseEnglishNames); chkUseEnglishNames.Checked = value; if (changed) { cmbLanguage.Refresh(); cmbReportLanguage.Refresh(); } } }

        /// <summary>
        /// Redrawing the combo boxes makes LanguageSelection.ToString read the new checkbox state.
        /// The labels switch between fixed English text and the localized strings; the install
        /// button text is left unchanged.
        /// </summary>
        void Event_chkUseEnglishNames_CheckedChanged(object sender, EventArgs e)
        {
            cmbLanguage.Refresh();
            cmbReportLanguage.Refresh();

            if (chkUseEnglishNames.Checked)
            {
                lblTitle.Text = "Language Settings";
                lblSelectLanguage.Text = "Select Language:";
                lblSelectReportLanguage.Text = "Select Language for Report Output:";
            }
            else
            {
                lblTitle.Text = GetText("@Language Settings");
                lblSelectLanguage.Text = GetText("@Select Language:");
                lblSelectReportLanguage.Text = GetText("@Select Language for Report Output:");
            }

            Refresh();
        }

        void Event_cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateOKEnabled();
        }

        void Event_cmbReportLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateOKEnabled();
        }

        /// <summary>
        /// Walks each culture up its Parent chain to a neutral culture, then compares names; for
        /// example "pt-BR" and "pt-PT" both reach "pt" and match. The cap of five steps ends the
        /// loop for the invariant culture, which is not neutral and is its own parent.
        /// </summary>
        static bool HasCommonBaseLanguage(CultureInfo lhs, CultureInfo rhs)
        {
            int n = 0;
            while (!lhs.IsNeutralCulture && n++ < 5) lhs = lhs.Parent;
            n = 0;
            while (!rhs.IsNeutralCulture && n++ < 5) rhs = rhs.Parent;

            return lhs.Name == rhs.Name;
        }
        /// <summary>
        /// Runs after the install dialog closes, whatever its result. Each installed pack is
        /// compared against the original interface culture and against the report culture, or the
        /// interface culture when there is none. The lists are then rebuilt so new languages
        /// appear.
        /// </summary>
        void Event_btnAddLanguage_Click(object sender, EventArgs e)
        {
            using (FormInstallLanguagePack formInstallLanguagePack = new FormInstallLanguagePack())
            {
                formInstallLanguagePack.ShowDialog(this);

                // Determine whether the user installed any language translations for the current working language.
                foreach (var languagePack in formInstallLanguagePack._InstalledLanguages)
                {
                    if (HasCommonBaseLanguage(languagePack._SpecificCulture, m_originalSettings._Culture))
                    {
                        _SelectedLanguageUpdated = true;
                    }
                    if (HasCommonBaseLanguage(languagePack._SpecificCulture, (m_originalSettingsForReports ?? m_originalSettings)._Culture)) 
                    {
                        _SelectedLanguageForReportsUpdated = true;
                    }
                }
                PopulateLanguageSelection();
            }
        }
    }
}
