using System;
using System.ComponentModel;
using System.Drawing;
using Misc.Diagnostics;
using Misc.Reflection;
using SmartPropertyGridExtendedLib.Attributes;
using VisualHint.SmartPropertyGrid;

namespace SmartPropertyGridExtendedLib.CustomLookAndFeels
	{
	class PropertyExplicitToStringLook : PropertyLook
		{
		readonly PropertyGrid m_pg;
		readonly IChildPropertyDisplayValueProvider m_toStringProvider;
		readonly PropertyDescriptor m_prop;

		/// <summary>
		/// The owner object must implement IChildPropertyDisplayValueProvider, because the
		/// displayed text comes from it.
		/// </summary>
		internal PropertyExplicitToStringLook(PropertyGrid pg, PropertyItem displayedProp)
			{
			ArgumentCheck.FailOnNullR(0, pg);
			ArgumentCheck.FailOnNullR(1, displayedProp);
			m_prop = displayedProp.Descriptor;
			m_toStringProvider = displayedProp.Owner as SmartPropertyGridExtendedLib.Attributes.IChildPropertyDisplayValueProvider;
			if (m_toStringProvider == null)
				throw new ArgumentException("The passed property must have an owner, whose type must implement IChildPropertyDisplayValueProvider.");
			m_pg = pg;
			}

		/// <summary>
		/// Draws the value using the base look.
		/// </summary>
		public override void OnDraw(Graphics graphics, Rectangle valueRect, Color textColor, PropertyEnumerator propEnum, string drawAnotherString, bool multipleTexts, PropertyValue.DrawValueIn drawValueIn)
			{
			base.OnDraw(graphics, valueRect, textColor, propEnum, drawAnotherString, multipleTexts, drawValueIn);
			}

		/// <summary>
		/// Returns rectangle that is a subrectangle of the input rectangle where 
		/// the property value will be drawn in the value field.
		/// </summary>
		/// <param name="graphics">The associated graphics.</param>
		/// <param name="valueRect">the whole rectangle of the property value field.</param>
		public override Rectangle GetDisplayStringRect(Graphics graphics, Rectangle valueRect, Point point)
			{
			Rectangle displayRect = valueRect;
			// The text is inset by the grid's global text margin on the left only. The right edge
			// is unchanged.
			displayRect.X += m_pg.GlobalTextMargin;
			displayRect.Width -= m_pg.GlobalTextMargin;
			return displayRect;
			}

		public override string DisplayString
			{
			get
				{
				// The text is asked of the owner each time it is read, so it reflects the owner's
				// current state.
				return m_toStringProvider.getDisplayValue(m_prop);
				}
			}
		}
	}
