using Misc.Timing;

namespace Misc.Intellispec
{
	/// <summary>
	/// Not is zero, so the default value is Not.
	/// </summary>
	public enum DualSnapTypes{ Not, RealCamera, VirtualCamera }
}
