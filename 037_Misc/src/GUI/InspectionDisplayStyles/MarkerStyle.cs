using System;
using System.Windows.Forms;

using Misc.Intellispec;

using U8  = System.Byte;
using U16 = System.UInt16;
using U32 = System.UInt32;
using I64 = System.Int64;

namespace Misc.GUI.InspectionDisplayStyles
{
    /// <summary>
    /// Plus is the zero member, so an unset MarkerStyle reads as Plus, not Empty.
    /// </summary>
    public enum MarkerStyle { Plus, Cross, HLine, VLine, HLineOpen, VLineOpen, Empty, ArrowHead1 }
}
