using System;

namespace Lane_GUI
{
	/// <summary>
	/// The colours of a light array, numbered as ChromaPulseLib's LightingConstants (a zone's
	/// ZoneColor); the ones the eye sees carry VisibleColorAttribute.
	/// </summary>
	public enum LightingColor
	{
		[VisibleColor] Red = ChromaPulseLib.LightingConstants.LightColorRed,
		[VisibleColor] Green = ChromaPulseLib.LightingConstants.LightColorGreen,
		[VisibleColor] Blue = ChromaPulseLib.LightingConstants.LightColorBlue,
		[VisibleColor] White = ChromaPulseLib.LightingConstants.LightColorWhite,
		NearInfrared = ChromaPulseLib.LightingConstants.LightColorNearInfrared,
		MidInfrared = ChromaPulseLib.LightingConstants.LightColorMidInfrared,
		Ultraviolet = ChromaPulseLib.LightingConstants.LightColorUltraviolet,
		[VisibleColor] Custom = ChromaPulseLib.LightingConstants.LightColorCustom,
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class VisibleColorAttribute : Attribute
	{
	}

	/// <summary>The Tag of a colour slider: its colour and its index among the sliders.</summary>
	public class ColorTag
	{
		public readonly LightingColor _Color;
		public readonly int _ColorIndex;

		public ColorTag(LightingColor color, int colorIndex)
		{
			_Color = color;
			_ColorIndex = colorIndex;
		}
	}
}
