/*
 * Provides a parameter that holds an inspection code type and shows it as the serialized
 * "CodeType" property under the "@Inspection Setup" category. New instances start at
 * CodeType.None, the copy constructor passes src to the base, and equality is a plain enum
 * comparison.
 */
using System.ComponentModel;
using Misc;
using Misc.Drawing;
using Misc.Serialization;
using Misc.StateManagement;
using RemoteClassLib;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib;
using SmartPropertyGridExtendedLib.Attributes;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CodeType : PARAtomSimpleValue<PARCOMPANION_CodeType, RemoteClassLib.InspectionUpdateCommands.CodeType>
    {
        #region public parameters

        [PSerializable]
        [PSerializedAs( "CodeType" )]
        [Category( "@Inspection Setup" )]
        public RemoteClassLib.InspectionUpdateCommands.CodeType _CodeType
        {
            // Reads and writes go through the base _Value, so assignments get the base class's
            // change handling.
            get { return _Value; }
            set { _Value = value; }
        }

        #endregion

        public PAR_CodeType()
        {
            _Value = RemoteClassLib.InspectionUpdateCommands.CodeType.None;
        }

        public PAR_CodeType( PAR_CodeType src ) : base( src )
        {
        }

        static PAR_CodeType()
        {
            // Runs once per type before first use, passing this concrete type to the shared static
            // setup.
            initStatic( typeof( PAR_CodeType ) );
        }

        protected override bool ValueEquals( CodeType rhs )
        {
            // Enum values compare by value, so == is enough here.
            return ( _Value == rhs );
        }
    }
}
