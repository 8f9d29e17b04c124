/*
 * Lets objects that carry an instance ID connect to, disconnect from, and check partners of the
 * same type.
 */
namespace Misc.ObjectConnections
{
    public interface IConnectable<T> : Diagnostics.IHasInstanceID
    {
        void connect(IConnectable<T> partner);
        void disconnect(IConnectable<T> partner);
        bool isConnectedTo(IConnectable<T> partner);
    }
}
