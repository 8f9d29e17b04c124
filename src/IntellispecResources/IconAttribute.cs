/*
 * Attribute holding the PoolIcon to display for a field or property, allowing at most one per
 * member.
 */
using System;

namespace IntellispecResources {
	/// <summary>
	/// What icon should be displayed?
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = false)]
	public class IconAttribute: Attribute {
		readonly PoolIcon icon;
		public IconAttribute(PoolIcon icon) {
			this.icon = icon;
		}
		public PoolIcon Icon {
			get {
				return icon;
			}
		}
	}
}
