/*
 * Gives an abstract InspectionBase with no retrospective parameters, every option flag false,
 * empty callback hooks and a setup transmission that reports success without sending anything.
 * Both NewInstance overrides ignore their arguments and use the parameterless overload.
 */
using System.Drawing;
using RemoteClassLib;

namespace InspectionManagerLib
{
    public abstract class PseudoInspection : InspectionBase
    {
        //*********************************************************************************
        #region Parameters
        //*********************************************************************************
        protected override bool _HasRetroSpecParameters { get { return false; } }

        /// <summary>
        /// Returning false marks empty-pocket, rejector, failure-mode and sampling options as not
        /// applicable unless a subclass overrides them.
        /// </summary>
        public override bool _IsEmptyPocketApplicable { get { return false; } }
        public override bool _IsRejectorDisabledApplicable { get { return false; } }
        public override bool _IsRejectorSelectionApplicable { get { return false; } }
        public override bool _IsFailureModeApplicable { get { return false; } }
        public override bool _CanUseAsSamplingInspection { get { return false; } }
        #endregion Parameters //============================================================

        //*********************************************************************************
        #region Callbacks
        //*********************************************************************************
        protected override void declareCallbacks()
        {
        }

        protected override void registerCallbacks()
        {
        }

        protected override void ensureVerify()
        {
        }
        #endregion Callbacks //=============================================================

        /// <summary>
        /// No non-optical embedded insp is used here, so this override call is suppressed.
        /// Subclasses that have non-optical embedded insps will override this behavior.
        /// </summary>
        protected override bool TransmitSetup_(SensorID sensorID, RemoteClassLib.InspectionUpdateCommands.InspectionMessageModifiers Modifier)
        {
            // Returns true regardless of sensorID or Modifier.
            return true;
        }
        protected override InspectionBase NewInstance(bool init, Size? sensorDimensions_pix_)
        {
            // The init flag and sensor size are ignored.
            return NewInstance();
        }
        protected override InspectionBase NewInstance(InspectionBase src)
        {
            // Nothing is copied from src, so the result is a fresh instance rather than a clone.
            return NewInstance();
        }
    }
}
