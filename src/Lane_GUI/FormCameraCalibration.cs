/*
 * Shows and edits the distance-per-pixel calibration of one camera sensor in a popup dialog. The
 * constructor loads units, scale and measured distance from the InspectionManager singleton, fills
 * the units combo box and selects the loaded unit. The combo handler and the reset button change
 * only the private fields and the scale label. Nothing is stored until OnOK writes the fields back
 * for the same SensorID. Cancel drops the edits. The measured distance is passed back as it was
 * read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using InspectionManagerLib;
using PopupDialogLib;
using Misc.Intellispec;
using Misc.Text;
using Misc.GUI;
using Selmerix.Localization;
using Name=Selmerix.Localization.Name;
using CalibrationUnits = RemoteClassLib.InspectionUpdateCommands.CalibrationUnits;

namespace Lane_GUI
{
    public partial class FormCameraCalibration : PopupDialogBase
    {
        /// <summary>
        /// Index into the lane configuration's sensor list. It is used for the camera name in the
        /// title and to derive m_SensorID.
        /// </summary>
        private int m_SensorIndex;
        private SensorID m_SensorID;
        /// <summary>
        /// The unit the dialog is currently in. Both SetScaleText and the combo handler read it.
        /// </summary>
        private CalibrationUnits m_ScaleUnits;
        private double m_Scale;
        private double m_MeasuredDistance;

        /// <summary>
        /// Maps "@"-prefixed keys to default strings. ReSetText looks them up to fill the title and
        /// labels.
        /// </summary>
        readonly StrDict m_text = new StrDict();
        public FormCameraCalibration(int SensorIndex)
        {
            InitializeComponent();
            m_SensorIndex = SensorIndex;
            m_SensorID = SensorID.FromIndex(m_SensorIndex);

            // SetUnits must fill the items before SetUnitsSelected runs, because a SelectedIndex
            // of 0 to 3 needs the items to exist.
            SetText();
            SetUnits();
            buttonUndo.Visible = false;

            InspectionManager IM = InspectionManager.Instance();
            IM.GetSensorCalibration(out m_ScaleUnits, out m_Scale, out m_MeasuredDistance, m_SensorID, true);
            // The fields are loaded first. If setting SelectedIndex raises the change handler, it
            // sees the same old and new units and keeps m_Scale. A unit outside the switch selects
            // index 0, so the handler would relabel it as Pixels.
            SetUnitsSelected(m_ScaleUnits);
            SetScaleText(m_Scale);

            MoveHandle mh = new MoveHandle(this.transLabelHeader, Color.Red);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Layout waits until OnLoad so that the autosized reset button and header have their
            // final sizes.
            DoLayout();
        }
        private void DoLayout()
        {
            btnResetScale.PerformLayout(); // update Right

            int minWidth = this.Width;
            int minHeight = this.Height;
            // Widens the form by the overlap when the reset button plus a 10 px gap reaches the OK
            // button. With the designer sizes, 23 + 227 + 10 = 260 stays left of 483, so the width
            // is unchanged.
            if (btnResetScale.Right + 10 > buttonOK.Left)
            {
                minWidth += (btnResetScale.Right + 10) - buttonOK.Left;
            }
            if(this.transLabelHeader.Right+this.Padding.Right > this.Width)
            {
                // This assigns the width outright rather than adding to it, so it replaces any
                // widening done for the reset button.
                minWidth = this.transLabelHeader.Right+this.Padding.Right;
            }
            LayoutHelper.PlaceOnScreen(this, minWidth, minHeight);
        }

        /// <summary>
        /// The order of these four items is the index mapping that SetUnitsSelected and
        /// GetUnitsSelected rely on. Each entry is the long name followed by the short name in
        /// brackets.
        /// </summary>
        private void SetUnits()
        {
            cmbCalibrationUnits.Items.Clear();
            cmbCalibrationUnits.Items.Add(UnitsHelper.GetUnitsString(CalibrationUnits.Pixels, UnitsDisplay.Long) + " [" + UnitsHelper.GetUnitsString(CalibrationUnits.Pixels, UnitsDisplay.Short) + "]");
            cmbCalibrationUnits.Items.Add(UnitsHelper.GetUnitsString(CalibrationUnits.Inches, UnitsDisplay.Long) + " [" + UnitsHelper.GetUnitsString(CalibrationUnits.Inches, UnitsDisplay.Short) + "]");
            cmbCalibrationUnits.Items.Add(UnitsHelper.GetUnitsString(CalibrationUnits.Millimeters, UnitsDisplay.Long) + " [" + UnitsHelper.GetUnitsString(CalibrationUnits.Millimeters, UnitsDisplay.Short) + "]");
            cmbCalibrationUnits.Items.Add(UnitsHelper.GetUnitsString(CalibrationUnits.Microns, UnitsDisplay.Long) + " [" + UnitsHelper.GetUnitsString(CalibrationUnits.Microns, UnitsDisplay.Short) + "]");
        }
        private void SetUnitsSelected(CalibrationUnits Units)
        {
            switch (Units)
            {
                case CalibrationUnits.Pixels:
                    cmbCalibrationUnits.SelectedIndex = 0;
                    break;
                case CalibrationUnits.Inches:
                    cmbCalibrationUnits.SelectedIndex = 1;
                    break;
                case CalibrationUnits.Millimeters:
                    cmbCalibrationUnits.SelectedIndex = 2;
                    break;
                case CalibrationUnits.Microns:
                    cmbCalibrationUnits.SelectedIndex = 3;
                    break;
                default:
                    cmbCalibrationUnits.SelectedIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Returns Pixels for any index outside 0 to 3, including -1 before a selection exists.
        /// </summary>
        private CalibrationUnits GetUnitsSelected()
        {
            CalibrationUnits Units = CalibrationUnits.Pixels;
            if (cmbCalibrationUnits.SelectedIndex == 0)
            {
                Units = CalibrationUnits.Pixels;
            }
            if (cmbCalibrationUnits.SelectedIndex == 1)
            {
                Units = CalibrationUnits.Inches;
            }
            if (cmbCalibrationUnits.SelectedIndex == 2)
            {
                Units = CalibrationUnits.Millimeters;
            }
            if (cmbCalibrationUnits.SelectedIndex == 3)
            {
                Units = CalibrationUnits.Microns;
            }
            return Units;
        }
        /// <summary>
        /// The format is chosen by m_ScaleUnits, not by the argument. In Pixels the label always
        /// reads "1.0", whatever value is passed. Otherwise "#0.0###" keeps one to four decimals,
        /// so 2.54 shows as "2.54 … / pixel".
        /// </summary>
        private void SetScaleText(double ScaleValue)
        {
            switch (m_ScaleUnits)
            {
                case CalibrationUnits.Pixels:
                    lblScaleValue.Text = Number.Format(1.0, "{0:#0.0###}");
                    break;
                default:
                    lblScaleValue.Text =  Number.Format(ScaleValue,
                        "{0:#0.0###} " + UnitsHelper.GetUnitsString(m_ScaleUnits, UnitsDisplay.Long)
                        +  " / " + TextHelper.Format(Str.pixel.Unit));
                    break;

            }
        }
        private void SetText()
        {
            m_text.Clear();
            m_text.Add("@Calibration for Camera '{0}'", Str.Calibration_for_Camera_R0_.Dflt);
            m_text.Add("@Reset Scale", Str.Reset_Scale.Dflt);
            m_text.Add("@Calibration Scale", Str.Calibration_Scale.Dflt);
            m_text.Add("@Calibration Units", Str.Calibration_Units.Dflt);
            // recompute strings
            ReSetText();
        }
        private void ReSetText()
        {
            // The title's '{0}' is filled with the configured name of the sensor at m_SensorIndex.
            this.Text = this.Title = GetText("@Calibration for Camera '{0}'",
                (Name)LaneConfigurationLib.LaneConfiguration.Instance().SensorConfiguration[m_SensorIndex].Name);
            btnResetScale.Text = GetText("@Reset Scale");
            lblScale.Text = GetText("@Calibration Scale");
            lblCalibrationUnits.Text = GetText("@Calibration Units");
        }
        private string GetText(string sKeyFormat, params ArgBase[] args)
        {
            return m_text.GetText(sKeyFormat, args);
        }
        protected override void OnOK(object sender, EventArgs e)
        {
            InspectionManager IM = InspectionManager.Instance();
            // The fields are written back before base.OnOK, so the stored calibration matches what
            // the dialog last showed.
            IM.SetSensorCalibration(m_ScaleUnits, m_Scale, m_MeasuredDistance, m_SensorID);

            base.OnOK(sender, e);
        }
        protected override void OnCancel(object sender, EventArgs e)
        {
            // Nothing is written here, so edits made in the dialog are discarded.
            base.OnCancel(sender, e);
        }
        private void Event_btnResetScale_Click(object sender, EventArgs e)
        {
            m_ScaleUnits = CalibrationUnits.Pixels;
            m_Scale = 1;
            // Because m_ScaleUnits is set to Pixels first, the index change handler sees old equal
            // to new and leaves m_Scale at 1.
            SetUnitsSelected(m_ScaleUnits);
            SetScaleText(m_Scale);
        }
        private void Event_cmbCalibrationUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            CalibrationUnits oldUnits = m_ScaleUnits;
            m_ScaleUnits = GetUnitsSelected();

            // Only conversions between inches and mm rescale; any other change keeps the number
            // and just relabels it. Scale is units per pixel, so 0.1 in/px becomes 0.1 * 25.4 =
            // 2.54 mm/px.
            switch (oldUnits)
            {
                case CalibrationUnits.Inches:
                    switch (m_ScaleUnits)
                    {
                        case CalibrationUnits.Millimeters:
                            m_Scale *= 25.4;
                            break;
                    }
                    break;
                case CalibrationUnits.Millimeters:
                    switch (m_ScaleUnits)
                    {
                        case CalibrationUnits.Inches:
                            // This is 1 / 25.4, so 2.54 mm/px becomes about 0.1 in/px. Switching
                            // from Pixels to Inches keeps the number, so a reset scale of 1
                            // becomes 1 in/px.
                            m_Scale *= 0.03937007874016;
                            break;
                    }
                    break;
            }
            SetScaleText(m_Scale);
        }
    }
}
