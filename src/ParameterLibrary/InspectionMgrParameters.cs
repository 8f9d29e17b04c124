/*
 * Defines inspection parameter types. Each one ties a single setting to a companion type through a
 * generic base. The value types keep a bool or an InspectionUpdateCommands enum in the inherited
 * _Value, and the button types keep a ButtonProperty in the inherited _InternalButton. Every
 * public property here reads and writes that inherited field directly and holds no copy of its
 * own. Parameterless constructors set the default, and copy constructors hand copying to the base.
 * Each static constructor passes its own type to PARLibraryElement.initStatic; C# runs it once,
 * before the type is first instantiated or its static members used.
 */
using Microsoft.Win32;
using Misc;
using Misc.Attributes;
using System.ComponentModel;
using SmartPropertyGridExtendedLib.Interfaces;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;
using RemoteClassLib;

namespace ParameterLibrary
{
    using PARCOMPANION_ShowCorners = InspectionManagerLib.ParameterCompanionLibrary.PARCOMPANION_ShowCorners;
    using PARCOMPANION_ShowCornerSearch = InspectionManagerLib.ParameterCompanionLibrary.PARCOMPANION_ShowCornerSearch;

    /// <summary>
    /// The attributes name PARGroup and InspectionBase as the types tied to this parameter's
    /// containment and serialization. Most types below repeat this pair; PAR_LS_ConsistencyEnabled
    /// and PAR_AI_CenterlineReg list other types instead.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ShowCorners : PARAtomSimpleValue<PARCOMPANION_ShowCorners, bool>
    {
        /// <summary>
        /// Compares the held flag with a candidate by plain ==, so true matches only true, with no
        /// tolerance or mapping.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }
        /// <summary>
        /// The stored name comes from PSerializedAs ("ShowCorners"), which differs from the
        /// underscored property name.
        /// </summary>
        [PSerializableAttribute]
        [PSerializedAs("ShowCorners")]
        [LocalizedCategoryAttribute(1501, 0, "@Diagnostics")]
        public bool _ShowCorners
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// The default is true, so corners are shown until set otherwise.
        /// </summary>
        public PAR_ShowCorners()
        {
            _Value = true;
        }

        /// <summary>
        /// This does not chain to the parameterless constructor, so the default above is not
        /// applied; a copy holds whatever base(src) carries over.
        /// </summary>
        public PAR_ShowCorners(PAR_ShowCorners src)
            : base(src)
        {
        }


        /// <summary>
        /// Because a static constructor runs once per class, each parameter class registers itself
        /// separately even though they share the generic base.
        /// </summary>
        static PAR_ShowCorners()
        {
            PARLibraryElement.initStatic(typeof(PAR_ShowCorners));
        }
    }

    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ShowCornerSearch : PARAtomSimpleValue<PARCOMPANION_ShowCornerSearch, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }
        [PSerializableAttribute]
        [PSerializedAs("ShowCornerSearch")]
        [LocalizedCategoryAttribute(1501, 0, "@Diagnostics")]
        public bool _ShowCornerSearch
        {
            get { return _Value; }
            set { _Value = value; }
        }


        /// <summary>
        /// The default is false, the opposite of PAR_ShowCorners, so with both at their defaults
        /// corners are shown but the search is not.
        /// </summary>
        public PAR_ShowCornerSearch()
        {
            _Value = false;
        }

        public PAR_ShowCornerSearch(PAR_ShowCornerSearch src)
            : base(src)
        {
        }

        static PAR_ShowCornerSearch()
        {
            PARLibraryElement.initStatic(typeof(PAR_ShowCornerSearch));
        }
    }



    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_SC_ShapeDeviationEnabled : PARAtomSimpleValue<PARCOMPANION_SC_ShapeDeviationEnabled, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }
        [PSerializableAttribute]
        [PSerializedAs("ShapeDeviationEnabled")]
        [LocalizedCategoryAttribute(3741, 0, "@Cross Section Check")]
        public bool _ShapeDeviationEnabled
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// Off by default, so the shape deviation flag reads false until it is set.
        /// </summary>
        public PAR_SC_ShapeDeviationEnabled()
        {
            _Value = false;
        }

        public PAR_SC_ShapeDeviationEnabled(PAR_SC_ShapeDeviationEnabled src)
            : base(src)
        {
        }

        static PAR_SC_ShapeDeviationEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_SC_ShapeDeviationEnabled));
        }
    }

    /// <summary>
    /// Containment and serialization are tied to LabelSkewExtract here rather than to
    /// InspectionBase.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.Algorithms.LabelSkewExtract))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Algorithms.LabelSkewExtract))]
    public class PAR_LS_ConsistencyEnabled : PARAtomSimpleValue<PARCOMPANION_LS_ConsistencyEnabled, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }
        [PSerializableAttribute]
        [PSerializedAs("ConsistencyEnabled")]
        [LocalizedCategoryAttribute(3718, 1, "@Check Consistency")]
        public bool _ConsistencyEnabled
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// The consistency check defaults to enabled.
        /// </summary>
        public PAR_LS_ConsistencyEnabled()
        {
            _Value = true;
        }

        public PAR_LS_ConsistencyEnabled(PAR_LS_ConsistencyEnabled src)
            : base(src)
        {
        }

        static PAR_LS_ConsistencyEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_LS_ConsistencyEnabled));
        }
    }

    /// <summary>
    /// Carries only ContainmentInheritable, with no PSerializableIfContainedBy, and its _Button has
    /// no PSerializable attribute.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FReg_LearnAreaButton : PARAtom_Button<PARCOMPANION_FReg_LearnAreaButton>
    {
        /// <summary>
        /// Overriding _Button lets this type attach its own caption and category attributes while
        /// storage stays in the inherited _InternalButton.
        /// </summary>
        [CommandButtonAppearanceAttribute(3383, 0, "@Learn")]
        [LocalizedCategoryAttribute(3439, 1, "@Check Feature Area")]
        public override ButtonProperty _Button
        {
            get
            {
                return _InternalButton;
            }
            set
            {
                _InternalButton = value;
            }
        }

        /// <summary>
        /// Adds nothing to base construction, so the button keeps whatever behaviour the base gives
        /// it, unlike the two select-measure buttons below.
        /// </summary>
        public PAR_FReg_LearnAreaButton()
            : base()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public PAR_FReg_LearnAreaButton(PAR_FReg_LearnAreaButton src)
            : base(src)
        {
        }

        static PAR_FReg_LearnAreaButton()
        {
            PARLibraryElement.initStatic(typeof(PAR_FReg_LearnAreaButton));
        }
    }



    /// <summary>
    /// Holds an InspectionUpdateCommands.FillMode enum instead of a bool, stored under "FillMode".
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FH_FillMode : PARAtomSimpleValue<PARCOMPANION_FH_FillMode, InspectionUpdateCommands.FillMode>
    {
        [PSerializable]
        [PSerializedAs("FillMode")]
        [LocalizedCategory(3789, 0, "@Setup")]
        public InspectionUpdateCommands.FillMode _FillMode
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_FH_FillMode()
        {
            // A fresh parameter starts at FillMode.FromInside.
            _Value = InspectionUpdateCommands.FillMode.FromInside;
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public PAR_FH_FillMode(PAR_FH_FillMode src)
            : base(src)
        {
        }

        static PAR_FH_FillMode()
        {
            PARLibraryElement.initStatic(typeof(PAR_FH_FillMode));
        }

        /// <summary>
        /// For an enum, == compares the underlying values, so two names sharing one value count as
        /// equal.
        /// </summary>
        protected override bool ValueEquals(InspectionUpdateCommands.FillMode rhs)
        {
            return _Value == rhs;
        }
    }

    /// <summary>
    /// Stored as "FillEdgeCorrection", while the property is named _FillEdgeCorrectionEnabled.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_FH_EdgeCorrectionEnabled : PARAtomSimpleValue<PARCOMPANION_FH_EdgeCorrectionEnabled, bool>
    {

        protected override bool ValueEquals(bool rhs)
        {
            return _Value == rhs;
        }
        [PSerializableAttribute]
        [PSerializedAs("FillEdgeCorrection")]
        [LocalizedCategoryAttribute(3789, 0, "@Setup")]
        public bool _FillEdgeCorrectionEnabled
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_FH_EdgeCorrectionEnabled()
        {
            // Edge correction defaults to on.
            _Value = true;
        }

        public PAR_FH_EdgeCorrectionEnabled(PAR_FH_EdgeCorrectionEnabled src)
            : base(src)
        {
        }

        static PAR_FH_EdgeCorrectionEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_FH_EdgeCorrectionEnabled));
        }
    }


    /// <summary>
    /// A toggle button whose ButtonProperty is serialized under "SelectMeasureButton" through the
    /// overridden _Button.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_DI_SelectMeasure1 : PARAtom_Button<PARCOMPANION_DI_SelectMeasure1>
    {
        [PSerializableAttribute]
        [PSerializedAs("SelectMeasureButton")]
        [LocalizedCategory(3789, 0, "@Setup")]
        [CommandButtonAppearance(2531, 1, "@Select Inspection")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }

        public PAR_DI_SelectMeasure1()
            : base()
        {
            // Reading _Button goes through the override to _InternalButton, so these two lines
            // need the base constructor to have set it already.
            _Button._Behavior = ButtonBehavior.Toggle;
            _Button._UnpressWhenUnselected = true;
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        public PAR_DI_SelectMeasure1(PAR_DI_SelectMeasure1 src)
            : base(src)
        {
            // Applied again after base(src), so every copy ends up with Toggle behaviour and
            // _UnpressWhenUnselected true, whatever the source button had.
            _Button._Behavior = ButtonBehavior.Toggle;
            _Button._UnpressWhenUnselected = true;
        }

        static PAR_DI_SelectMeasure1()
        {
            PARLibraryElement.initStatic(typeof(PAR_DI_SelectMeasure1));
        }

        /// <summary>
        /// Passes msg to the property description companion as a display-name override; the
        /// button's state and stored name are not changed here.
        /// </summary>
        public void SetDisplayName(Selmerix.Localization.Msg msg)
        {
            _PropertyDescriptionCompanion.SetOverrideDisplayName(msg);
        }

        /// <summary>
        /// Browsable(false) keeps this out of the property grid. It forwards to _Button._IsPressed,
        /// so this property and the button share one flag.
        /// </summary>
        [Browsable(false)]
        public bool _IsPressed
        {
            get { return _Button._IsPressed; }
            set { _Button._IsPressed = value; }
        }
    }

    /// <summary>
    /// Mirrors PAR_DI_SelectMeasure1, but its _Button carries no PSerializable or PSerializedAs
    /// attribute.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_DI_SelectMeasure2 : PARAtom_Button<PARCOMPANION_DI_SelectMeasure2>
    {
        [CommandButtonAppearance(2531, 1, "@Select Inspection")]
        [LocalizedCategory(3789, 0, "@Setup")]
        public override ButtonProperty _Button
        {
            get { return _InternalButton; }
            set { _InternalButton = value; }
        }

        public PAR_DI_SelectMeasure2()
            : base()
        {
            // Same setup as the first select-measure button, and again it needs _InternalButton to
            // be set before it runs.
            _Button._Behavior = ButtonBehavior.Toggle;
            _Button._UnpressWhenUnselected = true;
        }


        /// <summary>
        /// Copy constructor.
        /// </summary>
        public PAR_DI_SelectMeasure2(PAR_DI_SelectMeasure2 src)
            : base(src)
        {
            // Applied again after copying, so a copy always comes out as a toggle whatever the
            // source had.
            _Button._Behavior = ButtonBehavior.Toggle;
            _Button._UnpressWhenUnselected = true;
        }

        static PAR_DI_SelectMeasure2()
        {
            PARLibraryElement.initStatic(typeof(PAR_DI_SelectMeasure2));
        }

        /// <summary>
        /// Same display-name override path as PAR_DI_SelectMeasure1.SetDisplayName.
        /// </summary>
        public void SetDisplayName(Selmerix.Localization.Msg msg)
        {
            _PropertyDescriptionCompanion.SetOverrideDisplayName(msg);
        }

        /// <summary>
        /// Hidden from the grid; it reads and writes the flag held by _Button.
        /// </summary>
        [Browsable(false)]
        public bool _IsPressed
        {
            get { return _Button._IsPressed; }
            set { _Button._IsPressed = value; }
        }
    }



    /// <summary>
    /// Containment and serialization are tied to the Angle and ClosureAngle measurements instead of
    /// InspectionBase.
    /// </summary>
    [PSerializableIfContainedBy(typeof(PARGroup),
        typeof(InspectionManagerLib.Measurements.Angle),
        typeof(InspectionManagerLib.Measurements.ClosureAngle))]
    [ContainmentInheritable(typeof(PARGroup),
        typeof(InspectionManagerLib.Measurements.Angle),
        typeof(InspectionManagerLib.Measurements.ClosureAngle))]
    public class PAR_AI_CenterlineReg : PARAtomSimpleValue<PARCOMPANION_AI_CenterlineReg, InspectionUpdateCommands.AngleCenterlineReg>
    {
        /// <summary>
        /// Compares the enum values by ==, in the same way as PAR_FH_FillMode.
        /// </summary>
        protected override bool ValueEquals(InspectionUpdateCommands.AngleCenterlineReg rhs)
        {
            return _Value == rhs;
        }

        /// <summary>
        /// Stored as "AngleCenterlineReg", while the property is _CenterlineRegistration.
        /// </summary>
        [PSerializable]
        [PSerializedAs("AngleCenterlineReg")]
        [LocalizedCategory(3789, 0, "@Setup")]
        public InspectionUpdateCommands.AngleCenterlineReg _CenterlineRegistration
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_AI_CenterlineReg()
        {
            // Centreline registration defaults to AngleCenterlineReg.Inside.
            _Value = InspectionUpdateCommands.AngleCenterlineReg.Inside;
        }

        /// <summary>
        /// As with the other copy constructors, the Inside default is not applied; the value comes
        /// from base(src).
        /// </summary>
        public PAR_AI_CenterlineReg(PAR_AI_CenterlineReg src)
            : base(src)
        {
        }

        static PAR_AI_CenterlineReg()
        {
            PARLibraryElement.initStatic(typeof(PAR_AI_CenterlineReg));
        }
    }

}
