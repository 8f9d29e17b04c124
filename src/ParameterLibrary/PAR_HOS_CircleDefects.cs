/*
 * Holds a single HOS_CircleDefectsOptions value that defaults to OVERLAY, is shown under
 * @Inspection Setup and is serialized as CircleDefects. Storage, change handling and copying come
 * from PARAtomSimpleValue; this class supplies the equality test, the public property, the default
 * value and the static setup call.
 */
#define XEQ_HOS
using System.ComponentModel;
using Misc;
using Misc.Attributes;
using Misc.Copying;
using Misc.StateManagement;
using PropertyDescriptionCompanion;
using PSerialization;
using PSerialization.Attributes;
using SmartPropertyGridExtendedLib.Attributes;
using RemoteClassLib;
using static RemoteClassLib.InspectionUpdateCommands;

#region dox
/*doc:overview
 <overview_doc>
   <assembly_doc_block>
     <abstract>
       PS parameter which sets circle defects mode.
     </abstract>
   </assembly_doc_block>
 </overview_doc>
*/
#endregion dox

namespace ParameterLibrary
{
    /// <summary>
    /// PS parameter which sets circle defects mode.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_HOS_CircleDefects : PARAtomSimpleValue<PARCOMPANION_HOS_CircleDefects, HOS_CircleDefectsOptions>
    {
        protected override bool ValueEquals(HOS_CircleDefectsOptions rhs)
        {
            // Enum values compare by their underlying number.
            return _Value == rhs;
        }

        [PSerializedAs("CircleDefects")]
        [PSerializable]
        [Category("@Inspection Setup")]
        public HOS_CircleDefectsOptions _CircleDefects
        {
            get
            {
                return _Value;
            }

            set
            {
                // Writes go through the base _Value, which is where the value is stored.
                _Value = value;
            }
        }

        public PAR_HOS_CircleDefects()
            : base()
        {
            // Only new instances get this default; the copy constructor leaves the value to
            // base(src).
            _Value = HOS_CircleDefectsOptions.OVERLAY;
        }

        public PAR_HOS_CircleDefects(PAR_HOS_CircleDefects src)
            : base(src)
        {
        }

        static PAR_HOS_CircleDefects()
        {
            // A static constructor runs once per type, before first use, and hands this type to
            // PARLibraryElement.initStatic.
            PARLibraryElement.initStatic(typeof(PAR_HOS_CircleDefects));
        }
    }
}
