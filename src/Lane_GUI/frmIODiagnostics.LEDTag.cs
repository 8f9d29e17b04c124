/*
 * Nested private class holding an index plus a group row and column; only the index can change
 * after construction.
 */
using System.Windows.Forms;

namespace Lane_GUI
{
    public partial class frmIODiagnostics : PopupDialogLib.PShadowForm
    {
        private class LEDTag
        {
            /// <summary>
            /// Left writable, unlike both group fields.
            /// </summary>
            public int _Index;
            public readonly int _GroupRow;
            public readonly int _GroupColumn;

            public LEDTag(int index, int rGroup, int cGroup)
            {
                _Index = index;
                _GroupRow = rGroup;
                _GroupColumn = cGroup;
            }
        }
    }
}
