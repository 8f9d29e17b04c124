/*
 * Holds a signed horizontal pixel setting, stored as a LimitedNumber2, whose range is symmetric
 * around zero and sized from the camera width. Bounds and the limits file name come from the owner
 * on each read, and CreateDefaults builds a default number only when the field is null. The
 * serialized _GenericX property and the _InternalValue override share that field.
 */
namespace ParameterLibrary
{
    using System;
    using System.Drawing;

    using InspectionManagerLib.Limits;
    using Logging;
    using PSerialization;
    using PSerialization.Attributes;
    using static RemoteClassLib.InspectionUpdateCommands;
    using ParameterLib;
    using SmartPropertyGridExtendedLib;
    using SmartPropertyGridExtendedLib.Attributes;

    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PD_GenericX :
        PARAtom_LimitedNumber<PARCOMPANION_PD_GenericX, double>
    {
        private static readonly Misc.File.FileName s_limitsFileName = "PD_GenericX";

        private LimitedNumber2 m_genericX;

        protected override Misc.File.FileName _LimitsFileName
        {
            get { return SensorHelper.MakeFileName(s_limitsFileName, _Owner._CameraDimensions_pix); }
        }

        static private decimal GetDefaultAbsoluteMin_X(Size cameraDimensions_pix)
        {
            // Negative of the largest column index, so a 640-wide sensor allows down to -639.
            return -(cameraDimensions_pix.Width - 1);
        }

        static private decimal GetDefaultAbsoluteMax_X(Size cameraDimensions_pix)
        {
            // Upper bound mirrors the lower one: 639 for 640 pixels.
            return cameraDimensions_pix.Width - 1;
        }

        protected override decimal _DefaultAbsoluteMin
        {
            get { return GetDefaultAbsoluteMin_X(SensorHelper.Size(_Owner)); }
        }

        protected override decimal _DefaultAbsoluteMax
        {
            get { return GetDefaultAbsoluteMax_X(SensorHelper.Size(_Owner)); }
        }

        static private LimitedNumber2 CreateGenericX(Size cameraDimensions_pix)
        {
            // Absolute and apps bounds are both -(Width-1)..Width-1 and the value starts at 0, the
            // middle of that range; for 640 pixels that is -639..639.
            var res = new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage());
            res._AbsoluteMin = PAR_PD_GenericX.GetDefaultAbsoluteMin_X(cameraDimensions_pix);
            res._AbsoluteMax = PAR_PD_GenericX.GetDefaultAbsoluteMax_X(cameraDimensions_pix);
            res._AppsMin = res._AbsoluteMin;
            res._AppsMax = res._AbsoluteMax;
            res._Value = 0;

            return new LimitedNumber2(res, typeof(Int32));
        }

        [PSerializedAs("GenericX")]
        [PSerializable]
        public LimitedNumber2 _GenericX
        {
            get { return m_genericX; }
            set { m_genericX = value; }
        }

        protected override LimitedNumber2 _InternalValue
        {
            get { return _GenericX; }
            set { _GenericX = value; }
        }

        public PAR_PD_GenericX()
        { }

        public PAR_PD_GenericX(PAR_PD_GenericX src)
            : base(src)
        { }

        static PAR_PD_GenericX()
        {
            PARLibraryElement.initStatic(typeof(PAR_PD_GenericX));
        }

        public override void CreateDefaults(ref Logging.Log.LogEntryList msgs)
        {
            // Keeps any value set before this call, such as one read through _GenericX, and fills
            // the field ahead of base.CreateDefaults.
            if (m_genericX == null)
            {
                m_genericX = CreateGenericX(_Owner._CameraDimensions_pix);
            }

            base.CreateDefaults(ref msgs);
        }
    }
}
