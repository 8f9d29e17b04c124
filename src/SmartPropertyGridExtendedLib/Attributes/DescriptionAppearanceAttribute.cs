using System;
using IntellispecResources;
using IR = IntellispecResources;

namespace SmartPropertyGridExtendedLib.Attributes
{
	/// <summary>
	/// Attribute class that assigns an icon to
	/// the description of a property.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class DescriptionAppearanceAttribute : Attribute
	{
		#region variables
		/// <summary>
		/// Icon shown beside the property's description text.
		/// </summary>
		private readonly IR.PoolIcon m_icon;
		#endregion

		#region properties
		public IR.PoolIcon Icon { get { return m_icon; } }
		#endregion

		#region constructor
		/// <summary>
		/// Create an instance of an appearance attribute with the
		/// given icon.
		/// </summary>
		/// <param name="icon">The icon to show.</param>
		public DescriptionAppearanceAttribute(IR.PoolIcon icon)
		{
			m_icon = icon;
		}
		#endregion
	}
}
