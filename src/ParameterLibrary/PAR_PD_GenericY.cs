/*
 * Holds a signed vertical pixel setting, stored as a LimitedNumber2, whose range runs
 * symmetrically around zero and is sized from the camera height. Bounds and the limits file name
 * are taken from the owner on each read, and CreateDefaults fills in a default number only when
 * the field is null. The serialized _GenericY property and the _InternalValue override work on the
 * same field.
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
    public class PAR_PD_GenericY :
        PARAtom_LimitedNumber<PARCOMPANION_PD_GenericY, double>
    {
        private static readonly Misc.File.FileName s_limitsFileName = "PD_GenericY";

        private LimitedNumber2 m_genericY;

        protected override Misc.File.FileName _LimitsFileName
        {
            get { return SensorHelper.MakeFileName(s_limitsFileName, _Owner._CameraDimensions_pix); }
        }

        static private decimal GetDefaultAbsoluteMin_Y(Size cameraDimensions_pix)
        {
            // Negative of the largest row index: 480 rows allow down to -479.
            return -(cameraDimensions_pix.Height - 1);
        }

        static private decimal GetDefaultAbsoluteMax_Y(Size cameraDimensions_pix)
        {
            // Mirrors the lower bound, 479 for 480 rows.
            return cameraDimensions_pix.Height - 1;
        }

        protected override decimal _DefaultAbsoluteMin
        {
            get { return GetDefaultAbsoluteMin_Y(SensorHelper.Size(_Owner)); }
        }

        protected override decimal _DefaultAbsoluteMax
        {
            get { return GetDefaultAbsoluteMax_Y(SensorHelper.Size(_Owner)); }
        }

        static private LimitedNumber2 CreateGenericY(Size cameraDimensions_pix)
        {
            // Both absolute and apps ranges become -(Height-1)..Height-1 with the value at 0; for
            // 480 rows that is -479..479.
            var res = new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage());
            res._AbsoluteMin = PAR_PD_GenericY.GetDefaultAbsoluteMin_Y(cameraDimensions_pix);
            res._AbsoluteMax = PAR_PD_GenericY.GetDefaultAbsoluteMax_Y(cameraDimensions_pix);
            res._AppsMin = res._AbsoluteMin;
            res._AppsMax = res._AbsoluteMax;
            res._Value = 0;

            return new LimitedNumber2(res, typeof(Int32));
        }

        [PSerializable]
        [PSerializedAs("GenericY")]
        public LimitedNumber2 _GenericY
        {
            get { return m_genericY; }
            set { m_genericY = value; }
        }
        
        protected override LimitedNumber2 _InternalValue
        {
            get { return _GenericY; }
            set { _GenericY = value; }
        }

        public PAR_PD_GenericY()
        { }

        public PAR_PD_GenericY(PAR_PD_GenericY src)
            : base(src)
        { }

        static PAR_PD_GenericY()
        {
            PARLibraryElement.initStatic(typeof(PAR_PD_GenericY));
        }

        public override void CreateDefaults(ref Logging.Log.LogEntryList msgs)
        {
            // Existing values, such as one read through _GenericY, are left alone; the default is
            // created before base.CreateDefaults runs.
            if (m_genericY == null)
            {
                m_genericY = CreateGenericY(_Owner._CameraDimensions_pix);
            }
            base.CreateDefaults(ref msgs);
        }
    }
}
