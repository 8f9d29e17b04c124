using System;
using IntellispecResources;
using IR = IntellispecResources;

namespace SmartPropertyGridExtendedLib.Attributes
{
	/// <summary>
	/// A class for specifying that icons for
	/// specific images should be shown based on
	/// the value of a property in a SmartPropertyGridView.
	/// 
	/// Set the Images Propery of the SmartPropertyGridView
	/// so that it contains all the icons that may ever be
	/// shown before using this attribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class ListItemAppearanceAttribute : Attribute
	{
		#region variables
		/// <summary>
		/// Icon shown next to an enum field's list entry; it must be present in the view's Images.
		/// </summary>
		private readonly IR.PoolIcon m_poolIcon;
		#endregion

		#region properties
		public IR.PoolIcon _PoolIcon { get { return m_poolIcon; } }
		#endregion

		#region constructors
		public ListItemAppearanceAttribute(IR.PoolIcon icon) { m_poolIcon = icon; }
		#endregion
	}
}
