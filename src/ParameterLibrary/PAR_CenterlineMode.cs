/*
 * Defines a CL_CenterlineMode parameter held in the inherited PARAtomSimpleValue slot and
 * described by PARCOMPANION_CenterlineMode. It is shown under the Centerline Settings category and
 * serialized as CenterlineMode.
 */
using System.ComponentModel;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using Selmerix.Localization;
using static RemoteClassLib.InspectionUpdateCommands;

namespace ParameterLibrary
{
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [ContainmentInheritableAttribute(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_CenterlineMode : PARAtomSimpleValue<PARCOMPANION_CenterlineMode, CL_CenterlineMode>
    {
        protected override bool ValueEquals(CL_CenterlineMode rhs)
        {
            return (_Value == rhs);
        }
        
        [PSerializable]
        [PSerializedAs("CenterlineMode")]
        [Category("@Centerline Settings")]
        public CL_CenterlineMode _CenterlineMode
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public PAR_CenterlineMode()
            : base()
        {
            // This is assigned after the base constructor has run, so it overrides anything base()
            // left in the slot, and a new instance reads CL_INSIDE_DIAMETER.
            _CenterlineMode = CL_CenterlineMode.CL_INSIDE_DIAMETER;
        }

        /// <summary>
        /// Adds nothing beyond base(src); any copying of the value happens there.
        /// </summary>
        public PAR_CenterlineMode(PAR_CenterlineMode src) : base(src) { }

        static PAR_CenterlineMode()
        {
            PARLibraryElement.initStatic(typeof(PAR_CenterlineMode));
        }
    }
}
