/*
 * Maps each PoolColor to the System.Drawing.Color of the same name. The static constructor fills
 * the table once by reflection, and later reads are by index.
 */
using System;
using System.Drawing;
using System.Reflection;

namespace IntellispecResources
{
	public static class ColorPool
	{
		static Color[] m_systemColors;
		static ColorPool() {
			Array s = Enum.GetValues(typeof(PoolColor));			
			m_systemColors = new Color[s.Length];
			
			var props = typeof(Color).GetProperties(BindingFlags.Public | BindingFlags.Static);
			foreach (var p in props) {
				if (p.PropertyType == typeof(Color)) {
					// Every public static Color property name must parse as a PoolColor, because
					// Enum.Parse throws otherwise.
					PoolColor color = (PoolColor)Enum.Parse(typeof(PoolColor), p.Name);
					m_systemColors[(int)color] = (Color)p.GetValue(null, null);
				}
			}
		}
		public static Color getSystemColor(PoolColor color) {
			return m_systemColors[(int)color];
		}
		
	}
}
