/*
 * Holds an HOD_OvalSpeedScaling enum value as a serializable parameter. It is persisted and
 * inherited only when contained by a PARGroup or an InspectionBase. The value lives in the base
 * class's _Value, and the public property wraps it for serialization and the property grid. New
 * instances start at n512, copies take their value from the source through the base copy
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
    public class PAR_HOD_OvalSpeedScaling : PARAtomSimpleValue<PARCOMPANION_HOD_OvalSpeedScaling, RemoteClassLib.InspectionUpdateCommands.HOD_OvalSpeedScaling>
        {

        /// <summary>
        /// Enum equality, so two parameters match exactly when they hold the same member.
        /// </summary>
        protected override bool ValueEquals(RemoteClassLib.InspectionUpdateCommands.HOD_OvalSpeedScaling rhs)
            {
            return _Value == rhs;
            }

        /// <summary>
        /// The serialized name is given explicitly, so it does not follow the C# property name.
        /// </summary>
        [PSerializable]
        [PSerializedAs("OvalSpeedScaling")]
        [LocalizedCategory(3745, 0, "@Advanced Settings")]
        public RemoteClassLib.InspectionUpdateCommands.HOD_OvalSpeedScaling _OvalSpeedScaling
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

        public PAR_HOD_OvalSpeedScaling()
            {
            _Value = RemoteClassLib.InspectionUpdateCommands.HOD_OvalSpeedScaling.n512;
            }

        public PAR_HOD_OvalSpeedScaling( PAR_HOD_OvalSpeedScaling src)
            : base(src)
            {
            }

        /// <summary>
        /// Runs once for this type, before its first use.
        /// </summary>
        static PAR_HOD_OvalSpeedScaling()
            {
            PARLibraryElement.initStatic(typeof(PAR_HOD_OvalSpeedScaling));
            }

        }
    }
