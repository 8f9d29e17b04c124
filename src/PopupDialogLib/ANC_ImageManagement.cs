/*
 * Plain data records: one describes an image group, the other one image file, carrying a group ID
 * that can match a group's GroupID.
 */
using System.Windows.Forms;

namespace PopupDialogLib
{
    public struct ANC_GroupInformation
    {
        public string   GroupName;
        public string   GroupPath;
        public int      GroupID;
        public bool     GroupEnabled;
    }

    public struct ANC_ImageInformation
    {
        public string   Filename;
        public int      FileIndex;
        public int      ANCGroupID;
    }
}
