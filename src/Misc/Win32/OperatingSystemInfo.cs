/*
 * Reports which Windows release the process runs on by comparing the Environment.OSVersion major
 * and minor numbers against the table below. It also reads the service pack number from the
 * service pack text, and gives the process bitness from the pointer size. Each call reads
 * OSVersion afresh, with nothing cached.
 */
using System;

namespace Misc.Win32
{
	/*
	 *
	 * VERSION TABLE
	 * 
	 *
	Microsoft Windows 3.1 3.10
	Microsoft Windows 95 4.00
	Microsoft Windows 98 4.10
	Windows Me 4.90
	Windows NT 4.0 4.00
	Windows 2000 5.00
	Windows XP 5.10
	Windows .NET Server 2003 5.20
	Windows Vista 6.00
	Windows Server 2008 6.0
	Windows 7 6.1
	 */
	public static class OperatingSystemInfo
	{
		public static bool IsXP()
		{
			OperatingSystem os = System.Environment.OSVersion;
			return os.Version.Major == 5 && os.Version.Minor == 1;
		}

    	
		public static bool IsWindows7()
		{
			OperatingSystem os = System.Environment.OSVersion;
			return os.Version.Major == 6 && os.Version.Minor == 1;
		}

		public static bool IsWindows7OrLater()
		{
			OperatingSystem os = System.Environment.OSVersion;
			// Major 6 counts only from minor 1, since 6.0 is Vista; any major above 6 counts and
			// any below does not.
			if(os.Version.Major == 6)
				return os.Version.Minor >= 1;
			return os.Version.Major >= 7;
		}

		public static bool IsVista()
		{
			OperatingSystem os = System.Environment.OSVersion;
			return os.Version.Major == 6 && os.Version.Minor == 0;
		}

		public static bool IsVistaOrLater()
		{
			OperatingSystem os = System.Environment.OSVersion;
			return os.Version.Major >= 6;
		}

		public static int GetServicePackNumber()
		{
			OperatingSystem os = System.Environment.OSVersion;
			string s = os.ServicePack;

			//sp string might be "service pack 3", ex.
			int iNum = -1;
			// For "Service Pack 3" the first digit is found at index 13. The loop below then finds
			// no more characters, so iEnd is 14 and sNum is "3". Text with no digit, including an
			// empty string, gives 0.
			for(int i = 0; i < s.Length; ++i)
			{
				if(Char.IsDigit(s[i]))
				{
					iNum = i;
					break;
				}
			}
			if(iNum < 0)
				return 0;

			int iEnd = iNum + 1;
			for(int i = iNum + 1; i < s.Length; ++i)
			{
				iEnd = i+1;
				if(!Char.IsDigit(s[i]))
					break;

			}

			string sNum = s.Substring(iNum, iEnd- iNum);
			int iRet;
			if(!Int32.TryParse(sNum, out iRet))
				return 0;

			return iRet;
		}

		public static int BitCount
		{
			get
			{
				// Four-byte pointers in a 32-bit process give 32, and eight-byte pointers give 64.
				// This is the bitness of the process, not of the OS.
				return IntPtr.Size * 8;
			}
		}
	}
}
