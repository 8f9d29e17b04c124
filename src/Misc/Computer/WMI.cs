using System.Collections.Generic;
using System.IO;

namespace Misc.Computer
{
	/// <summary>
	/// What the machine has: its drives, its keyboard.
	/// </summary>
	public static class WMI
	{
		/// <summary>
		/// The ready drives of the kinds asked for, with the names to show for them.
		/// </summary>
		public static void GetAvailableDrives(out List<string> drives, out List<string> displayNames, bool removable, bool fixedDrives, bool network)
		{
			var names = new List<string>();
			var display = new List<string>();
			foreach (DriveInfo drive in DriveInfo.GetDrives())
			{
				bool wanted = (removable && drive.DriveType == DriveType.Removable)
					|| (fixedDrives && drive.DriveType == DriveType.Fixed)
					|| (network && drive.DriveType == DriveType.Network);
				if (!wanted || !drive.IsReady)
					continue;
				names.Add(drive.Name);
				display.Add(string.IsNullOrEmpty(drive.VolumeLabel) ? drive.Name : drive.VolumeLabel + " (" + drive.Name + ")");
			}
			drives = names;
			displayNames = display;
		}

		public static class Keyboard
		{
			/// <summary>Whether a keyboard is attached (the input devices of the machine name one).</summary>
			public static bool IsPresent()
			{
				const string devices = "/proc/bus/input/devices";
				return System.IO.File.Exists(devices) && System.IO.File.ReadAllText(devices).Contains("kbd");
			}
		}
	}
}
