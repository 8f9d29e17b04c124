/*
 * Wraps a BinaryTechnique enum value as a simple-value parameter for binary enhancements.
 * _BinaryTechnique exposes the base _Value to serialization under the name BinaryTechnique. New
 * instances start at BinaryTechniqueAdaptive, copies go through the base copy constructor, and
 * ValueEquals compares enum values directly.
 */
namespace ParameterLibrary {
    using System.Drawing.Design;
    using Misc;
    using Misc.Reflection;
    using Misc.PropertyDescriptionCompanion;
    using ParameterLib;
    using InspectionManagerLib;
    using PSerialization.Attributes;
    using System.Xml.Serialization;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization;

    [ContainmentInheritable(typeof(InspectionManagerLib.Enhancements.BinaryEnhancement))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.Enhancements.BinaryEnhancement))]
    public class PAR_BinaryTechnique: PARAtomSimpleValue<PARCOMPANION_BinaryTechnique, BinaryTechnique> {

        /// <summary>
        /// The serialized name is given by PSerializedAs, independent of the property's own name.
        /// </summary>
        [PSerializable()]
        [PSerializedAs("BinaryTechnique")]
        public BinaryTechnique _BinaryTechnique {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_BinaryTechnique()
            : base() {
            // The enum member is written with its full path even though the using static directive
            // also brings BinaryTechnique into scope. This value is the default for every newly
            // built parameter.
            this._Value = RemoteClassLib.InspectionUpdateCommands.BinaryTechnique.BinaryTechniqueAdaptive;
        }

        public PAR_BinaryTechnique(PAR_BinaryTechnique src) : base(src) { }

        static PAR_BinaryTechnique() {
            // Registers the type through initStatic once, when the type is initialised.
            initStatic(typeof(PAR_BinaryTechnique));
        }

        /// <summary>
        /// Enum values compare by their underlying value, so two parameters holding the same
        /// technique compare equal.
        /// </summary>
        protected override bool ValueEquals(BinaryTechnique rhs) {
            return this._Value == rhs;
        }
    }
}
