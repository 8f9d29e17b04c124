/*
 * A dialog for editing a date. The date and its long or short format pass straight through to the
 * embedded ucDateInput, and the OK and Cancel buttons set DialogResult, which closes the modal
 * form. The title label is made a MoveHandle and can be hidden; the form then switches between two
 * fixed sizes that differ by 45 pixels of height. The title text is looked up in a string
 * dictionary under the key "@Set Date".
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Misc;
using Misc.Exceptions;
using Misc.GUI;
using C = System.Drawing.Color;

namespace PopupDialogLib
{
    public partial class FormDateInput : PShadowForm
    {
        public bool _ShowTitle
        {
            get
            {
                return m_showTitle;
            }
            set
            {
                // The change is checked before storing, so the form is resized only on a real
                // change, while the label's visibility is set every time.
                bool changed = (_ShowTitle != value);
                m_showTitle = value;
                lblTitle.Visible = value;
                if (changed)
                    UpdateSize();
            }
        }

        public bool _LongFormat
        {
            get { return ucDateInput._LongFormat; }
            set
            {
                ucDateInput._LongFormat = value;
            }
        }

        public DateTime _EditedDate
        {
            get { return ucDateInput._EditedDate; }
            set { ucDateInput._EditedDate = value; }
        }

        bool m_showTitle = true;

        /// <summary>
        /// Same width in both; the height without the title is 45 pixels less.
        /// </summary>
        Size _FullSize = new Size(461, 563);
        Size _NoTitleSize = new Size(461, 518);

        readonly Selmerix.Localization.StrDict m_text = new Selmerix.Localization.StrDict();

        public FormDateInput()
        {
            InitializeComponent();

            new MoveHandle(lblTitle, C.Red);
            SetText();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Applied at load as well, so the form opens at the size for the current _ShowTitle
            // even if that was never changed.
            UpdateSize();
            base.OnLoad(e);
        }

        void SetText()
        {
            this.Text = "FormDateInput";
            // Cleared first, so a repeated call starts from an empty dictionary before the key is
            // added again.
            m_text.Clear();
            m_text.Add("@Set Date", Selmerix.Localization.Str.Set_Date.Dflt);
            lblTitle.Text = GetText("@Set Date");
        }

        string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        void UpdateSize()
        {
            if (_ShowTitle)
                this.Size = _FullSize;
            else
                this.Size = _NoTitleSize;
        }

        void Event_ucControlButtons_ButtonClicked(object sender,
            ControlButtonClickedEventArgs e)
        {
            // Only OK and Cancel are expected; any other button, None included, throws
            // IllegalDefaultCase.
            switch (e.ButtonClicked)
            {
                case ControlButton.Cancel:
                    DialogResult = DialogResult.Cancel;
                    break;
                case ControlButton.OK:
                    DialogResult = DialogResult.OK;
                    break;
                case ControlButton.None:
                case ControlButton.Apply:
                case ControlButton.Redo:
                case ControlButton.Help:
                default:
                    throw new IllegalDefaultCase(e.ButtonClicked);
            }
        }
    }
}
