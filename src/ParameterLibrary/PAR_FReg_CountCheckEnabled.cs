/*
 * Holds one boolean parameter, false by default, that is serialized as "CountCheckingEnabled" and
 * kept in the base class's _Value. It adds a method that returns its current display name.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Misc.Attributes;
using InspectionManagerLib;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_FReg_CountCheckEnabled : PARAtomSimpleValue<PARCOMPANION_FReg_CountCheckEnabled, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return this._Value == rhs;
        }

        [PSerializable]
        [LocalizedCategory(6450, 1, "@Check Cluster Count")]
        [PSerializedAs("CountCheckingEnabled")]
        public bool _CountCheckEnabled
        {
            get { return this._Value; }
            set { this._Value = value; }
        }


        /// <summary>
        /// Runs once per type, before first use, to register the type through initStatic.
        /// </summary>
        static PAR_FReg_CountCheckEnabled()
        {
            PARLibraryElement.initStatic(typeof(PAR_FReg_CountCheckEnabled));
        }

        public PAR_FReg_CountCheckEnabled()
            : base()
        {
            this._Value = false;
        }

        public PAR_FReg_CountCheckEnabled(PAR_FReg_CountCheckEnabled src)
            : base(src)
        {
        }

        /// <summary>
        /// Delegates to the base member _PropertyDescriptionCompanion, and adds no logic of its
        /// own.
        /// </summary>
        public string GetCurrentDisplayName()
        {
            return this._PropertyDescriptionCompanion.GetCurrentDisplayName();
        }
    }
}
