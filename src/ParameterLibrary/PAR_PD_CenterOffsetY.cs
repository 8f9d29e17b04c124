/*
 * Defines an integer parameter for the vertical center offset, mirroring the horizontal one but
 * bounded by the camera height. Its limits file name and default absolute range depend on the
 * owner's camera dimensions, so _Owner must be set before they are read. CreateDefaults fills the
 * value only if it is still null and then calls the base implementation. _InternalValue exposes
 * the serialized LimitedNumber2 to the base class.
 */
using PSerialization;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;
using Misc.File;
using InspectionManagerLib.Limits;
using System.Drawing;
using Logging;
using ParameterLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_PD_CenterOffsetY
        : PARAtom_LimitedNumber<PARCOMPANION_PD_CenterOffsetY, int>    {


        #region	defaults

        private static readonly FileName s_limitsFileName = (FileName)"PD_CenterOffsetY";
        protected override FileName _LimitsFileName
        {
            // Each sensor size gets its own limits file name, built from the base name and the
            // owner's camera dimensions.
            get { return SensorHelper.MakeFileName(s_limitsFileName, this._Owner._CameraDimensions_pix); }
        }

        protected override decimal _DefaultAbsoluteMin
        {
            get
            {
                return GetDefaultAbsoluteMin(SensorHelper.Size(_Owner));
            }
        }

        static decimal GetDefaultAbsoluteMin(System.Drawing.Size cameraDimensions_pix)
        {
            // A height of 480 gives -479, and the maximum gives +479, so zero sits in the middle
            // of the range.
            return -(cameraDimensions_pix.Height - 1);
        }

        protected override decimal _DefaultAbsoluteMax
        {
            get
            {
                return GetDefaultAbsoluteMax(SensorHelper.Size(_Owner));
            }
        }

        static decimal GetDefaultAbsoluteMax(System.Drawing.Size cameraDimensions_pix)
        {
            return (cameraDimensions_pix.Height - 1);
        }

        /// <summary>
        /// Application limits start equal to the absolute limits for the given height, and the
        /// starting value is zero.
        /// </summary>
        static LimitedNumber2 CreateCenterOffsetY(System.Drawing.Size cameraDimensions_pix)
        {
            var defaults = new ParameterScalarDefaults(
              ParameterScalarDefaults.MakeGarbage());

            defaults._AbsoluteMin = GetDefaultAbsoluteMin(cameraDimensions_pix);
            defaults._AbsoluteMax = GetDefaultAbsoluteMax(cameraDimensions_pix);
            defaults._AppsMin = defaults._AbsoluteMin;
            defaults._AppsMax = defaults._AbsoluteMax;
            defaults._Value = 0;

            return new LimitedNumber2(
                defaults,
            typeof(int));
        }
        public override void CreateDefaults(ref Logging.Log.LogEntryList msgs)
        {
          // A value already present, for example from deserialization, is left untouched;
          // otherwise the default is derived from the camera size before the base class completes
          // its defaults.
          if (m_centerOffsetY == null)
              m_centerOffsetY = CreateCenterOffsetY(_Owner._CameraDimensions_pix);
              
          base.CreateDefaults(ref msgs);
      }
        #endregion
        #region	parameter values

        #region parameters
        [PSerializable]
        [PSerializedAs("CenterOffsetY")]
        public LimitedNumber2 _CenterOffsetY
        {
            get { return m_centerOffsetY; }
            set { m_centerOffsetY = value; }
        }
        private LimitedNumber2 m_centerOffsetY  ;

        #endregion
        public PAR_PD_CenterOffsetY()	{}
        public	PAR_PD_CenterOffsetY(PAR_PD_CenterOffsetY src) : base(src) {}

         protected	override	LimitedNumber2	_InternalValue {
                    get { return this._CenterOffsetY; }
                    set	{	this._CenterOffsetY = value; }
                }
        #endregion

    #region	housekeeping
            static	PAR_PD_CenterOffsetY()	{ PARLibraryElement.initStatic(typeof(PAR_PD_CenterOffsetY)); }
    #endregion
    }
}
