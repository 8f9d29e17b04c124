using System.ComponentModel;

using PSerialization.Attributes;

using Misc.Attributes;

using SmartPropertyGridExtendedLib.Attributes;

using Selmerix.Localization;


namespace ParameterLibrary
{
    /// <summary>
    /// PAR_ExtractionTechnique
    /// Defines the technique to be used for property grid display of
    ///  values.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_ExtractionTechnique : PARAtomSimpleValue<PARCOMPANION_ExtractionTechnique, ExtractionTechnique>
    {
        /// <summary>
        /// Direct enum equality, used to decide whether the technique differs from a given value.
        /// </summary>
        protected override bool ValueEquals(ExtractionTechnique rhs)//override for enum for local values, as ValueEquals<> comparison doesn't work
        {
            return _Value == rhs;
        }
        #region public properties

        [PSerialization.Attributes.PSerializedAs("ExtractionTechnique")]
        [PSerializable]
        [Category("@Inspection Setup")]
        public ExtractionTechnique _ExtractionTechnique
        {
            get
            {
                return base._Value;
            }

            set
            {
                base._Value = value;
            }
        }

        #endregion
        #region constructors
        public PAR_ExtractionTechnique()
        {
            // New instances use circular extraction by default.
            _Value = ExtractionTechnique.Circular;	//default value
        }
		/// <summary>
		/// The base class copies the technique value from the source parameter.
		/// </summary>
		public PAR_ExtractionTechnique(PAR_ExtractionTechnique src)	//NEEDED	//copy constructor to support copy
            : base(src)
        {
        }
        #endregion


        /// <summary>
        /// Registers this type's metadata when the class is first used.
        /// </summary>
        static PAR_ExtractionTechnique()
        {
 			PARLibraryElement.initStatic(typeof(PAR_ExtractionTechnique));
       }
      

 
    }
}
