/*
 * Holds one boolean parameter that can be contained by a PARGroup or an InspectionBase and is
 * marked serializable, under the name PlotRetroSpecValue, when it is contained by one of those
 * types. The public property reads and writes the base value directly, and equality compares only
 * that value. Names of recorded values are passed straight through to the companion.
 */
using PSerialization;
using PSerialization.Attributes;
using Misc;
using System.Windows;
using System.Drawing.Design;
using Selmerix.Localization;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_PlotRetroSpecValue : PARAtomSimpleValue<PARCOMPANION_PlotRetroSpecValue, bool>
    {
        /// <summary>
        /// Two instances count as equal exactly when their booleans match, with no other state
        /// taking part.
        /// </summary>
        protected override bool ValueEquals(bool rhs) { return _Value == rhs; }

        [PSerializable()]
        [PSerializedAs("PlotRetroSpecValue")]
        public bool _PlotRetroSpecValue
        {
            get { return _Value; }
            set { _Value = value; }
        }
        
        static PAR_PlotRetroSpecValue() { PARLibraryElement.initStatic(typeof(PAR_PlotRetroSpecValue)); }
        //>------------------------------------------------------------------
        public PAR_PlotRetroSpecValue() : base() 
        {
             // New instances start with plotting off; the copy constructor leaves the value to the
             // base copy.
             _Value = false;
        }
        //>------------------------------------------------------------------
        public PAR_PlotRetroSpecValue(PAR_PlotRetroSpecValue src) : base(src) { }
        //>------------------------------------------------------------------
        public void SetNamesOfRecordedValues(params MsgF[] names)
        {
            // The names are forwarded unchanged, and a call with no arguments passes an empty
            // array.
            _PropertyDescriptionCompanion.SetNameOfRecordedValues(names);
        }    
    }
}
