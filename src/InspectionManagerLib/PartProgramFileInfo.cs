using Misc.Diagnostics;
using Misc.Intellispec;

namespace InspectionManagerLib
{
    /// <summary>
    /// The purpose of this class is to encapsulate the filename and ID of a .ipp file.
    /// This class an be thought of as a helper class.
    /// </summary>
    public class PartProgramFileInfo
    {
        public readonly string _Name;
        public readonly PartProgramID _ID;

        /// <summary>
        /// When true, ToString shows only the name and leaves out the ID.
        /// </summary>
        public bool _DisplayOnlyName;

        /// <summary>
        /// The copy takes the name and ID but not _DisplayOnlyName, which goes back to false.
        /// </summary>
        public PartProgramFileInfo(PartProgramFileInfo src)
        {
            ArgumentCheck.FailOnNullR(0, src);

            _Name = src._Name;
            _ID = src._ID;
        }

        public PartProgramFileInfo(PartProgramID id, string name)
        {
            ArgumentCheck.FailOnNullR(1, name);

            _Name = name;
            _ID = id;
        }

        public override string ToString()
        {
            if (_DisplayOnlyName)
            {
                return _Name;
            }

            // For example, a file "a.ipp" gives "a.ipp (" followed by the ID's text and ")".
            return string.Format("{0} ({1})", _Name, _ID);
        }
    }
}
