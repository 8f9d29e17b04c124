using System.Diagnostics.CodeAnalysis;
using Misc.Exceptions;
using Misc.Serialization;
using PSerialization;
using PSerialization.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;

namespace ParameterLibrary
{
    /// <summary>
    /// This parameter holds the Lighting Technique that is used when 
    /// merging SD Line Scans together.
    /// 
    /// Each technique represents a different filtering algorithm
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.Algorithms.SplitDetection))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Algorithms.SplitDetection))]
    public class PAR_SD_LightingTechnique : PARAtomSimpleValue<PARCOMPANION_SD_LightingTechnique, SD_LightingTechnique>
    {
        static PAR_SD_LightingTechnique()
        {
            // The static constructor hands this type to PARLibraryElement.initStatic before any
            // instance is created, so that type-level setup is done once per type.
            PARLibraryElement.initStatic(typeof(PAR_SD_LightingTechnique));
        }

        /*
         *********************************************************
         *********************************************************
         * Properties 
         ********************************************************* 
         *********************************************************/

        #region -------- Property SD_LightingTechnique

        [PSerializable, SuppressMessage("ReSharper", "ConvertToAutoProperty")]
        [PSerializedAs("SD_LightingTechnique"), System.ComponentModel.Category("@Inspection Setup")]
        public SD_LightingTechnique _LightingTechnique
        {
            // The property is only a serialized alias for _Value under the name
            // "SD_LightingTechnique"; reads and writes go straight through, so the stored name
            // must stay stable for saved data to load.
            get { return _Value; }
            set { _Value = value; }
        }

        #endregion


        /*************************************************************************/
        /*          Methods                                                      */
        /*************************************************************************/

        /// <summary>
        /// Default constructor, uses the default value
        /// </summary>
        public PAR_SD_LightingTechnique()
        {
            // A new parameter starts as NonOverlapping; the copy constructor leaves the value to
            // the base and never applies this default.
            _Value = SD_LightingTechnique.NonOverlapping;
        }


        /// <summary>
        /// Copy constructor, copies a PAR_SD_LightingTechnique
        /// </summary>
        /// <param name="src">PAR_SD_LightingTechnique to make a copy of.</param>
        public PAR_SD_LightingTechnique(PAR_SD_LightingTechnique src)
            : base(src)
        {
        }


        /// <summary>
        /// Queries if the values of the this object and the rhs object are equal.
        /// </summary>
        /// <param name="rhs">The RHS.</param>
        /// <returns>
        /// 	<c>true</c> if the values are equal; otherwise, <c>false</c>.
        /// </returns>
        protected override bool ValueEquals(SD_LightingTechnique rhs)
        {
            // Equality is plain enum equality, so two parameters match only when they hold the
            // same technique.
            return _Value == rhs;
        }

    }
}
