/*
 * Holds one boolean flag, false by default, that is serialized as "EmptyFullCheck" and is stored
 * in the base class's _Value. Its containment attributes name PARGroup and FillHeight.
 */
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using PSerialization;
using InspectionManagerLib;
using InspectionManagerLib.Algorithms;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(FillHeight))]
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(FillHeight))]
    public class PAR_FH_EmptyFull : PARAtomSimpleValue<PARCOMPANION_FH_EmptyFull, bool>
    {
        protected override bool ValueEquals(bool rhs)
        {
            return this._Value == rhs;
        }

        [PSerializable]
        [OptionalViewRoot("@Empty / Full")]
        [PSerializedAs("EmptyFullCheck")]
        public bool _EmptyFullCheck
        {
            get { return this._Value; }
            set { this._Value = value; }
        }


        /// <summary>
        /// Registers this type once through initStatic, before the type is first used.
        /// </summary>
        static PAR_FH_EmptyFull()
        {
            PARLibraryElement.initStatic(typeof(PAR_FH_EmptyFull));
        }

        public PAR_FH_EmptyFull()
            : base()
        {
            this._Value = false;
        }

        /// <summary>
        /// Sets no value here, so copying the flag is left to the base constructor.
        /// </summary>
        public PAR_FH_EmptyFull(PAR_FH_EmptyFull src)
            : base(src)
        {
        }
    }
}
