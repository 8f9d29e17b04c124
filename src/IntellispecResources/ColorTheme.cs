/*
 * Chooses a color for a control kind, state and color role. GetColor sends NumPadButton to a table
 * that depends on the theme currently selected in ThemesManagerV2, and sends every other kind to
 * fixed fallback colors. The shorter overload passes DefaultStyle.
 */
using System.Drawing;

using GUIElementsLib;

using IntellispecResources.Themes;

namespace IntellispecResources {
	public static class ColorTheme {

		/// <summary>
		/// Read from ThemesManagerV2 on each access, so a theme change applies to the next lookup
		/// and nothing is cached here.
		/// </summary>
		public static Theme CurrentTheme {
			get {
				return ThemesManagerV2.Instance().SelectedTheme;
			}
		}

		/// <summary>
		/// Fallbacks: ForeColor and BackColor have fixed colors, and every other role gets
		/// DarkOliveGreen.
		/// </summary>
		static Color GetDefaultColor(ThemedColor color) {
			switch (color) {
				case ThemedColor.ForeColor:
					return Color.MediumSpringGreen;
				case ThemedColor.BackColor:
					return Color.Sienna;
				default:
					return Color.DarkOliveGreen;
			}
		}

		static Color GetNumPadColor_DefaultStyle(ThemedColor color, ControlState state) {
			// Only NumPadButton has per-theme colors. Default_Selmerix and Default_Pelbezo override
			// fore and back colors; other kinds fall through to the defaults.
			if (CurrentTheme == Theme.Default_Selmerix) {
				switch (color) {
					case ThemedColor.ForeColor:
						return Color.White;
					case ThemedColor.BackColor:
						return ProjectColors.DarkGreenBackColor;
					default:
						return GetDefaultColor(color);
				}
			}
			else if (CurrentTheme == Theme.Default_Pelbezo) {
				switch (color) {
					case ThemedColor.ForeColor:
						// The Pelbezo theme uses a fixed dark blue foreground on a light grey-blue
						// background.
						return Color.FromArgb(13, 54, 135);
					case ThemedColor.BackColor:
						return Color.FromArgb(208, 212, 221);
					default:
						return GetDefaultColor(color);
				}

			}
			else {
				return GetDefaultColor(color);
			}
		}

		public static Color GetColor(ThemedControl control, ControlState state, ThemedColor color) {
			return GetColor(control, state, color, ControlColorStyle.DefaultStyle);
		}

		public static Color GetColor(ThemedControl control, ControlState state, ThemedColor color, ControlColorStyle style) {
			switch (control) {
				case ThemedControl.NumPadButton:
					return GetNumPadColor_DefaultStyle(color, state);
				default:
					return GetDefaultColor(color);
			}
		}


	}
}
