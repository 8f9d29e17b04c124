/********************************** (1) Includes **************************************/

using System.Windows.Forms;

using PopupDialogLib;

namespace Lane_GUI
{
    /// <summary>
    /// The interface to the remote junction diverter.
    /// </summary>
    public partial class FormDiverterInterface : PShadowForm
    {
        #region Private Methods

        /// <summary>
        /// Finishes batched form setup by ending initialization of the product, calibration-timing
        /// and button controls, resuming and performing layout on their containers, and laying out
        /// the form itself last.
        /// </summary>
        private void InitializeComponentPart12()
        {
            this.txtProduct6EarlyRetraction.EndInit();
            this.txtProduct1MaxSpeed7.EndInit();
            this.txtProduct1MaxSpeed6.EndInit();
            this.txtProduct5EarlyRetraction.EndInit();
            this.txtProduct2Distance.EndInit();
            this.txtProduct4EarlyExtension.EndInit();
            this.txtProduct1MaxSpeed5.EndInit();
            this.txtProduct10Distance.EndInit();
            this.txtProduct9Distance.EndInit();
            this.txtProduct1MaxSpeed4.EndInit();
            this.txtProduct1MaxSpeed3.EndInit();
            this.txtProduct2Width.EndInit();
            this.txtProduct2EarlyExtension.EndInit();
            this.txtProduct5EarlyExtension.EndInit();
            this.txtProduct3EarlyExtension.EndInit();
            this.txtProduct6Width.EndInit();
            this.txtProduct2EarlyRetraction.EndInit();
            this.txtProduct2MaxSpeed9.EndInit();
            this.txtProduct2MaxSpeed8.EndInit();
            this.txtProduct2MaxSpeed7.EndInit();
            this.txtProduct2MaxSpeed6.EndInit();
            this.txtProduct2MaxSpeed5.EndInit();
            this.txtProduct2MaxSpeed4.EndInit();
            this.txtProduct2MaxSpeed3.EndInit();
            this.lblProductColDescription.EndInit();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tlCalibrationTopControls.ResumeLayout(false);
            this.tlCalibrationTopControls.PerformLayout();
            this.btnStartCalibration.EndInit();
            this.lblCalRequired.EndInit();
            this.tlCalibrationInput.ResumeLayout(false);
            this.tlCalibrationInput.PerformLayout();
            this.lblPulsesPerShift.EndInit();
            this.txtPulsesPerShift.EndInit();
            this.txtDistanceCorrection.EndInit();
            this.lblDistanceCorrection.EndInit();
            this.tlStartDelayAndTravel.ResumeLayout(false);
            this.tlStartDelayAndTravel.PerformLayout();
            this.lblCalibrationStartTime.EndInit();
            this.lblSegment9TimingTravelReference.EndInit();
            this.lblSegment9TimingTravelPrevious.EndInit();
            this.lblSegment9TimingTravelAverage.EndInit();
            this.lblSegment9TimingTravelMaximum.EndInit();
            this.lblSegment9TimingTravelMinimum.EndInit();
            this.lblSegment9TimingStartReference.EndInit();
            this.lblSegment9TimingStartPrevious.EndInit();
            this.lblSegment9TimingStartAverage.EndInit();
            this.lblSegment9TimingStartMaximum.EndInit();
            this.lblSegment9TimingStartMinimum.EndInit();
            this.lblCalibrationRow9.EndInit();
            this.lblCalibrationRow8.EndInit();
            this.lblSegment8TimingStartMinimum.EndInit();
            this.lblSegment8TimingStartMaximum.EndInit();
            this.lblSegment8TimingStartAverage.EndInit();
            this.lblSegment8TimingStartPrevious.EndInit();
            this.lblSegment8TimingStartReference.EndInit();
            this.lblSegment8TimingTravelMinimum.EndInit();
            this.lblSegment8TimingTravelMaximum.EndInit();
            this.lblSegment8TimingTravelAverage.EndInit();
            this.lblSegment8TimingTravelPrevious.EndInit();
            this.lblSegment8TimingTravelReference.EndInit();
            this.lblCalibrationRow7.EndInit();
            this.lblCalibrationRow6.EndInit();
            this.lblSegment7TimingStartMinimum.EndInit();
            this.lblCalibrationRow5.EndInit();
            this.lblSegment7TimingStartMaximum.EndInit();
            this.lblCalibrationRow4.EndInit();
            this.lblSegment7TimingStartAverage.EndInit();
            this.lblSegment6TimingStartMinimum.EndInit();
            this.lblSegment7TimingStartPrevious.EndInit();
            this.lblCalibrationRow3.EndInit();
            this.lblSegment7TimingStartReference.EndInit();
            this.lblCalibrationRow2.EndInit();
            this.lblSegment7TimingTravelMinimum.EndInit();
            this.lblSegment6TimingStartMaximum.EndInit();
            this.lblSegment7TimingTravelMaximum.EndInit();
            this.lblSegment5TimingStartMinimum.EndInit();
            this.lblSegment7TimingTravelAverage.EndInit();
            this.lblCalibrationRow1.EndInit();
            this.lblSegment7TimingTravelPrevious.EndInit();
            this.lblSegment6TimingStartAverage.EndInit();
            this.lblSegment7TimingTravelReference.EndInit();
            this.lblCalibrationTravelTime.EndInit();
            this.lblSegment4TimingStartMinimum.EndInit();
            this.lblSegment6TimingStartPrevious.EndInit();
            this.lblSegment5TimingStartMaximum.EndInit();
            this.lblCalibrationColTravelReference.EndInit();
            this.lblSegment6TimingStartReference.EndInit();
            this.lblCalibrationColTravelPrevious.EndInit();
            this.lblSegment3TimingStartMinimum.EndInit();
            this.lblSegment6TimingTravelMinimum.EndInit();
            this.lblSegment5TimingStartAverage.EndInit();
            this.lblCalibrationColTravelAverage.EndInit();
            this.lblSegment6TimingTravelMaximum.EndInit();
            this.lblSegment4TimingStartMaximum.EndInit();
            this.lblCalibrationColTravelMaximum.EndInit();
            this.lblSegment6TimingTravelAverage.EndInit();
            this.lblSegment5TimingStartPrevious.EndInit();
            this.lblSegment2TimingStartMinimum.EndInit();
            this.lblSegment6TimingTravelPrevious.EndInit();
            this.lblCalibrationColTravelMinimum.EndInit();
            this.lblCalibrationColStartReference.EndInit();
            this.lblSegment6TimingTravelReference.EndInit();
            this.lblSegment5TimingStartReference.EndInit();
            this.lblSegment4TimingStartAverage.EndInit();
            this.lblSegment3TimingStartMaximum.EndInit();
            this.lblSegment1TimingStartMinimum.EndInit();
            this.lblSegment5TimingTravelMinimum.EndInit();
            this.lblCalibrationColStartPrevious.EndInit();
            this.lblCalibrationColStartAverage.EndInit();
            this.lblSegment4TimingStartPrevious.EndInit();
            this.lblSegment5TimingTravelMaximum.EndInit();
            this.lblCalibrationColStartMaximum.EndInit();
            this.lblSegment2TimingStartMaximum.EndInit();
            this.lblSegment3TimingStartAverage.EndInit();
            this.lblSegment5TimingTravelAverage.EndInit();
            this.lblCalibrationColStartMinimum.EndInit();
            this.lblSegment4TimingStartReference.EndInit();
            this.lblSegment1TimingStartMaximum.EndInit();
            this.lblSegment5TimingTravelPrevious.EndInit();
            this.lblSegment1TimingStartAverage.EndInit();
            this.lblSegment1TimingStartPrevious.EndInit();
            this.lblSegment1TimingStartReference.EndInit();
            this.lblSegment5TimingTravelReference.EndInit();
            this.lblSegment4TimingTravelMinimum.EndInit();
            this.lblSegment3TimingStartPrevious.EndInit();
            this.lblSegment1TimingTravelMinimum.EndInit();
            this.lblSegment2TimingStartAverage.EndInit();
            this.lblSegment1TimingTravelMaximum.EndInit();
            this.lblSegment4TimingTravelMaximum.EndInit();
            this.lblSegment1TimingTravelAverage.EndInit();
            this.lblSegment1TimingTravelPrevious.EndInit();
            this.lblSegment3TimingStartReference.EndInit();
            this.lblSegment1TimingTravelReference.EndInit();
            this.lblSegment4TimingTravelAverage.EndInit();
            this.lblSegment2TimingStartPrevious.EndInit();
            this.lblSegment2TimingStartReference.EndInit();
            this.lblSegment2TimingTravelMinimum.EndInit();
            this.lblSegment2TimingTravelMaximum.EndInit();
            this.lblSegment4TimingTravelPrevious.EndInit();
            this.lblSegment3TimingTravelMinimum.EndInit();
            this.lblSegment2TimingTravelAverage.EndInit();
            this.lblSegment2TimingTravelPrevious.EndInit();
            this.lblSegment2TimingTravelReference.EndInit();
            this.lblSegment4TimingTravelReference.EndInit();
            this.lblSegment3TimingTravelMaximum.EndInit();
            this.lblSegment3TimingTravelAverage.EndInit();
            this.lblSegment3TimingTravelPrevious.EndInit();
            this.lblSegment3TimingTravelReference.EndInit();
            this.lblCalibrationColSegment.EndInit();
            this.btnResetSegmentCounts.EndInit();
            this.lblTitle.EndInit();
            this.tlTopControls.ResumeLayout(false);
            this.tlTopControls.PerformLayout();
            this.tlSpeed.ResumeLayout(false);
            this.tlSpeed.PerformLayout();
            this.lblOKButtonDisabledReason.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }



        #endregion Private Methods
    }
}
