/*
 * Holds which measure locations to show, as an inspection parameter that starts at showing the
 * selected measures. It is serialized under the name "SelectShowMeasures".
 */
using System;

using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

using static RemoteClassLib.InspectionUpdateCommands;

using InspectionManagerLib;

namespace ParameterLibrary
{
    /// <summary>
    /// Uses the same containment and serialization rules as the reporting-mode parameter: a
    /// PARGroup or an inspection container.
    /// </summary>
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_SelectShowMeasures : PARAtomSimpleValue<PARCOMPANION_SelectShowMeasures,MeasureLocationsSelection>
    {

        ////////////////////////////////////
        #region Attribute Accessors

        [PSerializable]
        [PSerializedAs("SelectShowMeasures")]
        public MeasureLocationsSelection _SelectShowMeasures { get { return _Value; } set { _Value = value; } }

        #endregion

        ////////////////////////////////////
        #region Constructors

        public PAR_SelectShowMeasures() { _Value = MeasureLocationsSelection.ShowSelectedMeasures; }
        public PAR_SelectShowMeasures(PAR_SelectShowMeasures src) : base(src) { }

        /// <summary>
        /// Passes this type to the shared static setup once, before its first use.
        /// </summary>
        static PAR_SelectShowMeasures() { initStatic(typeof(PAR_SelectShowMeasures)); }

        /// <summary>
        /// Compares the stored selection with the given value by equality.
        /// </summary>
        protected override bool ValueEquals(MeasureLocationsSelection rhs) {
            return _Value == rhs;
        }
        #endregion
    }
}
