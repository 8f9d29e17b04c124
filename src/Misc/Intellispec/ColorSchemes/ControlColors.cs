/**
 * The value returned will be null if no value is defined by the scheme for the associative element.
 * */

namespace Misc.Intellispec.ColorSchemes
{
	/// <summary>
	/// Each static getter maps a ColorScheme to one element's color with a switch, and every scheme
	/// that has no case of its own goes to the default branch. The getters differ in which schemes
	/// they cover, so a scheme may get a value for one element and null for another.
	/// </summary>
	public class ControlColors
	{
		#region FORM/DIALOG/PANEL
		/// <summary>
		/// Only the two full-form schemes, SelmerixLightGreen and PelbezoLightSilver, get a back
		/// color here. The dialog and button schemes fall through to null, so callers using those
		/// schemes must supply their own background.
		/// </summary>
		public static System.Drawing.Color? GetBackColor_(ColorScheme scheme)
		{
			switch (scheme)
			{
				case ColorScheme.SelmerixLightGreen:
					return System.Drawing.Color.FromArgb(207, 225, 213);

				case ColorScheme.PelbezoLightSilver:
					return System.Drawing.Color.FromArgb(233, 229, 230);

				case ColorScheme.Custom:
				default:
					return null;
			}
		}

		/// <summary>
		/// Covers the same two schemes as GetBackColor_, so the border and background are either
		/// both defined or both null for any scheme.
		/// </summary>
		public static System.Drawing.Color? GetExteriorBorderColor_(ColorScheme scheme)
		{
			switch (scheme)
			{
				case ColorScheme.SelmerixLightGreen:
					return System.Drawing.Color.FromArgb(241, 249, 240);

				case ColorScheme.PelbezoLightSilver:
					return System.Drawing.Color.FromArgb(247, 246, 246);

				case ColorScheme.Custom:
				default:
					return null;
			}
		}

		/// <summary>
		/// SelmerixLightGreen gets a disabled background different from its normal one. The other
		/// schemes fall through to null.
		/// </summary>
		public static System.Drawing.Color? GetDisabledBackColor_(ColorScheme scheme)
		{
			switch (scheme)
			{
				case ColorScheme.SelmerixLightGreen:
					return System.Drawing.Color.FromArgb(238, 238, 238);

				case ColorScheme.PelbezoLightSilver:
					// For PelbezoLightSilver the disabled background is the same as its normal
					// background.
					return System.Drawing.Color.FromArgb(233, 229, 230);

				case ColorScheme.Custom:
				default:
					return null;
			}
		}
		#endregion



		#region TEXT
		/// <summary>
		/// This getter covers the most schemes in the class: eight named schemes, including both
		/// text-button and graphics-button variants. The Pelbezo window, dialog and text-button
		/// schemes share the same ThemesHelper color, so changing that property changes all three.
		/// </summary>
		public static System.Drawing.Color? GetForeColor_(ColorScheme scheme)
		{
			switch (scheme)
			{
				case ColorScheme.SelmerixLightGreen:
				case ColorScheme.SelmerixLightBlueDialog:
					return System.Drawing.Color.Black;

				case ColorScheme.SelmerixGreenTextButton:
				case ColorScheme.SelmerixGreenGraphicsButton:
					return System.Drawing.Color.White;


				case ColorScheme.PelbezoLightSilver:
				case ColorScheme.PelbezoLightSilverDialog:
					return Misc.GUI.ThemesHelper.PelbezoBlueText;

				case ColorScheme.PelbezoSilverTextButton:
					return Misc.GUI.ThemesHelper.PelbezoBlueText;

				case ColorScheme.PelbezoSilverGraphicsButton:
					return System.Drawing.Color.FromArgb(45, 96, 175);//Text should not be used with graphics buttons.

				case ColorScheme.Custom:
				default:
					return null;
			}
		}

		/// <summary>
		/// There are no cases for the dialog or graphics-button schemes. For example,
		/// PelbezoLightSilverDialog has a normal text color but gets null here.
		/// </summary>
		public static System.Drawing.Color? GetDisabledForeColor_(ColorScheme scheme)
		{
			switch (scheme)
			{
				case ColorScheme.SelmerixLightGreen:
					return System.Drawing.Color.LightGray;

				case ColorScheme.SelmerixGreenTextButton:
					return System.Drawing.Color.DarkGray;

				case ColorScheme.PelbezoLightSilver:
					return System.Drawing.Color.LightGray;


				case ColorScheme.Custom:
				default:
					return null;
			}
		}

		/// <summary>
		/// Only the two dialog schemes are covered, and this getter returns the same values as
		/// GetNavigationLinkForeColor_. Editing one does not change the other.
		/// </summary>
		public static System.Drawing.Color? GetHighlightForeColor_(ColorScheme scheme)
		{
			switch (scheme)
			{
				case ColorScheme.SelmerixLightBlueDialog:
					return System.Drawing.Color.Blue;

				case ColorScheme.PelbezoLightSilverDialog:
					return System.Drawing.Color.FromArgb(61, 51, 248);

				case ColorScheme.Custom:
				default:
					return null;
			}
		}

		public static System.Drawing.Color? GetNavigationLinkForeColor_(ColorScheme scheme)
		{
			switch (scheme)
			{
				case ColorScheme.SelmerixLightBlueDialog:
					return System.Drawing.Color.Blue;

				case ColorScheme.PelbezoLightSilverDialog:
					return System.Drawing.Color.FromArgb(61, 51, 248);

				case ColorScheme.Custom:
				default:
					return null;
			}
		}

		/// <summary>
		/// The Pelbezo schemes take their error color from ThemesHelper, while the Selmerix schemes
		/// use a fixed framework color.
		/// </summary>
		public static System.Drawing.Color? GetErrorForeColor_(ColorScheme scheme)
		{
			switch (scheme)
			{
				case ColorScheme.SelmerixLightGreen:
				case ColorScheme.SelmerixLightBlueDialog:
					return System.Drawing.Color.Red;

				case ColorScheme.PelbezoLightSilver:
				case ColorScheme.PelbezoLightSilverDialog:
					return Misc.GUI.ThemesHelper.PelbezoCriticalDefaultsRed;

				case ColorScheme.Custom:
				default:
					return null;
			}
		}

		/// <summary>
		/// The same Green is returned for all four covered schemes, so this getter does not tell
		/// the schemes apart.
		/// </summary>
		public static System.Drawing.Color? GetGoodForeColor_(ColorScheme scheme)
		{
			switch (scheme)
			{
				case ColorScheme.SelmerixLightGreen:
				case ColorScheme.SelmerixLightBlueDialog:
				case ColorScheme.PelbezoLightSilver:
				case ColorScheme.PelbezoLightSilverDialog:
					return System.Drawing.Color.Green;

				case ColorScheme.Custom:
				default:
					return null;
			}
		}

		/// <summary>
		/// Sends each element state to the matching single-scheme getter, so the result depends on
		/// both arguments. For example, Disabled with SelmerixGreenTextButton calls
		/// GetDisabledForeColor_ and yields DarkGray. GroupOutlineDisabled reuses the disabled text
		/// color rather than an outline getter. States without a case return null whatever the
		/// scheme.
		/// </summary>
		public static System.Drawing.Color? GetForeColor_(ColorScheme scheme, ColorSchemeElementState state)
		{
			switch (state)
			{
				case ColorSchemeElementState.Normal:
					return GetForeColor_(scheme);
				case ColorSchemeElementState.Disabled:
					return GetDisabledForeColor_(scheme);
				case ColorSchemeElementState.Highlight:
					return GetHighlightForeColor_(scheme);
				case ColorSchemeElementState.NavigationLink:
					return GetNavigationLinkForeColor_(scheme);
				case ColorSchemeElementState.Error:
					return GetErrorForeColor_(scheme);
				case ColorSchemeElementState.Good:
					return GetGoodForeColor_(scheme);
				case ColorSchemeElementState.GroupOutlineNormal:
					return GetGroupOutlineColor_(scheme);
				case ColorSchemeElementState.GroupOutlineDisabled:
					return GetDisabledForeColor_(scheme);
				default:
					return null;
			}
		}

		/// <summary>
		/// Note that SelmerixLightGreen is absent here, so it has no group outline color even though
		/// it sets other text colors.
		/// </summary>
		public static System.Drawing.Color? GetGroupOutlineColor_(ColorScheme scheme)
		{
			switch (scheme)
			{
				case ColorScheme.PelbezoLightSilver:
				case ColorScheme.PelbezoLightSilverDialog:
					return Misc.GUI.ThemesHelper.PelbezoBlueTitleText;
				// Unlike the Pelbezo schemes, which read a ThemesHelper property, this scheme uses
				// a fixed framework color.
				case ColorScheme.SelmerixLightBlueDialog:
					return System.Drawing.Color.DarkGreen;

				case ColorScheme.Custom:
				default:
					return null;
			}
		}
		#endregion

	}
}
