/*
 * Lets the user view and edit the current part program's cost per part with an on-screen keypad.
 * The value shown at open is read from the inspection manager. On OK, a valid entry is written
 * back to the part program, the part is saved and the statistics side is updated. Undo restores
 * the value read at open, and the units button changes the currency label shown beside the entry.
 */
using System;
using System.Windows.Forms;
using InspectionManagerLib;
using LaneConfigurationLib;
using Misc.Exceptions;
using Misc.GUI;
using Misc.Text;
using Selmerix.Localization;
using PopupDialogLib;
using RemoteClassLib;

namespace Lane_GUI
{
    public partial class FormCostPerPart : PopupDialogBase
    {
        #region Localize
        readonly StrDict m_text = new StrDict();
        #endregion


        public FormCostPerPart()
        {
            // Captured before any control exists so that Undo can later restore exactly this
            // value.
            m_initialCostPerPart = (float)InspectionManager.Instance()._CurrentPartProgram._CostPerPart;

            InitializeComponent();
            SetText();
            // Keypad presses are routed into the entry's inner text box.
            keypadControl1.TargetControl = ucValidatedNumberEntry.GetTextInputBox();
            ucValidatedNumberEntry._InputText = Number.Format(m_initialCostPerPart);
            // Must run after SetText, because ReSetText puts "$" in the label and this replaces it
            // with the configured label.
            lblUnits.Text = LaneConfiguration.Instance().CostTrendLabel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }
        private void DoLayout()
        {
            // Correct layout -  expand dialog if too narrow
            int new_width = Width;
            int button_w = btnChangeUnits.Width;
            // Widens the dialog only when the button plus a 40-pixel margin won't fit: a 420-pixel
            // button in a 445-pixel dialog gives 460, and the button's left edge becomes (460 -
            // 420) / 2 = 20.
            if (button_w + 40 > new_width)
            {
                AnchorStyles anchor1 = btnChangeUnits.Anchor;
                // Clearing the anchor keeps the resize from stretching or moving the button before
                // it is re-centred.
                btnChangeUnits.Anchor = AnchorStyles.None;
                Width = button_w + 40;
                btnChangeUnits.Left = (Width - btnChangeUnits.Width) / 2;                
                btnChangeUnits.Anchor = anchor1;
                anchor1 = pTransGroupBox2.Anchor;
                pTransGroupBox2.Left = (Width - pTransGroupBox2.Width) / 2;
                pTransGroupBox2.Anchor = anchor1;
            }

            //===================================================//
            // MUST BE LAST: Position dialog so it is on screen
            //===================================================//
            LayoutHelper.PlaceOnScreen(this, new_width, Height);
        }


        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            ucValidatedNumberEntry.Focus();
            // The first key press replaces the shown value instead of appending to it.
            keypadControl1.SetClearOnNextKey(true);
        }



        void SetText()
        {
            #region Localize
            m_text.Clear();
            m_text.Add("@Cost Per Part", Str.Cost_Per_Part.Dflt);
            m_text.Add("@Change Currency Units", Str.Change_Currency_Units.Dflt);
            ReSetText();
            #endregion
        }
        void ReSetText()
        {
            #region Localize
            Title = Text = GetText("@Cost Per Part");
            lblUnits.Text = "$";
            btnChangeUnits.Text = GetText("@Change Currency Units");
            #endregion
        }

        string GetText(string sKeyFormat, params ArgBase[] args)
        {
            #region Localize
            return m_text.GetText(sKeyFormat, args);
            #endregion
        }

        protected override void OnUndo(object sender, EventArgs e)
        {
            ucValidatedNumberEntry._InputText = Number.Format(m_initialCostPerPart);
            ucValidatedNumberEntry.Focus();
            keypadControl1.SetClearOnNextKey(true);
            base.OnUndo(sender, e);
        }

        protected override void OnOK(object sender, EventArgs e)
        {
            try
            {
                // A value that failed validation is not stored, but base.OnOK below still runs.
                if (ucValidatedNumberEntry._LastValidationResult.IsOK())
                {
                    float new_cost = (float)ucValidatedNumberEntry._InputValue;
                    InspectionManager.Instance()._CurrentPartProgram._CostPerPart = new_cost;
                    InspectionManager.Instance().SaveCurrentPart();
                    StatisticsCommands.Instance().SetCostPerPart(new_cost);                    
                }
            }
            catch (Exception ex)
            {
                // The handler's return value decides whether the exception is rethrown.
                if (DefaultExceptionHandler.Handle(ex)) { throw; }
            }
            base.OnOK(sender, e);
        }

        private void Event_btnChangeUnits_Click(object sender, EventArgs e)
        {
            if (PMessageBox.Show(Msg.S(Str.This_change_will_apply_to_all_part_programs_.Dflt),
                Msg.F(Str.Change_Currency_Units.Dflt),
                MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                // The currency dialog is modal and is disposed as soon as it closes.
                using (var dlg = new FormChangeCurrencyUnits())
                {
                        dlg.ShowDialog(this);
                }
                // Re-reads the label because the dialog above may have changed the configured
                // units.
                lblUnits.Text = LaneConfiguration.Instance().CostTrendLabel;
            }
        }


    }
}
