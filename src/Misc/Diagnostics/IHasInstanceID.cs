/*
 * Exposes a read-only integer InstanceID for the object that implements it.
 */
namespace Misc.Diagnostics {
	public interface IHasInstanceID {
		int InstanceID { get; }
	}
}
