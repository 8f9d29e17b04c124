/*
 * Static flag that LoadBitmaps sets and IsLoaded reads back; nothing resets it.
 */
using System.Windows.Forms;

using PopupDialogLib.Properties;

namespace PopupDialogLib
	{
	public class PopupBitmaps
		{
		private static bool _IsLoaded = false;

		public static bool IsLoaded()
			{
			return _IsLoaded;
			}
		public static void LoadBitmaps()
			{
			_IsLoaded = true;
			}
		}
	}
