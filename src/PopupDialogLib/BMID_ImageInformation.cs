/*
 * A record linking one image file and its index to a group ID.
 */
using System.Windows.Forms;

namespace PopupDialogLib
{
    public struct BMID_ImageInformation
    {
        public string   Filename;
        public int      FileIndex;
        public int      BMIDGroupID;
    }
}
