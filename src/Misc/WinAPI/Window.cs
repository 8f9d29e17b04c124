using System;
using System.Runtime.InteropServices;

namespace Misc.WinAPI
{
	public class Window
	{
		[DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
		private static extern IntPtr NativeGetDesktopWindow();

		///<summary>Returns the handle of desktop window. On failure sLastError holds the last error message.</summary>
		
		public static IntPtr GetDesktopWindow(out String sLastError)
		{
			// Assigned first because an out parameter must be set on every path; stays null
			// whenever a handle comes back.
			sLastError= null;

			IntPtr hDesktop= NativeGetDesktopWindow();
			// The error text is only fetched when the handle is zero.
			if (hDesktop==IntPtr.Zero) sLastError=LastError.GetLastErrorMessage();
			return hDesktop;
		}		
	}

}
