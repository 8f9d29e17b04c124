using Misc.Timing;
using Misc.Files;
using Misc.Logging;
using Misc.Ftp;

namespace Misc.Jalronex
{
	/// <summary>
	/// Not is zero, so the default value is Not.
	/// </summary>
	public enum DualSnapTypes{ Not, RealCamera, VirtualCamera }
}
