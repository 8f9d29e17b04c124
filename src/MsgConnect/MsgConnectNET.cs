namespace MsgConnect
{
	using System;
	using System.Net.Sockets;
	using System.Threading;
	
	/// OSRunning 
	/// <summary> This is the base class to hold all running status of OS.
	/// </summary>
	
	public class OSRunning
	{
		public static bool IsLinux = false;
		public static bool IsWin95 = false;
		public static bool IsWinNT = false;
		public static bool IsWin2000 = false;
		public static bool IsWinNTUp = true;
		public static bool IsWin2000Up = false;
		public static bool IsWinXP = false;
		public static bool IsWinXPUp = false;
		public static bool IsWin95OSR2 = false;
		public static bool IsWin98 = false;
		public static bool IsWinME = false;
		public static bool IsWin98Up = false;
	}
	
	/// <summary>
	/// This is the base class to hold the common types, constant of MsgConnect
	/// </summary>
	public class MCBaseConst
	{
		public const byte WAIT_OBJECT_0 = 0;
		public const uint WAIT_TIMEOUT = 258;
		public const uint WAIT_FAILED = 0xFFFFffffU; //4294967295U; 
        public static System.Threading.Thread IntGetCurrentThreadID()
        {
            return System.Threading.Thread.CurrentThread;
        }

		/// <summary>
		/// MCMemAlloc
		/// allocate a byte[] size 'Size'
		/// </summary>
		public static byte[] MCMemAlloc(int Size)
		{
			byte[] Result;
			if (Size > 0)
			{
				Result = new byte[Size];
			}
			else
			{
				Result = null;
			}
			return Result;
		}
		
		/// <summary>
		/// MCMemFree
		/// release the byte[] 'Block'
		/// </summary>
		public static void MCMemFree(ref byte[] Block)
		{
			Block = null;
		}

		public static void SendDebugString(String ThreadName, String Report)
		{
		}

		public static void SendDebugString(String Report)
		{
            String ThreadName = System.Threading.Thread.CurrentThread.Name;
#if DEBUG
            Console.WriteLine((ThreadName + ":" + Report));
#endif
        }

        public static String GetCurrentThreadID()
        {
            return System.Threading.Thread.CurrentThread.Name;
        }

	}
}
