using System;

namespace SmartPropertyGridExtendedLib.Attributes
{
	/// <summary>
	/// Tags a property so that when it gets modified, the visibility
	/// of other properties in a property grid are re-evaluated
	/// </summary>
	[AttributeUsage (AttributeTargets.Property)]
	public class VisibilityRefreshOnModifiedAttribute:Attribute
	{
	}
}
