/*
 * Holds a boolean parameter, off by default, that is persisted and inherited only when contained
 * by a PARGroup or an InspectionBase. The value lives in the base class's _Value and is exposed
 * through one wrapping property. Copies take their value from the source through the base copy
 * constructor, and type setup is handed to PARLibraryElement.initStatic once.
 */
using Misc.Attributes;
using Misc.Reflection;
using Misc.Copying;
using System.Diagnostics.Contracts;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Selmerix.Localization;
using InspectionManagerLib;

namespace ParameterLibrary
    {
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionBase))]
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionBase))]
    public class PAR_HOD_ShowSelectedOvals2 : PARAtomSimpleValue<PARCOMPANION_HOD_ShowSelectedOvals2, bool>
        {

        /// <summary>
        /// Plain boolean comparison against the held value.
        /// </summary>
        protected override bool ValueEquals(bool rhs)
            {
            return _Value == rhs;
            }

        /// <summary>
        /// Serialized as "ShowSelectedOvals", a name that differs from the class name's trailing 2;
        /// the stored name comes from this attribute.
        /// </summary>
        [PSerializable]
        [PSerializedAs("ShowSelectedOvals")]
        [LocalizedCategory(3745, 0, "@Advanced Settings")]
        public bool _ShowSelectedOvals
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

        public PAR_HOD_ShowSelectedOvals2()
            {
            _Value = false;
            }

        public PAR_HOD_ShowSelectedOvals2( PAR_HOD_ShowSelectedOvals2 src)
            : base(src)
            {
            }

        /// <summary>
        /// Runs once for this type, before its first use.
        /// </summary>
        static PAR_HOD_ShowSelectedOvals2()
            {
            PARLibraryElement.initStatic(typeof(PAR_HOD_ShowSelectedOvals2));
            }

        }
    }
