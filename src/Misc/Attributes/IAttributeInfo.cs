/*
 * Declares an attribute description that exposes its CtorInfo as a string.
 */
namespace Misc.Attributes {
	#region interface IAttributeInfo
	public interface IAttributeInfo {
		string CtorInfo { get; }
	}
	#endregion
}
