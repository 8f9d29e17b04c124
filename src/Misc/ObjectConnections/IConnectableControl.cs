using System.Windows.Forms;

using Misc.ObjectConnections;
using Misc.Diagnostics;

namespace Misc.ObjectConnections
{
    ///=================================================================================
    public interface IConnectableControl<T> : IConnectable<T>, IHasInstanceID
    {
        //-----------------------------------------------------------------
        Control Control { get; }
    }
}
