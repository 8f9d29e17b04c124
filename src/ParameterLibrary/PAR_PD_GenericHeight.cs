/*
 * Holds a pixel height setting whose bounds follow the camera sensor, stored as a LimitedNumber2.
 * The limits file name and the default absolute bounds are worked out on each read from the owner,
 * while CreateDefaults builds the stored number only when none is there yet. The serialized
 * _GenericHeight property and the _InternalValue override share one field, so the base class and
 * the serializer work on the same object.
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
    public class PAR_PD_GenericHeight :
        PARAtom_LimitedNumber<PARCOMPANION_PD_GenericHeight, double>
    {
        /// <summary>
        /// Base name only; _LimitsFileName passes it to SensorHelper.MakeFileName together with the
        /// owner's camera dimensions.
        /// </summary>
        private static readonly Misc.File.FileName s_limitsFileName = "PD_GenericHeight";

        private LimitedNumber2 m_genericHeight;

        protected override Misc.File.FileName _LimitsFileName
        {
            get { return SensorHelper.MakeFileName(s_limitsFileName, _Owner._CameraDimensions_pix); }
        }

        static private decimal GetDefaultAbsoluteMin_Height(Size cameraDimensions_pix)
        {
            return 0;
        }

        static private decimal GetDefaultAbsoluteMax_Height(Size cameraDimensions_pix)
        {
            // Largest row index: a 640x480 sensor gives 479, and a zero height gives -1. The int
            // result widens to decimal.
            return cameraDimensions_pix.Height - 1;
        }

        protected override decimal _DefaultAbsoluteMin
        {
            get { return GetDefaultAbsoluteMin_Height(SensorHelper.Size(_Owner)); }
        }

        protected override decimal _DefaultAbsoluteMax
        {
            get { return GetDefaultAbsoluteMax_Height(SensorHelper.Size(_Owner)); }
        }

        static private LimitedNumber2 CreateGenericHeight(Size cameraDimensions_pix)
        {
            // Absolute and apps bounds both span 0..Height-1 and the start value is 0; for 480
            // rows that is 0..479 with value 0. Int32 is passed as the number's type.
            var res = new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage());
            res._AbsoluteMin = PAR_PD_GenericHeight.GetDefaultAbsoluteMin_Height(cameraDimensions_pix);
            res._AbsoluteMax = PAR_PD_GenericHeight.GetDefaultAbsoluteMax_Height(cameraDimensions_pix);
            res._AppsMin = res._AbsoluteMin;
            res._AppsMax = res._AbsoluteMax;
            res._Value = 0;

            return new LimitedNumber2(res, typeof(Int32));
        }

        [PSerializable]
        [PSerializedAs("GenericHeight")]
        public LimitedNumber2 _GenericHeight
        {
            get { return m_genericHeight; }
            set { m_genericHeight = value; }
        }

        protected override LimitedNumber2 _InternalValue
        {
            get { return _GenericHeight; }
            set { _GenericHeight = value; }
        }

        public PAR_PD_GenericHeight()
        { }

        public PAR_PD_GenericHeight(PAR_PD_GenericHeight src)
            : base(src)
        { }

        static PAR_PD_GenericHeight()
        {
            PARLibraryElement.initStatic(typeof(PAR_PD_GenericHeight));
        }

        public override void CreateDefaults(ref Logging.Log.LogEntryList msgs)
        {
            // A value already assigned, for example through _GenericHeight, is kept; only a null
            // field gets the sensor-sized default, and it is filled before base.CreateDefaults
            // runs.
            if (m_genericHeight == null)
            {
                m_genericHeight = CreateGenericHeight(_Owner._CameraDimensions_pix);
            }

            base.CreateDefaults(ref msgs);
        }
    }
}
