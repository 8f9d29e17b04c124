using System;

namespace SmartPropertyGridExtendedLib
{
	/// <summary>
	/// Attribute for recognizing properties that cannot be edited on-grid when 
	/// their value state is <c>true</c>. Assign a true property this attribute
	/// and the property will not be editable in SmartPropertyGrid iff 
	/// its value is true.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class ReadOnlyIfTrueAttribute : Attribute
	{
		/// <summary>
		/// Carries no data; its presence on a property is the whole flag, and AllowMultiple is
		/// false so it appears at most once.
		/// </summary>
		public ReadOnlyIfTrueAttribute() { }
	}
}
