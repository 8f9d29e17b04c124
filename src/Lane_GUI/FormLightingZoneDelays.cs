/*
 * Popup dialog for editing one array's per-zone lighting delays, stored in a LightingDelays object
 * passed in by the caller and changed in place. The constructor snapshots the delays for undo. It
 * then grows the designer's single template row into one label and entry row per zone, fills in
 * captions and values, and points the keypad at the first entry. Focusing or clicking an entry
 * moves the keypad to that entry. OK writes back only the entries whose last validation passed,
 * and Undo restores the snapshot and reloads every entry.
 */
using System;
using System.Windows.Forms;

using Misc.Text;
using Misc.GUI;
using Selmerix.Localization;
using PopupDialogLib;
using ChromaPulseLib;

namespace Lane_GUI
{
    public partial class FormLightingZoneDelays : PopupDialogBase
    {
        private readonly StrDict m_text = new StrDict();

        private PTransLabel[] lblsZoneIndex;
        private ucValidatedNumberEntry[] ucsValidateNumberEntry;

        private LightingDelays _OriginalDelays;
        private LightingDelays _Delays;
        private int _ArrayNumber;
        private int _NumberOfZones;

        public FormLightingZoneDelays(LightingDelays Delays, int ArrayNumber, int NumberOfZones)
        {
            _Delays = Delays;
            // The copy is taken before any edits, so OnUndo can put the shared _Delays object back
            // to its state when the dialog opened.
            _OriginalDelays = new LightingDelays(_Delays);
            _ArrayNumber = ArrayNumber;
            _NumberOfZones = NumberOfZones;

            InitializeComponent();
            // Order matters: SetText and SetValues index the control arrays, and the keypad line
            // below reads entry 0, so the arrays must be built first.
            CreateControlArray(NumberOfZones);
            SetText();
            SetValues();

            keypadControl1.TargetControl = ucsValidateNumberEntry[0].GetTextInputBox();
        }

        private void SetValues()
        {
            for (int i = 0; i < _NumberOfZones; ++i)
            {
                // Reads index [_ArrayNumber, zone], so the dialog only shows and edits the one
                // array selected by the constructor.
                ucsValidateNumberEntry[i]._InputText 
                    = Number.Format(_Delays[_ArrayNumber, i]);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Layout runs after the base load, once the auto-sizing table has grown to hold every
            // zone row.
            DoLayout();
        }

        private void DoLayout()
        {
            lblInfo.Top = tlDelays.Bottom + 20;
            // Centres the keypad vertically on the table but never above its top. For example,
            // with table Top 124, Height 91 and keypad Height 350: 124 + 45 - 175 = -6, which is
            // clamped to 124.
            int T = tlDelays.Top + tlDelays.Height/2 - keypadControl1.Height/2;
            if (T < tlDelays.Top)
                T = tlDelays.Top;
            keypadControl1.Top = T;
            keypadControl1.Left = tlDelays.Right + 50;
            // Height is the lower of the info label bottom and the keypad bottom plus 20, plus
            // room for the button row; width leaves 50 pixels to the right of the keypad.
            int H = lblInfo.Bottom;
            if (H < keypadControl1.Bottom + 20)
                H = keypadControl1.Bottom + 20;
            H += buttonCancel.Height + 20;
            Int32 W = keypadControl1.Right + 50;
            Size = new System.Drawing.Size(W, H);
            LayoutHelper.PlaceOnScreen(this, W, H);     
        }

        private void SetText()
        {
            m_text.Clear();

            // Keys map to localized strings; ReSetText looks them up through GetText.
            m_text.Add("@microseconds", Str.microseconds.Dflt);
            m_text.Add("@Zone", Str.Zone.LightingArray);
            m_text.Add("@Zone Delays", Str.Zone_Delays.Lighting);
            ReSetText();
        }

        /// <summary>
        /// Makes a new, empty control of the template's type for each added row, named with its row
        /// number; any other template type gets null.
        /// </summary>
        private class ControlFactory : ITemplateControlFactory
        {
            #region ITemplateControlFactory Members

            public Control NewControl(Int32 row, Int32 column, Control ctrlTemplate)
            {
                if (ctrlTemplate is PTransLabel)
                {
                    PTransLabel ret = new PTransLabel();
                    ret.Name = "lblZoneIndex" + row;
                    return ret;
                }
                else if (ctrlTemplate is ucValidatedNumberEntry)
                {
                    ucValidatedNumberEntry ret = new ucValidatedNumberEntry();
                    ret.Name = "ucValidatedNumberEntry" + row;
                    return ret;
                }
                else
                    return null;
            }

            #endregion
        }

        private void CreateControlArray(Int32 nRows)
        {
            TableLayoutTemplate layout = new TableLayoutTemplate();
            ControlFactory factory = new ControlFactory();
            const Int32 VALUE_COLUMN = 1;
            // Adds nRows - 1 rows because the designer already supplies the row for zone 0; the
            // result is indexed [row, column], with labels in column 0.
            Control[,] extendedControlArray = layout.ExtendTableRows(tlDelays, nRows - 1, VALUE_COLUMN, factory);

            lblsZoneIndex = new PTransLabel[nRows];
            ucsValidateNumberEntry = new ucValidatedNumberEntry[nRows];

            for (Int32 i = 0; i < nRows; ++i)
            {
                lblsZoneIndex[i] = (PTransLabel)extendedControlArray[i, 0];
                ucsValidateNumberEntry[i] = (ucValidatedNumberEntry)extendedControlArray[i, VALUE_COLUMN];

                ucValidatedNumberEntry ue = ucsValidateNumberEntry[i];
                // Tab order follows zone order.
                ue.TabIndex = i;
                ue.GotFocus += new EventHandler(Event_NumberEntry_GotFocus);
                ue.SetInfoTextControl(lblInfo);
                TextBox t = ue.GetTextInputBox();
                t.Tag = new ControlTag(i, VALUE_COLUMN);
                t.Click += new System.EventHandler(Event_TextInput_Click);
            }
            
        }

        private void Event_NumberEntry_GotFocus(Object sender, System.EventArgs e)
        {
            ucValidatedNumberEntry ve = (ucValidatedNumberEntry)sender;
            keypadControl1.TargetControl = ve.GetTextInputBox();
        }

        private void Event_TextInput_Click(System.Object sender, System.EventArgs e)
        {
            TextBox t = (TextBox)sender;
            keypadControl1.TargetControl = t;
        }

        private class ControlTag
        {
            public readonly Int32 Row;
            public readonly Int32 Column;

            public ControlTag(Int32 r, Int32 c)
            {
                Row = r;
                Column = c;
            }
        }

        private void ReSetText()
        {
            Title = Text = GetText("@Zone Delays");

            // There can be any number of data rows.  Set the text for
            // each row.
            for (Int32 i = 0; i < lblsZoneIndex.Length; ++i)
                lblsZoneIndex[i].Text = Number.Format(i+1);

            lblCaptZone.Text = GetText("@Zone");
            lblCaptUnits.Text = GetText("@microseconds");
        }

        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }

        protected override void OnUndo(object sender, EventArgs e)
        {
            // SetFrom copies the snapshot back into the same object the caller holds, and
            // SetValues then refreshes the entries from it.
            _Delays.SetFrom(_OriginalDelays);
            SetValues();
            base.OnUndo(sender, e);
        }

        protected override void OnOK(object sender, EventArgs e)
        {
            for (Int32 i = 0; i < _NumberOfZones; ++i)
            {
                ValidationResult vr = ucsValidateNumberEntry[i]._LastValidationResult;
                // An entry that failed validation is skipped, so its stored delay keeps its
                // previous value while the others are saved.
                if (vr.IsOK())
                {
                    _Delays[_ArrayNumber, i] = (Int32)ucsValidateNumberEntry[i]._InputValue;
                }
            }
            base.OnOK(sender, e);
        }
    }
}
