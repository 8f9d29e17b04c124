/*
 * Holds a single HOS_ShowScratchesOptions value that defaults to SHOW_LG, is shown under
 * @Inspection Setup and is serialized as ShowScratches. Storage, change handling and copying come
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
       PS parameter which turns show scratches on or off.
     </abstract>
   </assembly_doc_block>
 </overview_doc>
*/
#endregion dox

namespace ParameterLibrary
{
    /// <summary>
    /// PS parameter which turns show scratches on or off.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_HOS_ShowScratches : PARAtomSimpleValue<PARCOMPANION_HOS_ShowScratches, HOS_ShowScratchesOptions>
    {
        protected override bool ValueEquals(HOS_ShowScratchesOptions rhs)
        {
            // Enum values compare by their underlying number.
            return _Value == rhs;
        }

        [PSerializedAs("ShowScratches")]
        [PSerializable]
        [Category("@Inspection Setup")]
        public HOS_ShowScratchesOptions _ShowScratches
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

        public PAR_HOS_ShowScratches()
            : base()
        {
            // Only new instances get this default; the copy constructor leaves the value to
            // base(src).
            _Value = HOS_ShowScratchesOptions.SHOW_LG;
        }

        public PAR_HOS_ShowScratches(PAR_HOS_ShowScratches src)
            : base(src)
        {
        }

        static PAR_HOS_ShowScratches()
        {
            // A static constructor runs once per type, before first use, and hands this type to
            // PARLibraryElement.initStatic.
            PARLibraryElement.initStatic(typeof(PAR_HOS_ShowScratches));
        }
    }
}
