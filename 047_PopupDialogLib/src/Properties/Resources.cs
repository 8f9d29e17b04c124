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
		private static readonly Dictionary<string, Bitmap> s_images = new Dictionary<string, Bitmap>();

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

		internal static Bitmap Back { get { return Placeholder("Back"); } }
		internal static Bitmap Back_grayed { get { return Placeholder("Back_grayed"); } }
		internal static Bitmap Back_pressed { get { return Placeholder("Back_pressed"); } }
		internal static Bitmap Cancel { get { return Placeholder("Cancel"); } }
		internal static Bitmap CancelDisabled { get { return Placeholder("CancelDisabled"); } }
		internal static Bitmap CancelPressed { get { return Placeholder("CancelPressed"); } }
		internal static Bitmap ComboBoxMenuItem_LG { get { return Placeholder("ComboBoxMenuItem_LG"); } }
		internal static Bitmap ComboBoxMenuItem_XL { get { return Placeholder("ComboBoxMenuItem_XL"); } }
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
		internal static Bitmap UndoDisabled { get { return Placeholder("UndoDisabled"); } }
		internal static Bitmap UndoPressed { get { return Placeholder("UndoPressed"); } }
		internal static Bitmap ckbox_faded_selected { get { return Placeholder("ckbox_faded_selected"); } }
		internal static Bitmap ckbox_faded_unselected { get { return Placeholder("ckbox_faded_unselected"); } }
		internal static Bitmap ckbox_selected { get { return Placeholder("ckbox_selected"); } }
		internal static Bitmap ckbox_unselected { get { return Placeholder("ckbox_unselected"); } }
		internal static Bitmap red_on_64 { get { return Placeholder("red_on_64"); } }
		internal static Bitmap undo { get { return Placeholder("undo"); } }
	}
}
