/*
 * Holds a single on/off flag that defaults to true, is shown under the localized @Advanced
 * Settings category and is serialized as RestrictToOval. Storage, change handling and copying come
 * from PARAtomSimpleValue; this class supplies the equality test, the public property, the default
 * value and the static setup call.
 */
#define XEQ_HOS
using System;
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
       PS parameter which turns restrict to oval on or off.
     </abstract>
   </assembly_doc_block>
 </overview_doc>
*/
#endregion dox

namespace ParameterLibrary
{
    /// <summary>
    /// PS parameter which turns restrict to oval on or off.
    /// </summary>
    [ContainmentInheritable(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof(PARGroup), typeof(InspectionManagerLib.InspectionBase))]
    public class PAR_HOS_RestrictToOval : PARAtomSimpleValue<PARCOMPANION_HOS_RestrictToOval, bool>
    {
        protected override bool ValueEquals(Boolean rhs)
        {
            // Plain boolean equality.
            return _Value == rhs;
        }

        [LocalizedCategory(3745, 0, "@Advanced Settings")]
        [PSerializable]
        [PSerializedAs("RestrictToOval")]
        public Boolean _RestrictToOval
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

        public PAR_HOS_RestrictToOval()
            : base()
        {
            // Only new instances start switched on; the copy constructor leaves the value to
            // base(src).
            _Value = true;
        }

        public PAR_HOS_RestrictToOval(PAR_HOS_RestrictToOval src)
            : base(src)
        {
        }

        static PAR_HOS_RestrictToOval()
        {
            // A static constructor runs once per type, before first use, and hands this type to
            // PARLibraryElement.initStatic.
            PARLibraryElement.initStatic(typeof(PAR_HOS_RestrictToOval));
        }
    }
}
