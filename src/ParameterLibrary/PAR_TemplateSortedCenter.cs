/*
 * Defines a boolean parameter for inspections, grouped under BMID and serialized as
 * "TemplateSortedCenter". It starts as true. The public property and ValueEquals both work
 * directly on the base class's _Value.
 */
using System.ComponentModel;

using Misc.Copying;
using Misc.Reflection;
using Misc.PropertyDescriptionCompanion;
using Misc.Attributes;

using PSerialization.Attributes;
using PSerialization;

using SmartPropertyGridExtendedLib.Attributes;

using ParameterLib;

using InspectionManagerLib;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TemplateSortedCenter : PARAtomSimpleValue<PARCOMPANION_TemplateSortedCenter, bool>
    {
        /// <summary>
        /// Plain equality is enough to compare two bools.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
        {
            return this._Value == rhs;
        }

        #region Properties for Group

        [Category("`BMID")]
        [PSerializable]
        [PSerializedAs("TemplateSortedCenter")]
        [OptionalViewRoot("@BMID")]
        public bool _TemplateSortedCenter
        {
            get { return this._Value; }
            set { this._Value = value; }
        }

        #endregion

        public PAR_TemplateSortedCenter()
            : base() {
            // New instances start as true. The copy constructor does not set this.
            this._Value = true;
        }

        /// <summary>
        /// Relies on the base copy constructor alone. It does not apply the default of true.
        /// </summary>
        public PAR_TemplateSortedCenter(PAR_TemplateSortedCenter src)
            : base(src) { }

        static PAR_TemplateSortedCenter()
        {
            // Static setup for the type, run once before its first use.
            PARLibraryElement.initStatic(typeof(PAR_TemplateSortedCenter));
        }
    }
}
