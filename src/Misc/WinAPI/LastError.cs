using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Misc.WinAPI
{
	public class LastError
	{
		///<summary>Returns the message of the last Win32 error of this thread.</summary>
		public static String GetLastErrorMessage()
		{
			return new Win32Exception(Marshal.GetLastWin32Error()).Message;
		}
	}
}
