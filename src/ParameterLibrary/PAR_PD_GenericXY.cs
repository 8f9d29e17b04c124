/*
 * Holds a non-negative pixel setting, stored as a LimitedNumber2, capped by the smaller of the
 * sensor's two dimensions. The limits file name and default bounds are derived from the owner on
 * each read, and CreateDefaults creates the stored number only when none exists. _GenericXY and
 * _InternalValue read and write one shared field for the serializer and the base class.
 */
namespace ParameterLibrary
{
    using System;
    using System.Linq;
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
    public class PAR_PD_GenericXY :
        PARAtom_LimitedNumber<PARCOMPANION_PD_GenericXY, double>
    {
        private static readonly Misc.File.FileName s_limitsFileName = "PD_GenericXY";

        private LimitedNumber2 m_genericXY;

        protected override Misc.File.FileName _LimitsFileName
        {
            get { return SensorHelper.MakeFileName(s_limitsFileName, _Owner._CameraDimensions_pix); }
        }

        static private decimal GetDefaultAbsoluteMin_XY(Size cameraDimensions_pix)
        {
            return 0;
        }

        static private decimal GetDefaultAbsoluteMax_XY(Size cameraDimensions_pix)
        {
            // Smaller of the largest column and row indexes: 640x480 gives min(639, 479) = 479, so
            // a value in range fits along both axes.
            return Math.Min(cameraDimensions_pix.Width - 1, cameraDimensions_pix.Height - 1);
        }

        protected override decimal _DefaultAbsoluteMin
        {
            get { return GetDefaultAbsoluteMin_XY(SensorHelper.Size(_Owner)); }
        }

        protected override decimal _DefaultAbsoluteMax
        {
            get { return GetDefaultAbsoluteMax_XY(SensorHelper.Size(_Owner)); }
        }

        static private LimitedNumber2 CreateGenericXY(Size cameraDimensions_pix)
        {
            // Absolute and apps bounds are both 0..min(Width, Height)-1 and the value starts at 0;
            // for 640x480 that is 0..479.
            var res = new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage());
            res._AbsoluteMin = PAR_PD_GenericXY.GetDefaultAbsoluteMin_XY(cameraDimensions_pix);
            res._AbsoluteMax = PAR_PD_GenericXY.GetDefaultAbsoluteMax_XY(cameraDimensions_pix);
            res._AppsMin = res._AbsoluteMin;
            res._AppsMax = res._AbsoluteMax;
            res._Value = 0;

            return new LimitedNumber2(res, typeof(Int32));
        }

        [PSerializable]
        [PSerializedAs("GenericXY")]
        public LimitedNumber2 _GenericXY
        {
            get { return m_genericXY; }
            set { m_genericXY = value; }
        }

        protected override LimitedNumber2 _InternalValue
        {
            get { return _GenericXY; }
            set { _GenericXY = value; }
        }

        public PAR_PD_GenericXY()
        { }

        public PAR_PD_GenericXY(PAR_PD_GenericXY src)
            : base(src)
        { }

        static PAR_PD_GenericXY()
        {
            PARLibraryElement.initStatic(typeof(PAR_PD_GenericXY));
        }

        public override void CreateDefaults(ref Logging.Log.LogEntryList msgs)
        {
            // Only a null field gets the default; a value set earlier through _GenericXY is kept,
            // and the field is filled before the base call.
            if (m_genericXY == null)
            {
                m_genericXY = CreateGenericXY(_Owner._CameraDimensions_pix);
            }

            base.CreateDefaults(ref msgs);
        }
    }
}
