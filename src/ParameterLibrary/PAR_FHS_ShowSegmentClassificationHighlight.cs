/*
 * Holds one on/off flag for highlighting segments, starting false, serialized as
 * ShowSegmentsHighlight and shown in the Setup category. The value lives in the simple-value base,
 * _ShowSegmentsHighlight only forwards to it, and the attributes allow the type only inside a
 * parameter group or an inspection.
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
    public class PAR_FHS_ShowSegmentClassificationHighlight : PARAtomSimpleValue<PARCOMPANION_FHS_ShowSegmentClassificationHighlight, Boolean>
    {
        override protected bool ValueEquals(bool rhs)
        {
            return this._Value == rhs;
        }

        [PSerializable]
        [PSerializedAs("ShowSegmentsHighlight")]
        [LocalizedCategory(3789, 0, "@Setup", new object[] { })]        
        public Boolean _ShowSegmentsHighlight
        {
            get { return _Value; }
            set { this._Value = value; }
        }


        public PAR_FHS_ShowSegmentClassificationHighlight()
        {
            this._Value = false;
        }

        public PAR_FHS_ShowSegmentClassificationHighlight(PAR_FHS_ShowSegmentClassificationHighlight src) : base(src)
        {
        }


        static PAR_FHS_ShowSegmentClassificationHighlight()
        {
            // The static constructor runs once per type, so registration with the parameter
            // library happens before any instance is made.
            PARLibraryElement.initStatic(typeof (PAR_FHS_ShowSegmentClassificationHighlight));
        }
    }
}
