/*
 * Lets the user choose the currency symbol stored as the lane configuration's cost trend label.
 * The constructor builds the controls, sets the title and fills the list with the available
 * symbols, preselecting the one that matches the current label. On load, the list is widened if
 * needed, centred horizontally and the form placed on screen. OK writes the chosen symbol back and
 * saves the configuration.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using PopupDialogLib;
using Selmerix.Localization;

namespace Lane_GUI
{
    public partial class FormChangeCurrencyUnits : PopupDialogBase
    {
        public FormChangeCurrencyUnits()
        {
            InitializeComponent();
            SetText();
            // The undo button from the base dialog is hidden here, although the designer sets
            // EnableUndo.
            buttonUndo.Visible = false; 
           
        }

        private void SetText()
        {

            this.Title = this.Text = Msg.F(Str.Change_Currency_Units.Dflt).ToTranslatedString();

            ReSetText();
        }

        private void ReSetText()
        {
            // Clearing first keeps a repeated call from listing symbols twice.
            listBoxCurrencyUnit.Items.Clear();
            foreach (string symbol in Misc.GUI.Monetary.GetCurrencySymbols())
            {
                AddCurrencyUnit(symbol);
            }

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }

        private void DoLayout()
        {

            int leftBorder = Padding.Left + transLabelHeader.Margin.Left + transLabelHeader.GetPreferredSize().Width + transLabelHeader.Margin.Right + Padding.Right;

            List<string> items = new List<string>(listBoxCurrencyUnit.Items.Count);

            int maxWidth = Misc.GUI.LayoutHelper.FindMaxTextWidth(items, listBoxCurrencyUnit.Font);

            if (maxWidth + 10 > listBoxCurrencyUnit.Width)
            {
                listBoxCurrencyUnit.Width = maxWidth + 10;
            }

            int formWidth = Width;
            int formHeight = Height;

            // The form is widened to fit the header label or the list, whichever is wider, and
            // never shrunk.
            if (leftBorder > formWidth)
            {
                formWidth = leftBorder;
            }

            int contentWidth = (Padding.Left + listBoxCurrencyUnit.Margin.Left + listBoxCurrencyUnit.Width + listBoxCurrencyUnit.Margin.Right + Padding.Right);
            if (contentWidth > formWidth)
            {
                formWidth = contentWidth;
            }

            // Example: formWidth 608 and contentWidth 120 give a left offset of 244.
            Int32 sideMarginWidth = (formWidth - contentWidth) / 2;
            listBoxCurrencyUnit.Left = sideMarginWidth; 

            Misc.GUI.LayoutHelper.PlaceOnScreen(this, formWidth, formHeight);

            transLabelHeader.PerformLayoutAsTitleLabel();
            
        }

        private void AddCurrencyUnit(string unit)
        {
            listBoxCurrencyUnit.Items.Add(unit);

            // If several symbols equal the label, the last match stays selected; if none match,
            // nothing is selected.
            if (unit == LaneConfigurationLib.LaneConfiguration.Instance().CostTrendLabel)
            {
                listBoxCurrencyUnit.SelectedIndex = listBoxCurrencyUnit.Items.Count - 1;
            }
        }



        #region Form processing

        protected override void OnOK(object sender, EventArgs e)
        {
            try
            {
                // With no selection the label is kept, but the configuration is still saved.
                if (listBoxCurrencyUnit.SelectedIndex >= 0)
                {
                    LaneConfigurationLib.LaneConfiguration.Instance().CostTrendLabel = (string) listBoxCurrencyUnit.Items[listBoxCurrencyUnit.SelectedIndex];
                }

                LaneConfigurationLib.LaneConfiguration.Instance().Save();
            }
            catch (Exception ex) 
            {
                // The handler decides whether to rethrow; if it does not, the dialog still closes
                // through base.OnOK.
                if (Misc.Exceptions.DefaultExceptionHandler.Handle(ex))
                {
                    throw;
                }
            }

            base.OnOK(sender, e);
        }
        #endregion

    }
}
