/*
 * Holds a single boolean parameter that is true by default. Equality is a direct comparison. The
 * value serializes under the name UseBestMatch.
 */
using PSerialization;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization.Attributes;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_HPR_UseBestMatch : PARAtomSimpleValue<PARCOMPANION_HPR_UseBestMatch, bool>
    {		
		/// <summary>
		/// Returns true only when rhs equals the held flag exactly.
		/// </summary>
		protected override bool ValueEquals(bool rhs)
		{
            return (_Value == rhs);
		}

        [PSerialization.Attributes.PSerializedAs("UseBestMatch")]
        [PSerializable]
        public bool _UseBestMatch
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>
        /// Starts as true, unlike the display flags in this library, which start as false.
        /// </summary>
        public PAR_HPR_UseBestMatch() { _Value = true; }
        public PAR_HPR_UseBestMatch(PAR_HPR_UseBestMatch src) : base(src) { }

        static PAR_HPR_UseBestMatch() { PARLibraryElement.initStatic(typeof(PAR_HPR_UseBestMatch)); }
    }
}
