/*
 * Holds one on/off flag for showing segments, starting false, serialized as ShowSegments and shown
 * in the Setup category. The value lives in the simple-value base, _ShowSegments only forwards to
 * it, and the attributes allow the type only inside a parameter group or an inspection.
 */
using System;
using Misc.Attributes;
using Misc.Text;
using PSerialization.Attributes;
using RemoteClassLib;
using SmartPropertyGridExtendedLib.Attributes;
using Selmerix.Localization;

namespace ParameterLibrary
{
    [ContainmentInheritable(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
    [PSerializableIfContainedBy(typeof (PARGroup), typeof (InspectionManagerLib.InspectionBase))]
    public class PAR_FHS_ShowSegmentClassification : PARAtomSimpleValue<PARCOMPANION_FHS_ShowSegmentClassification, Boolean>
    {
        override protected bool ValueEquals(bool rhs)
        {
            return this._Value == rhs;
        }

        [LocalizedCategory(3789, 0, "@Setup", new object[] { })]
        [PSerializedAs("ShowSegments")]
        [PSerializable]        
        public Boolean _ShowSegments
        {
            get { return _Value; }
            set { this._Value = value; }
        }

        public PAR_FHS_ShowSegmentClassification()
        {
            this._Value = false;
        }

        public PAR_FHS_ShowSegmentClassification(PAR_FHS_ShowSegmentClassification src) : base(src)
        {
        }


        static PAR_FHS_ShowSegmentClassification()
        {
            // Runs once per type, registering it with the parameter library before the class is
            // first used.
            PARLibraryElement.initStatic(typeof (PAR_FHS_ShowSegmentClassification));
        }
    }
}
