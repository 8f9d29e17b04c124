/*
 * Holds one distance measure type setting as a parameter atom whose value lives in the base class
 * field _Value. The _DistanceMeasureType property reads and writes that field under the serialized
 * name "DistanceMeasureType". The default constructor starts the value at Chebychev, and the
 * static constructor passes the type to PARLibraryElement.initStatic.
 */
using PSerialization.Attributes;
using Misc.Attributes;
using System.Drawing.Design;
using SmartPropertyGridExtendedLib.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_DI_DistanceMeasureType : PARAtomSimpleValue<PARCOMPANION_DI_DistanceMeasureType, RemoteClassLib.InspectionUpdateCommands.DistanceMeasureType>
    {
        /// <summary>
        /// Value compare method that are overridden in derived classes
        /// </summary>
        protected override bool ValueEquals(DistanceMeasureType rhs)
        {
            // Enum values compare by their underlying numbers, so a member matches only itself.
            return ((_Value == rhs));
        }

        #region Parameters

        /// <summary>
        /// Distance measure type
        /// </summary>
        [PSerializableAttribute][PSerializedAsAttribute("DistanceMeasureType")]
        [LocalizedCategory(3789, 0, "@Setup")]
        public RemoteClassLib.InspectionUpdateCommands.DistanceMeasureType _DistanceMeasureType
        {
            get
            {
                return this._Value;
            }
            set
            {
                // The setter stores the value with no range check, so any value cast to the enum
                // is kept as is.
                this._Value = value;
            }
        }
        #endregion

        #region Construction

        /// <summary>
        /// Class constructor
        /// </summary>
        public PAR_DI_DistanceMeasureType()
        {
            // A newly built instance reports Chebychev until the property is set.
            _Value = DistanceMeasureType.Chebychev;
        }


        /// <summary>
        /// Copy constructor
        /// </summary>
        public PAR_DI_DistanceMeasureType(PAR_DI_DistanceMeasureType src)
            : base(src)
        {
        }
        #endregion

        static PAR_DI_DistanceMeasureType()
        {
            // C# runs this once per type, before the first instance is created or a static member
            // is used, so the type is registered before any use.
            PARLibraryElement.initStatic(typeof(PAR_DI_DistanceMeasureType));
        }

    }
}
