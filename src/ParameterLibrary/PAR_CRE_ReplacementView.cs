/*
 * Holds the current color-replacement view as a parameter. Unlike its sibling enhancement
 * parameters, it carries no serialization attributes, and its property is marked to skip
 * property-change notification and undo/redo appearance handling.
 */
using PSerialization;
using PSerialization.Attributes;

using static RemoteClassLib.InspectionUpdateCommands;

using InspectionManagerLib.Enhancements;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritableAttribute(typeof(InspectionManagerLib.Enhancements.EnhancementsBase))]
    public class PAR_CRE_ReplacementView : PARAtomSimpleValue<PARCOMPANION_CRE_ReplacementView,ColorReplacementView>
    {
        [NoNotifyOnPropertyChanged]
        [NoUndoRedoApplyAppearance]
        public ColorReplacementView _ColorReplacementView { get { return _Value; } set { _Value = value; } }

       

        ////////////////////////////////////
        #region Constructors

        public PAR_CRE_ReplacementView() { _Value = default(ColorReplacementView); }
        /// <summary>
        /// The parameterless constructor starts from the type's default value, while this copy
        /// constructor leaves copying to the base class.
        /// </summary>
        public PAR_CRE_ReplacementView(PAR_CRE_ReplacementView src) : base(src) { }

        static PAR_CRE_ReplacementView() { initStatic(typeof(PAR_CRE_ReplacementView)); }

        protected override bool ValueEquals(ColorReplacementView rhs) {
            return _Value == rhs;
        }
        #endregion
    }
}
