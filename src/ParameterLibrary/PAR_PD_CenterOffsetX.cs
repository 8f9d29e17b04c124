/*
 * Defines an integer parameter for the horizontal center offset, whose limits span the camera
 * width in both directions. The limits file name and the default absolute range both come from the
 * owner's camera dimensions, so _Owner must be set before either is read. CreateDefaults builds
 * the value only when none exists yet, then hands over to the base class. _InternalValue points
 * the base class at the same stored LimitedNumber2 that is serialized.
 */
using PSerialization;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;
using Logging;
using Misc.File;
using InspectionManagerLib.Limits;
using System.Drawing;
using ParameterLib;
using Selmerix.Localization;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_PD_CenterOffsetX
        : PARAtom_LimitedNumber<PARCOMPANION_PD_CenterOffsetX, int>
    {
        #region	defaults

        private static readonly FileName s_limitsFileName = (FileName)"PD_CenterOffsetX";
        /// <summary>
        /// The fixed base name is combined with the owner's camera dimensions, so each sensor size
        /// can have its own limits file; reading this needs a non-null _Owner.
        /// </summary>
        protected override FileName _LimitsFileName { get { return SensorHelper.MakeFileName(s_limitsFileName, this._Owner._CameraDimensions_pix);}  }

        protected override decimal _DefaultAbsoluteMin
        {
            get
            {
                return GetDefaultAbsoluteMin(SensorHelper.Size(_Owner));
            }
        }

        static decimal GetDefaultAbsoluteMin(System.Drawing.Size cameraDimensions_pix)
        {
            // A width of 640 gives -639; with the maximum below, the range is symmetric about
            // zero.
            return -(cameraDimensions_pix.Width - 1);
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
            return cameraDimensions_pix.Width - 1;
        }

        /// <summary>
        /// Builds the default limited number for one sensor size: the application limits start
        /// equal to the absolute limits, and the value starts at zero.
        /// </summary>
        static LimitedNumber2 CreateCenterOffsetX(System.Drawing.Size cameraDimensions_pix)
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
            // An existing value, such as one already deserialized, is kept; only a missing one is
            // built from the camera size, before the base class runs its own defaults.
            if (m_centerOffsetX == null)
                m_centerOffsetX = CreateCenterOffsetX(_Owner._CameraDimensions_pix);
                
            base.CreateDefaults(ref msgs);
        }
        #endregion
        #region	parameter values

        #region parameters
        
        [PSerializable]
        [PSerializedAs("CenterOffsetX")]
        public LimitedNumber2 _CenterOffsetX
        {
            get { return m_centerOffsetX; }
            set { m_centerOffsetX = value; }
        }
        private LimitedNumber2 m_centerOffsetX ;
        #endregion
        public	PAR_PD_CenterOffsetX()	{}
        public	PAR_PD_CenterOffsetX(PAR_PD_CenterOffsetX src) : base(src) {}

         protected	override	LimitedNumber2	_InternalValue {
                    get { return this._CenterOffsetX; }
                    set	{	this._CenterOffsetX = value; }
                }
        #endregion

    #region	housekeeping
            static	PAR_PD_CenterOffsetX()	{ PARLibraryElement.initStatic(typeof(PAR_PD_CenterOffsetX)); }
    #endregion
    }
}
