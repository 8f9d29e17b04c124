/*
 * Holds a pixel width setting whose bounds follow the camera sensor, stored as a LimitedNumber2.
 * Bounds and the limits file name are recomputed from the owner on each read, and CreateDefaults
 * creates the stored number only if the field is still null. _GenericWidth, which the serializer
 * uses, and _InternalValue, which the base class uses, both read and write the same field.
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
    public class PAR_PD_GenericWidth :
        PARAtom_LimitedNumber<PARCOMPANION_PD_GenericWidth, double>
    {
        /// <summary>
        /// Combined with the owner's camera dimensions by SensorHelper.MakeFileName in
        /// _LimitsFileName.
        /// </summary>
        private static readonly Misc.File.FileName s_limitsFileName = "PD_GenericWidth";

        private LimitedNumber2 m_genericWidth;

        protected override Misc.File.FileName _LimitsFileName
        {
            get { return SensorHelper.MakeFileName(s_limitsFileName, _Owner._CameraDimensions_pix); }
        }

        static private decimal GetDefaultAbsoluteMin_Width(Size cameraDimensions_pix)
        {
            return 0;
        }

        static private decimal GetDefaultAbsoluteMax_Width(Size cameraDimensions_pix)
        {
            // Largest column index: 640 pixels wide gives 639; a zero width would give -1.
            return cameraDimensions_pix.Width - 1;
        }

        protected override decimal _DefaultAbsoluteMin
        {
            get { return GetDefaultAbsoluteMin_Width(SensorHelper.Size(_Owner)); }
        }

        protected override decimal _DefaultAbsoluteMax
        {
            get { return GetDefaultAbsoluteMax_Width(SensorHelper.Size(_Owner)); }
        }

        static private LimitedNumber2 CreateGenericWidth(Size cameraDimensions_pix)
        {
            // The apps range is set equal to the absolute range, so a 640-wide sensor gets 0..639
            // for both, with the value starting at 0.
            var res = new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage());
            res._AbsoluteMin = PAR_PD_GenericWidth.GetDefaultAbsoluteMin_Width(cameraDimensions_pix);
            res._AbsoluteMax = PAR_PD_GenericWidth.GetDefaultAbsoluteMax_Width(cameraDimensions_pix);
            res._AppsMin = res._AbsoluteMin;
            res._AppsMax = res._AbsoluteMax;
            res._Value = 0;

            return new LimitedNumber2(res, typeof(Int32));
        }

        [PSerializedAs("GenericWidth")]
        [PSerializable]
        public LimitedNumber2 _GenericWidth
        {
            get { return m_genericWidth; }
            set { m_genericWidth = value; }
        }

        protected override LimitedNumber2 _InternalValue
        {
            get { return _GenericWidth; }
            set { _GenericWidth = value; }
        }

        public PAR_PD_GenericWidth()
        { }

        public PAR_PD_GenericWidth(PAR_PD_GenericWidth src)
            : base(src)
        { }

        static PAR_PD_GenericWidth()
        {
            PARLibraryElement.initStatic(typeof(PAR_PD_GenericWidth));
        }

        public override void CreateDefaults(ref Logging.Log.LogEntryList msgs)
        {
            // Only a missing value is replaced; one set earlier through _GenericWidth survives,
            // and the field is populated before the base default step runs.
            if (m_genericWidth == null)
            {
                m_genericWidth = CreateGenericWidth(_Owner._CameraDimensions_pix);
            }

            base.CreateDefaults(ref msgs);
        }
    }
}
