using System;
using Selmerix.Localization;



namespace RemoteClassLib
{
	#region IsTransientAttribute
	/// <summary>
	/// During serialization, all properties marked with this attribute
	/// will not be serialized. 
	/// Otherwise, properties typically are serialized.
	/// </summary>
	public class IsTransientAttribute : Attribute
	{
		/// <summary>
		/// Takes no arguments, since the attribute only marks a property.
		/// </summary>
		public IsTransientAttribute()
		{}
	}
	#endregion IsTransientAttribute
}
