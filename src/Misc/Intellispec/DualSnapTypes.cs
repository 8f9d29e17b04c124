using Misc.Timing;

namespace Misc.Intellispec
{
	/// <summary>
	/// Not is zero, so the default value is Not.
	/// </summary>
	public enum DualSnapTypes{ Not, RealCamera, VirtualCamera,
		// The names the discovery library (006) gives them: a pair's first camera is the real one,
		// the second its virtual partner (the same camera's second snap).
		None = Not, Unknown = Not, Type_None = Not, DualSnapType_NONE = Not,
		Primary = RealCamera, Leader = RealCamera, Master = RealCamera, Pseudo = RealCamera, Type_Sharpness = RealCamera,
		Secondary = VirtualCamera, Follower = VirtualCamera, Slave = VirtualCamera, FrameGrabber = VirtualCamera, Type_Intensity = VirtualCamera,
		DualSnapSameSensor = RealCamera, DU = RealCamera, COAXIAL = RealCamera,
		NoDualSnap = Not, ZoomCamera = VirtualCamera }
}
