/*
 * Adds a full file path to a part-program file record, which a caller can set directly, copy from
 * another extended record, or leave unset.
 */
using System.Windows.Forms;

namespace InspectionManagerLib
{
    public class ExtendedPartProgramFileInfo : PartProgramFileInfo
    {
        public string _FullPath;

        public ExtendedPartProgramFileInfo(ExtendedPartProgramFileInfo src)
            : base(src)
        {
            _FullPath = src._FullPath;
        }

        /// <summary>
        /// Only the base fields are copied, so _FullPath stays null until it is assigned.
        /// </summary>
        public ExtendedPartProgramFileInfo(PartProgramFileInfo src)
            : base(src)
        {
        }

        public ExtendedPartProgramFileInfo(Misc.Intellispec.PartProgramID id, string name, string fullPath)
            : base(id, name)
        {
            _FullPath = fullPath;
        }
    }

}
