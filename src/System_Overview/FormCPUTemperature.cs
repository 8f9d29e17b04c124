/*
 * Shows one text row per temperature sensor that Program.pSDK reports, and lets the user re-read
 * the values. The constructor counts the sensors, always keeping at least one row. It grows the
 * designer's one-row table through TableLayoutTemplate and ControlFactory, then gathers the row
 * labels into m_lblsCpuTemp and moves the refresh panel into a second column. It then loads the
 * strings and reads the temperatures. OnLoad sizes the dialog around the filled table. When
 * m_isSimulated is true, counting and reading use the simulated methods instead of the SDK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Selmerix.Localization;           // StrDict
using Misc.GUI;                       // LayoutHelper, ThemesHelper
using Misc.Text;                      // Text.Number

namespace System_Overview
{
    /// <summary>
    /// This form is used to display the CPU core temperatures, and allows you to refresh that information.
    /// </summary>
    public partial class FormCPUTemperature : PopupDialogLib.PopupDialogBase
    {
        #region constructor

        /// <summary>
        /// InitializeComponent must run first because every later step uses the designer's
        /// controls. SetText must run before UpdateTemperatures: the readings need the "@°C" entry,
        /// and ReSetText blanks every label.
        /// </summary>
        public FormCPUTemperature()
        {
            InitializeComponent();

            // themes specific icon
            System.ComponentModel.ComponentResourceManager resources = new
                System.ComponentModel.ComponentResourceManager(typeof(PopupDialogLib.PopupDialogBase));
            // Under the 6i theme, each button image is looked up by name, with the base dialog's
            // own resource image passed alongside it.
            if (ThemesHelper.Is6i)
            {
                buttonCancel.BackgroundImage = ThemesHelper.GetSixiImage("Cancel",
                    (Image)(resources.GetObject("buttonCancel.BackgroundImage")));

                buttonOK.BackgroundImage = ThemesHelper.GetSixiImage("Okay_LG",
                    (Image)(resources.GetObject("buttonOK.BackgroundImage")));
                buttonOK.UnpressedImage = ThemesHelper.GetSixiImage("Okay_LG",
                    (Image)(resources.GetObject("buttonOK.BackgroundImage")));
                buttonOK.PressedImage = ThemesHelper.GetSixiImage("OkayPressed_LG",
                    (Image)(resources.GetObject("buttonOK.BackgroundImage")));

                buttonUndo.BackgroundImage = ThemesHelper.GetSixiImage("",
                    (Image)(resources.GetObject("buttonUndo.BackgroundImage")));
            }

            buttonUndo.Visible = false;

            // Find the number of temperature sensors.
            int nSensors = FindNumberOfTemperatureSensors();
            // Zero sensors still yields one row, so ShowNotFoundOne always has label 0 to write
            // into.
            if (nSensors == 0)
                nSensors = 1;

            // Build out the label table.
            ControlFactory f = new ControlFactory();
            TableLayoutTemplate t = new TableLayoutTemplate();
            // Row 0 already holds lblCpuTemp0, so nSensors - 1 extra rows are requested, each 15
            // points high. For example, 16 simulated sensors ask for 15 extra rows. The returned
            // grid is indexed [row, column].
            m_controlTable = t.ExtendTableRows( tlCpuTemperatures, nSensors - 1, 0, f,
                new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));

            // Capture the the CPU labels in an array.
            m_lblsCpuTemp = new PopupDialogLib.PTransLabelV2[m_controlTable.GetLength(0)];
            // The cast holds because row 0 is the designer label and ControlFactory only ever
            // returns PTransLabelV2 or throws.
            for (int r = 0; r<m_lblsCpuTemp.Length; r++)
                m_lblsCpuTemp[r] = (PopupDialogLib.PTransLabelV2)(m_controlTable[r, 0]);


            // Adding panelRefresh to the table's Controls takes it out of the form's Controls. The
            // panel is given column 1 and a row span taken from RowCount after the rows were
            // added, so it spans every sensor row.
            tlCpuTemperatures.ColumnCount = 2;
            tlCpuTemperatures.Controls.Add(panelRefresh);
            tlCpuTemperatures.SetCellPosition(panelRefresh, new System.Windows.Forms.TableLayoutPanelCellPosition(1, 0));
            tlCpuTemperatures.SetRowSpan(panelRefresh, tlCpuTemperatures.RowCount);
            panelRefresh.Dock = System.Windows.Forms.DockStyle.Right;

            // Turn off all of our labels to start with.
            for (int nn = 0; nn < m_lblsCpuTemp.Length; nn++)
                m_lblsCpuTemp[nn].Visible = (false);

            SetText();
            UpdateTemperatures();
        }
        #endregion

        #region OnLoad
        /// <summary>
        /// Layout waits until load, after the constructor has filled the labels, so the table's
        /// auto size reflects the real texts.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            DoLayout();
        }
        #endregion

        #region DoLayout
        /// <summary>
        /// The width is the largest of the current width, the header's preferred width with its
        /// padding, and the table with its margins and padding. The height is rebuilt entirely from
        /// the table bottom down through the OK button.
        /// </summary>
        private void DoLayout()
        {
            int dlgW = Width;
            int dlgH = Height;

            // Make the width at least as wide as the text.
            int neededW = transLabelHeader.Padding.Left
                          + transLabelHeader.GetPreferredSize().Width
                          + transLabelHeader.Padding.Right;
            if (dlgW < neededW)
                dlgW = neededW;

            // Do the layout of the table of CPU temps and compute needed with.
            tlCpuTemperatures.PerformLayout();
            int neededTableW = Padding.Left
                                + tlCpuTemperatures.Margin.Left + tlCpuTemperatures.Width + tlCpuTemperatures.Margin.Right
                                + Padding.Left;
            if (dlgW < neededTableW)
                dlgW = neededTableW;

            // Centers the button in its panel: a 50-pixel panel and a 47-pixel button give Top =
            // 1.
            btnRefresh.Top = (panelRefresh.Height - btnRefresh.Height) / 2;
            dlgH = tlCpuTemperatures.Bottom
                   + tlCpuTemperatures.Margin.Bottom
                   + buttonOK.Margin.Top
                   + buttonOK.Height
                   + buttonOK.Margin.Bottom;

            // Center the table
            int tableW = tlCpuTemperatures.Width;
            // A 400-pixel dialog with a 200-pixel table puts the table's Left at 100.
            tlCpuTemperatures.Left = (dlgW - tableW) / 2;

            LayoutHelper.PlaceOnScreen(this, dlgW, dlgH);
            transLabelHeader.PerformLayoutAsTitleLabel();
        }
        #region SetText
        /// <summary>
        /// The dictionary is cleared first so that repeated calls do not add duplicate keys.
        /// ReSetText then applies the strings.
        /// </summary>
        private void SetText()
        {
            m_text.Clear();
            m_text.Add("@°C", Str._degree_C.Dflt);
            m_text.Add("@CPU Temperature", Str.CPU_Temperature.Dflt);
            m_text.Add("@No Temperature Sensors Found", Str.No_Temperature_Sensors_Found.CPU);
            m_text.Add("@Refresh", Str.Refresh.Dflt);

            ReSetText();
        }
        private void ReSetText()
        {
            // Besides setting the captions, this blanks every sensor label, so readings must be
            // taken again after any call.
            Title = Text = GetText("@CPU Temperature");

            btnRefresh.Text = GetText("@Refresh");

            int nn;
            for (nn = 0; nn < m_lblsCpuTemp.Length; nn++)
                m_lblsCpuTemp[nn].Text = "";
        }
        private string GetText(string sKeyFormat, params Selmerix.Localization.ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
        #endregion
        #endregion

        #region FindNumberOfTemperatureSensors
        /// <summary>
        /// Only the first device of class 0x00000004 is counted. The method returns its number of
        /// type-512 sensors, or 0 when no such device exists.
        /// </summary>
        private int FindNumberOfTemperatureSensors()
        {
            if (m_isSimulated)
                return FindNumberOfTemperatureSensors_simulated();

            int devCount = Program.pSDK.GetNumberOfDevices();
            for (int ii = 0; ii < devCount; ii++)
            {
                if (Program.pSDK.GetDeviceClass(ii) == 0x00000004)
                {
                    // Found the temperature chip.
                    int sensorCount = Program.pSDK.GetNumberOfSensors(ii, 512);  // SDK_TYPE_TEMPERATURE == 512
                    return sensorCount;
                }
            }
            // never found it.
            return 0;
        }
        #endregion
        #region FindNumberOfTemperatureSensors_simulated
        private int FindNumberOfTemperatureSensors_simulated()
        {
            return m_nSimulated;
        }
        #endregion

        #region UpdateTemperatures
        /// <summary>
        /// The SDK data is refreshed before any value is read. Every device of class 0x00000004 is
        /// scanned, and sensor nSensor on each one writes into label nSensor.
        /// </summary>
        private void UpdateTemperatures()
        {
            if (m_isSimulated)
            {
                UpdateTemperatures_simulated();
                return;
            }
            Program.pSDK.RefreshInformation();
            
            // Look for the temperatures
            string sSensorName = "";
            float fValue = 0;
            float fMinimum = 0;
            float fMaximum = 0;
            int sensortype = 0;

            bool bFound;
            bool bFoundOne = false;

            int devCount = Program.pSDK.GetNumberOfDevices();
            for (int iCount = 0; iCount < devCount; iCount++)
            {
                if (Program.pSDK.GetDeviceClass(iCount) == 0x00000004)
                {
                    // Found the temperature chip.
                    int nSensors = Program.pSDK.GetNumberOfSensors(iCount, 512);  // SDK_TYPE_TEMPERATURE == 512
                    // The label array was sized at construction, so a larger count reported now is
                    // clamped to avoid indexing past its end.
                    if (nSensors > m_lblsCpuTemp.Length)
                        nSensors = m_lblsCpuTemp.Length;

                    for (int nSensor = 0; nSensor < nSensors; nSensor++)
                    {
                        int dummy = 0;
                        bFound = Program.pSDK.GetSensorInfos(iCount, nSensor, 512, ref dummy, ref sSensorName,
                                                        ref sensortype, ref fValue, ref fMaximum, ref fMinimum);
                        if (bFound)
                        {
                            // Example: a sensor named "Core 0" reading 36.7 rounds to 37, so the
                            // label shows "Core 0", two spaces, 37 as formatted by Number.Format,
                            // then the localized unit. A sensor whose info is not found keeps its
                            // old text and visibility.
                            m_lblsCpuTemp[nSensor].Text = sSensorName + "  "
                                                         + Misc.Text.Number.Format(Math.Round(fValue, 0))
                                                         + " " + GetText("@°C");
                            m_lblsCpuTemp[nSensor].Visible = true;
                            bFoundOne = true;
                        }
                    }
                }
            }

            // Labels made visible by an earlier refresh stay visible here; only label 0 is
            // overwritten with the message.
            if (!bFoundOne)
                ShowNotFoundOne();
        }
        #endregion

        #region UpdateTemperatures_simulated
        private void UpdateTemperatures_simulated()
        {
            // Look for the temperatures
            bool bFoundOne = false;

            int nSensors = FindNumberOfTemperatureSensors_simulated();
            if (nSensors > m_lblsCpuTemp.Length)
                nSensors = m_lblsCpuTemp.Length;

            for (int nSensor = 0; nSensor < nSensors; nSensor++)
            {
                float fValue = 36.7f;

                string sSensorName = "@Simulated #" + nSensor;
                m_lblsCpuTemp[nSensor].Text = sSensorName + "  "
                                             + Misc.Text.Number.Format(Math.Round(fValue, 0))
                                             + " " + m_text.GetText("@°C");
                m_lblsCpuTemp[nSensor].Visible = true;
                bFoundOne = true;
            }

            if (!bFoundOne)
                ShowNotFoundOne();
        }
        #endregion
        #region ShowNotFoundOne
        private void ShowNotFoundOne()
        {
            // Index 0 exists because the constructor always builds at least one row.
            m_lblsCpuTemp[0].Text = GetText("@No Temperature Sensors Found");
            m_lblsCpuTemp[0].Visible = true;
        }
        #endregion

        #region Event_btnRefresh_Click
        private void Event_btnRefresh_Click(object sender, EventArgs e)
        {
            // Refresh only rewrites label texts and visibility. It neither changes the row count
            // nor reruns DoLayout.
            UpdateTemperatures();
        }
        #endregion


        #region ControlFactory
        /// <summary>
        /// Supplies the new cells for TableLayoutTemplate. The type check is exact, so a subclass
        /// of PTransLabelV2 also throws. Row and column are ignored, and NewControl copies none of
        /// the template's properties into the new label.
        /// </summary>
        private class ControlFactory : Misc.GUI.ITemplateControlFactory
        {
            /// <summary>Make a new control based on the specified template</summary>
            /// <param name="row">The row coordinate the new control will be placed. This may be used by
            /// implementors of this interface to make decisions based on position as well as type of the template control.</param>
            /// <param name="column">The column coordinate. @see row</param>
            /// <param name="ctrlTemplate">The template control to produced a new control from.</param>
            /// <returns>The new Control object.<para />
            /// Null is not a valid return value.</returns>
            public System.Windows.Forms.Control NewControl(int row, int column, System.Windows.Forms.Control ctrlTemplate)
            {
                if (ctrlTemplate.GetType() == typeof(PopupDialogLib.PTransLabelV2))
                {
                    return new PopupDialogLib.PTransLabelV2();
                }
                throw new NotImplementedException(string.Format("The type '{0}' is not implemented.", ctrlTemplate.GetType().Name));
            }
        }
        #endregion
    }
}
