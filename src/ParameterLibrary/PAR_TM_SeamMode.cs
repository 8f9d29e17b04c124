/*
 * Wraps a single TM_SeamMode value as a parameter element. The base class stores the value in
 * _Value, and the _SeamMode property exposes that same storage for serialization under the name
 * SeamMode. Equality is a plain == comparison on the value. The static constructor passes the type
 * to PARLibraryElement before the first instance is created.
 */
using System.Windows.Forms;
using PSerialization.Attributes;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;
using SmartPropertyGridExtendedLib.Attributes;
using InspectionManagerLib;

namespace ParameterLibrary
{
    #region Companion //========================================================

    #region Boundify //------------------------------------
    #region Externals //-----------------------

    #endregion Externals //--------------------

    #region Internals //-----------------------

    #endregion Internals //--------------------


    #endregion Boundify //---------------------------------

    //USER_ELEMENT_START-----------------------------------------;
    //USER_ELEMENT_END-------------------------------------------;
    #endregion Companion //=====================================================

    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_TM_SeamMode : PARAtomSimpleValue<PARCOMPANION_TM_SeamMode, TM_SeamMode>
    {
        #region Properties //==================================================

        /// <summary>
        /// The getter and setter work directly on the inherited _Value, so the serialized property
        /// and the base value are one storage, with no separate field.
        /// </summary>
        [PSerializedAs("SeamMode")]
        [PSerializable]
        public TM_SeamMode _SeamMode
        {
            get => _Value;
            set => _Value = value;
        }

        #endregion Properties //===============================================

        #region ValueModified //==============================================

        /// <summary>
        /// Overrides the base equality check with == on the stored value against the candidate.
        /// </summary>
        protected override bool ValueEquals(TM_SeamMode rhs) =>
            _Value == rhs;

        #endregion ValueModified //============================================

        #region Construction //================================================

        public PAR_TM_SeamMode()
        {
            // A new parameter starts from the type's default value.
            _Value = default(TM_SeamMode);
        }

        /// <summary>
        /// All state copying is left to the base constructor, because this class declares no fields
        /// of its own.
        /// </summary>
        public PAR_TM_SeamMode(PAR_TM_SeamMode src)
            : base(src)
        {
        }

        //USER_HEADERS_START-----------------------------------------;
        //USER_HEADERS_END-------------------------------------------;

        #region PARLibraryElement Overrides //-------------------

        static PAR_TM_SeamMode()
        {
            // Runs once, before the first instance or static member access, and hands this
            // concrete type to the shared static setup.
            PARLibraryElement.initStatic(typeof(PAR_TM_SeamMode));
        }

        #endregion PARLibraryElement Overrides //--------------

        #endregion Construction //=============================================



    }
}
