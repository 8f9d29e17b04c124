/*
 * Defines an angle setting limited to 0..360 and a sticky button that goes with it. Unlike the
 * pixel-based settings, the angle's limits file name and default bounds are fixed constants that
 * do not depend on the sensor, and its LimitedNumber2 is built by a field initializer instead of
 * in CreateDefaults. The button keeps its pressed state until it is unselected, and callers can
 * read or set that state through _IsPressed and change its label through SetDisplayName.
 */
namespace ParameterLibrary
{
    using System;
    using System.ComponentModel;
    using InspectionManagerLib.Limits;
    using Logging;
    using PSerialization;
    using PSerialization.Attributes;
    using SmartPropertyGridExtendedLib;
    using SmartPropertyGridExtendedLib.Attributes;

    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PD_OrientOffsetAngle :
        PARAtom_LimitedNumber<PARCOMPANION_PD_OrientOffsetAngle, double>
    {
        /// <summary>
        /// These two constants feed both the _DefaultAbsoluteMin/_DefaultAbsoluteMax overrides and
        /// the field initializer below, so the overrides and the initial number share one 0..360
        /// range.
        /// </summary>
        private const decimal m_defaultAbsoluteMin = 0.0m;
        private const decimal m_defaultAbsoluteMax = 360.0M;

        private static readonly Misc.File.FileName s_limitsFileName = "PD_OrientOffsetAngle";

        protected override Misc.File.FileName _LimitsFileName
        {
            // Fixed name with no sensor size added, since the angle range does not depend on the
            // camera.
            get { return s_limitsFileName; }
        }

        protected override decimal _DefaultAbsoluteMin
        {
            get { return m_defaultAbsoluteMin; }
        }

        protected override decimal _DefaultAbsoluteMax
        {
            get { return m_defaultAbsoluteMax; }
        }

        [PSerializedAs("OrientOffsetAngle")]
        [PSerializable]
        public LimitedNumber2 _OrientOffsetAngle
        {
            get { return m_orientOffsetAngle; }
            set { m_orientOffsetAngle = value; }
        }

        /// <summary>
        /// Instance field initializers run before any base constructor, so every instance,
        /// including one made by the copy constructor, holds a fresh 0..360 number with value 0
        /// before base(src) runs. The number is typed as double, while the pixel settings use
        /// Int32.
        /// </summary>
        private LimitedNumber2 m_orientOffsetAngle = Misc.Delegates.Init.Type<LimitedNumber2>(() =>
            new LimitedNumber2(
                new ParameterScalarDefaults(ParameterScalarDefaults.MakeGarbage())
                {
                    _AbsoluteMin = m_defaultAbsoluteMin,
                    _AbsoluteMax = m_defaultAbsoluteMax,
                    _AppsMin = m_defaultAbsoluteMin,
                    _AppsMax = m_defaultAbsoluteMax,
                    _Value = 0.0m,
                },
                typeof(double)));

        protected override LimitedNumber2 _InternalValue
        {
            get { return _OrientOffsetAngle; }
            set { _OrientOffsetAngle = value; }
        }

        public PAR_PD_OrientOffsetAngle()
        { }

        public PAR_PD_OrientOffsetAngle(PAR_PD_OrientOffsetAngle src)
            : base(src)
        { }

        static PAR_PD_OrientOffsetAngle()
        {
            PARLibraryElement.initStatic(typeof(PAR_PD_OrientOffsetAngle));
        }
    }

    // A PD_SelectOffsetAngle can only be contained by a PARGroup that is contained by an InspectionBase.
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PD_SelectOffsetAngle :
        PARAtom_Button<PARCOMPANION_PD_SelectOffsetAngle>
    {
        // --- Begin PARAtom_Button<PARCOMPANION_PD_SelectOffsetAngle> overrides ---
        [CommandButtonAppearance(userImage: 3955, tabIndex: 0, tip: "@Select Angle")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }
        // --- End PARAtom_Button<PARCOMPANION_PD_SelectOffsetAngle> overrides ---

        public PAR_PD_SelectOffsetAngle()
        {
            // Sticky behaviour keeps the button pressed after a click, and _UnpressWhenUnselected
            // releases it when its row loses selection.
            _Button._Behavior = SmartPropertyGridExtendedLib.Interfaces.ButtonBehavior.Sticky;
            _Button._UnpressWhenUnselected = true;
        }

        public PAR_PD_SelectOffsetAngle(PAR_PD_SelectOffsetAngle src)
            : base(src)
        {
            // Set again after base(src), so a copy has these two settings whatever the source
            // button held.
            _Button._Behavior = SmartPropertyGridExtendedLib.Interfaces.ButtonBehavior.Sticky;
            _Button._UnpressWhenUnselected = true;
        }

        static PAR_PD_SelectOffsetAngle()
        {
            PARLibraryElement.initStatic(typeof(PAR_PD_SelectOffsetAngle));
        }

        public void SetDisplayName(Selmerix.Localization.Msg msg)
        {
            // Replaces the displayed name through the property description companion instead of
            // changing the type's own name.
            _PropertyDescriptionCompanion.SetOverrideDisplayName(msg);
        }

        /// <summary>
        /// Browsable(false) keeps this shortcut out of property grids; it only forwards to
        /// _Button._IsPressed in both directions.
        /// </summary>
        [Browsable(false)]
        public bool _IsPressed
        {
            get { return _Button._IsPressed; }
            set { _Button._IsPressed = value; }
        }
    }
}
