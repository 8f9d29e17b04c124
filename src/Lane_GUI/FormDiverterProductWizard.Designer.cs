namespace Lane_GUI
{
    public partial class FormDiverterProductWizard : PopupDialogLib.ResizableWizardBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private PopupDialogLib.PTransPanel pnlSelectProduct;
        private PopupDialogLib.PTransHelpBoxV2 hlpSelectProduct;
        private PopupDialogLib.PTransComboBox cmbSelectProduct;
        private PopupDialogLib.PTransPanel pnlDescription;
        private PopupDialogLib.PTransHelpBoxV2 hlpDescription;
        private PopupDialogLib.PTransLabelV2 lblDescription;
        private PopupDialogLib.KeyboardControlV2 kbdDescription;
        private PopupDialogLib.PTransPanel pnlDimensions;
        private PopupDialogLib.PTransHelpBoxV2 hlpDimensions;
        private PopupDialogLib.PTransLabelV2 lblMeasurementStep;
        private PopupDialogLib.PTransLabelV2 lblDistance;
        private PopupDialogLib.PNumericUpDownV2 numDistance;
        private PopupDialogLib.PTransLabelV2 lblWidth;
        private PopupDialogLib.PNumericUpDownV2 numWidth;
        private PopupDialogLib.PTransTextButtonV2 btnAutoMeasure;
        private PopupDialogLib.PTransPanel pnlAnticipation;
        private PopupDialogLib.PTransHelpBoxV2 hlpAnticipation;
        private PopupDialogLib.PTransLabelV2 lblExtension;
        private PopupDialogLib.PNumericUpDownV2 numExtension;
        private PopupDialogLib.PTransLabelV2 lblRetraction;
        private PopupDialogLib.PNumericUpDownV2 numRetraction;
        private PopupDialogLib.PTransPanel pnlMaxSpeeds;
        private PopupDialogLib.PTransHelpBoxV2 hlpMaxSpeeds;
        private PopupDialogLib.PTransLabelV2 lblCurrentSpeed;
        private PopupDialogLib.PTransLabelV2 lblSpeedValue;
        private PopupDialogLib.PTransLabelV2 lblSegmentsExtended;
        private PopupDialogLib.PTransLabelV2 txtSegmentsExtended;
        private PopupDialogLib.PTransLabelV2 lblMaxSpeed9;
        private PopupDialogLib.PNumericUpDownV2 numMaxSpeed9;
        private PopupDialogLib.PTransLabelV2 lblMaxSpeed8;
        private PopupDialogLib.PNumericUpDownV2 numMaxSpeed8;
        private PopupDialogLib.PTransLabelV2 lblMaxSpeed7;
        private PopupDialogLib.PNumericUpDownV2 numMaxSpeed7;
        private PopupDialogLib.PTransLabelV2 lblMaxSpeed6;
        private PopupDialogLib.PNumericUpDownV2 numMaxSpeed6;
        private PopupDialogLib.PTransLabelV2 lblMaxSpeed5;
        private PopupDialogLib.PNumericUpDownV2 numMaxSpeed5;
        private PopupDialogLib.PTransLabelV2 lblMaxSpeed4;
        private PopupDialogLib.PNumericUpDownV2 numMaxSpeed4;
        private PopupDialogLib.PTransLabelV2 lblMaxSpeed3;
        private PopupDialogLib.PNumericUpDownV2 numMaxSpeed3;
        private PopupDialogLib.PTransPanel pnlFinish;
        private PopupDialogLib.PTransHelpBoxV2 hlpFinish;
        private PopupDialogLib.PTransLabelV2 lblValidateDescription;
        private PopupDialogLib.PTransTableLayoutPanel tlAnticipation;
        private PopupDialogLib.PGraphicButton btnMoreSegments;
        private PopupDialogLib.PGraphicButton btnFewerSegments;
        private PopupDialogLib.PTransLabelV2 lblSpeedUnit;
        private PopupDialogLib.PTransTableLayoutPanel tlCurrentSpeedAndSegments;
        private PopupDialogLib.PTransTableLayoutPanel tlSegments;
        private PopupDialogLib.ucTableText ucTableTextSummary;
        private PopupDialogLib.ValidatedTextBox txtDescription;
        private PopupDialogLib.PTransLabelV2 lblCaptApplyCurrentSpeed;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseNever9;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseAlways9;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseSpeed9;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseAlways8;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseSpeed8;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseNever8;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseSpeed6;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseSpeed5;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseSpeed4;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseSpeed3;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseSpeed7;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseAlways6;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseAlways5;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseAlways4;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseAlways3;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseAlways7;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseNever6;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseNever5;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseNever4;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseNever3;
        private PopupDialogLib.PCommonControls.PCheckBox rbUseNever7;
        private PopupDialogLib.PTransLabelV2 lblCaptUseNever;
        private PopupDialogLib.PTransLabelV2 lblCaptUseAlways;
        private PopupDialogLib.PTransLabelV2 lblCaptUseBelowSpeed;
        private PopupDialogLib.PGraphicButton btnApplyCurrent3;
        private PopupDialogLib.PGraphicButton btnApplyCurrent4;
        private PopupDialogLib.PGraphicButton btnApplyCurrent5;
        private PopupDialogLib.PGraphicButton btnApplyCurrent6;
        private PopupDialogLib.PGraphicButton btnApplyCurrent7;
        private PopupDialogLib.PGraphicButton btnApplyCurrent8;
        private PopupDialogLib.PGraphicButton btnApplyCurrent9;

        private FormDiverterInterface m_FDI;
        private bool m_ConfigurationIsModified;
        private bool m_AutoMeasureInProgress;
        private int m_SegmentsExtended;
        private int m_ProductNumber;
        private string m_ProductDescription;
        private int m_ProductDistance;
        private int m_ProductWidth;
        private int m_ProductEarlyExtension;
        private int m_ProductEarlyRetraction;
        private short m_ProductMaxSpeed9;
        private short m_ProductMaxSpeed8;
        private short m_ProductMaxSpeed7;
        private short m_ProductMaxSpeed6;
        private short m_ProductMaxSpeed5;
        private short m_ProductMaxSpeed4;
        private short m_ProductMaxSpeed3;
        private int m_CurrentSpeed_MPM;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
