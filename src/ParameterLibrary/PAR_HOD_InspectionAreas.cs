/*
 * Holds an HOD_InspectionAreas enum value as a serializable parameter. It is persisted and
 * inherited only when contained by a PARGroup or an InspectionBase. The value lives in the base
 * class's _Value, and the public property wraps it for serialization and the property grid. New
 * instances start at ExpectedPosition, copies take their value from the source through the base
 * copy constructor, and type setup is handed to PARLibraryElement.initStatic once.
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
    public class PAR_HOD_InspectionAreas : PARAtomSimpleValue<PARCOMPANION_HOD_InspectionAreas, RemoteClassLib.InspectionUpdateCommands.HOD_InspectionAreas>
        {

        /// <summary>
        /// Enum equality, so two parameters match exactly when they hold the same member.
        /// </summary>
        protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.HOD_InspectionAreas rhs)
            {
            return _Value == rhs;
            }

        /// <summary>
        /// The serialized name is given explicitly, so it does not follow the C# property name.
        /// </summary>
        [PSerializable]
        [PSerializedAs("InspectionAreas")]
        [LocalizedCategory(3745, 0, "@Advanced Settings")]
        public RemoteClassLib.InspectionUpdateCommands.HOD_InspectionAreas _InspectionAreas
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

        public PAR_HOD_InspectionAreas()
            {
            _Value = RemoteClassLib.InspectionUpdateCommands.HOD_InspectionAreas.ExpectedPosition;
            }

        public PAR_HOD_InspectionAreas( PAR_HOD_InspectionAreas src)
            : base(src)
            {
            }

        /// <summary>
        /// Runs once for this type, before its first use.
        /// </summary>
        static PAR_HOD_InspectionAreas()
            {
            PARLibraryElement.initStatic(typeof(PAR_HOD_InspectionAreas));
            }

        }
    }
