using System;
using System.Linq;
using Misc;
using Misc.Attributes;
using Misc.Collections;
using Misc.Copying;
using Misc.StateManagement;
using ParameterLib.RetroSpec;
using PropertyDescriptionCompanion;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;

#region dox
/*doc:overview
 <overview_doc>
   <assembly_doc_block>
     <abstract>
       PS parameter which puts highest level of statements for if/then/else in the inspection.
       When the value of this parameter is 'then', then all parameters in the 'then' path are used.
       When the value of this parameter is 'else', then all parameters in the 'else' path are used.
     </abstract>
   </assembly_doc_block>
 </overview_doc>
*/
#endregion dox

namespace ParameterLibrary
{
    /// <summary>
    /// PS parameter which puts highest level of statements for if/then/else in the inspection.
    /// When the value of this parameter is 'then', then all parameters in the 'then' path are used.
    /// When the value of this parameter is 'else', then all parameters in the 'else' path are used.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_IfThenBranch : PARAtomSelectableListWithRetroSpec<PARCOMPANION_IfThenBranch, IfThenBranch>
    {
        /// <summary>
        /// Enum values compare by value, so reference and value equality coincide.
        /// </summary>
        protected override bool ItemValueEquals(IfThenBranch lhs, IfThenBranch rhs)
        {
            return lhs == rhs;
        }

        public SelectableListWithRetroSpec<IfThenBranch> _ExecutedBranch
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }

        /// <summary>
        /// Rebuilds items and mappings from scratch; the copy constructor calls it too, so copied
        /// items are replaced by the full enum list.
        /// </summary>
        private void Populate()
        {
            _Value.ClearMappings();
            _Value.Clear();
            foreach (IfThenBranch enumValue in Enum.GetValues(typeof(IfThenBranch)))
            {
                // The mapping is set before Add, so _Value.Count is the index the enum value is
                // about to take; e.g. the first value gets index 0 and maps to its own integer.
                _Value.SetRetroSpecValueForListIndex(_Value.Count, (int)enumValue);
                _Value.Add(enumValue);
            }

            // Chart value 1 is drawn as a good bar and 2 as an error bar.
            _Value.SetDisplayedBarStatusForValue(1m, RetroBarStatus.Good);
            _Value.SetDisplayedBarStatusForValue(2m, RetroBarStatus.Error);
            // The parameter's own line and limit line are hidden; 0.5 and 2.1 are passed as the
            // display range around values 1 and 2.
            _Value.Presentation = new RetroSpecParameterPresentation(
                RetroSpecParameterHiding.HideParameter | RetroSpecParameterHiding.HideLimitLine,
                0.5,
                2.1);
        }

        public PAR_IfThenBranch()
            : base()
        {
            Populate();
        }

        public PAR_IfThenBranch(PAR_IfThenBranch src)
            : base(src)
        {
            Populate();
        }

        static PAR_IfThenBranch()
        {
            PARLibraryElement.initStatic(typeof(PAR_IfThenBranch));
        }

        protected override ParameterChangeLogging.ChangeLogValueList CreateChangeLogValues()
        {
            // No change log entries are produced for this parameter.
            return ParameterChangeLogging.ChangeLogValueList.Empty;
        }
    }
}

namespace ParameterLibrary
{
    /// <summary>
    /// The branch an if/then/else inspection runs; the values are what the retro spec charts.
    /// </summary>
    public enum IfThenBranch
    {
        Then = 1,
        Else = 2,
    }
}
