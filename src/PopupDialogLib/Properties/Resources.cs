/*
 * Hands out bitmaps by name from one shared, lazily filled cache. Each property asks Placeholder
 * or ItemFace for its name; the first request creates the bitmap and stores it, and every later
 * request returns that same instance. Both creators lock the cache, so properties can be read from
 * several threads without two bitmaps being made for one name. Callers share each instance, so
 * drawing on or disposing a returned bitmap affects every other user of that name.
 */
using System.Collections.Generic;
using System.Drawing;

namespace PopupDialogLib.Properties
{
	/// <summary>
	/// The part's images. The first commit holds none of them, so each is a blank placeholder of
	/// the size the controls use.
	/// </summary>
	internal static class Resources
	{
		/// <summary>
		/// Keyed by property name and shared by Placeholder and ItemFace, so a name must go through
		/// only one of them; otherwise whichever runs first decides the bitmap's size and look.
		/// </summary>
		private static readonly Dictionary<string, Bitmap> s_images = new Dictionary<string, Bitmap>();

		/// <summary>
		/// Returns the cached bitmap for name, creating a blank 88 by 88 bitmap on the first
		/// request. The lock covers both the lookup and the insert, so two threads can't each
		/// create one.
		/// </summary>
		private static Bitmap Placeholder(string name)
		{
			Bitmap image;
			lock (s_images)
			{
				if (!s_images.TryGetValue(name, out image))
				{
					image = new Bitmap(88, 88);
					s_images[name] = image;
				}
			}
			return image;
		}

		/// <summary>
		/// A drop-down list's row (DropDownList draws its rows on it and has no background of its
		/// own): an opaque light face, a row of text high, as blank art showed black rows.
		/// </summary>
		private static Bitmap ItemFace(string name)
		{
			Bitmap image;
			lock (s_images)
			{
				if (!s_images.TryGetValue(name, out image))
				{
					// Same lookup-and-insert pattern as Placeholder, but the bitmap is 88 by 40
					// and is filled once with the project's light blue fade color before it is
					// cached, so later requests skip the fill.
					image = new Bitmap(88, 40);
					// Only the Graphics is disposed after the fill; the bitmap itself stays in the
					// cache and is never disposed here.
					using (Graphics g = Graphics.FromImage(image))
						g.Clear(GUIElementsLib.ProjectColors.LightBlueBackFadeColor);
					s_images[name] = image;
				}
			}
			return image;
		}

		/// <summary>
		/// Each property creates its bitmap on first read and returns the same instance afterwards;
		/// the string passed is the cache key and matches the property name.
		/// </summary>
		internal static Bitmap Back { get { return Placeholder("Back"); } }
		internal static Bitmap Back_grayed { get { return Placeholder("Back_grayed"); } }
		internal static Bitmap Back_pressed { get { return Placeholder("Back_pressed"); } }
		internal static Bitmap CPSliderButton { get { return Placeholder("CPSliderButton"); } }
		internal static Bitmap CPSliderDown { get { return Placeholder("CPSliderDown"); } }
		internal static Bitmap CPSliderDown_pressed { get { return Placeholder("CPSliderDown_pressed"); } }
		internal static Bitmap CPSliderUp { get { return Placeholder("CPSliderUp"); } }
		internal static Bitmap CPSliderUp_pressed { get { return Placeholder("CPSliderUp_pressed"); } }
		internal static Bitmap Cancel { get { return Placeholder("Cancel"); } }
		internal static Bitmap CancelDisabled { get { return Placeholder("CancelDisabled"); } }
		internal static Bitmap CancelPressed { get { return Placeholder("CancelPressed"); } }
		internal static Bitmap Cancel_SM { get { return Placeholder("Cancel_SM"); } }
		/// <summary>
		/// The two combo box item faces are the only properties that go through ItemFace, so they
		/// get a filled face instead of a blank one.
		/// </summary>
		internal static Bitmap ComboBoxMenuItem_LG { get { return ItemFace("ComboBoxMenuItem_LG"); } }
		internal static Bitmap ComboBoxMenuItem_XL { get { return ItemFace("ComboBoxMenuItem_XL"); } }
		internal static Bitmap KeyboardBackgroundBitmap { get { return Placeholder("KeyboardBackgroundBitmap"); } }
		internal static Bitmap Next { get { return Placeholder("Next"); } }
		internal static Bitmap Next_grayed { get { return Placeholder("Next_grayed"); } }
		internal static Bitmap Next_pressed { get { return Placeholder("Next_pressed"); } }
		internal static Bitmap No_Cancle { get { return Placeholder("No_Cancle"); } }
		internal static Bitmap No_Cancle_pressed { get { return Placeholder("No_Cancle_pressed"); } }
		internal static Bitmap Okay { get { return Placeholder("Okay"); } }
		internal static Bitmap OkayDisabled { get { return Placeholder("OkayDisabled"); } }
		internal static Bitmap OkayPressed { get { return Placeholder("OkayPressed"); } }
		internal static Bitmap PelbezoBackground1 { get { return Placeholder("PelbezoBackground1"); } }
		internal static Bitmap RadioButton_disabled { get { return Placeholder("RadioButton_disabled"); } }
		internal static Bitmap RadioButton_selected { get { return Placeholder("RadioButton_selected"); } }
		internal static Bitmap RadioButton_unselected { get { return Placeholder("RadioButton_unselected"); } }
		internal static Bitmap SliderLeftButton { get { return Placeholder("SliderLeftButton"); } }
		internal static Bitmap SliderLeftButton_pressed { get { return Placeholder("SliderLeftButton_pressed"); } }
		internal static Bitmap SliderRightButton { get { return Placeholder("SliderRightButton"); } }
		internal static Bitmap SliderRightButton_pressed { get { return Placeholder("SliderRightButton_pressed"); } }
		internal static Bitmap UndoDisabled { get { return Placeholder("UndoDisabled"); } }
		internal static Bitmap UndoPressed { get { return Placeholder("UndoPressed"); } }
		internal static Bitmap backspc_64 { get { return Placeholder("backspc_64"); } }
		internal static Bitmap backspc_pressed_64 { get { return Placeholder("backspc_pressed_64"); } }
		internal static Bitmap ckbox_faded_selected { get { return Placeholder("ckbox_faded_selected"); } }
		internal static Bitmap ckbox_faded_unselected { get { return Placeholder("ckbox_faded_unselected"); } }
		internal static Bitmap ckbox_selected { get { return Placeholder("ckbox_selected"); } }
		internal static Bitmap ckbox_unselected { get { return Placeholder("ckbox_unselected"); } }
		internal static Bitmap enter_64 { get { return Placeholder("enter_64"); } }
		internal static Bitmap enter_pressed_64 { get { return Placeholder("enter_pressed_64"); } }
		internal static Bitmap key_64 { get { return Placeholder("key_64"); } }
		internal static Bitmap key_pressed_64 { get { return Placeholder("key_pressed_64"); } }
		internal static Bitmap red_on_64 { get { return Placeholder("red_on_64"); } }
		internal static Bitmap shiftLock_pressed_64 { get { return Placeholder("shiftLock_pressed_64"); } }
		internal static Bitmap shift_64 { get { return Placeholder("shift_64"); } }
		internal static Bitmap shift_pressed_64 { get { return Placeholder("shift_pressed_64"); } }
		internal static Bitmap shiftlock_64 { get { return Placeholder("shiftlock_64"); } }
		internal static Bitmap spacebar_64 { get { return Placeholder("spacebar_64"); } }
		internal static Bitmap spacebar_pressed_64 { get { return Placeholder("spacebar_pressed_64"); } }
		internal static Bitmap tab_64 { get { return Placeholder("tab_64"); } }
		internal static Bitmap tab_pressed_64 { get { return Placeholder("tab_pressed_64"); } }
		internal static Bitmap undo { get { return Placeholder("undo"); } }
	}
}
