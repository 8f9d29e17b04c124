using System;
using System.Collections.Generic;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Runtime.InteropServices;

namespace MsgConnect
{
	/// <summary>
	/// Named shared memory for the MMF transport, in the form of the system calls it is written
	/// against: a mapping is known by a handle, a mapped view by its address.
	/// </summary>
	public class MapFileWrapper
	{
		private static readonly Dictionary<IntPtr, MemoryMappedFile> Mappings = new Dictionary<IntPtr, MemoryMappedFile>();
		private static readonly Dictionary<IntPtr, MemoryMappedViewAccessor> Views = new Dictionary<IntPtr, MemoryMappedViewAccessor>();
		private static int LastHandle;

		private static IntPtr AddMapping(MemoryMappedFile Mapping)
		{
			lock (Mappings)
			{
				IntPtr Handle = new IntPtr(++LastHandle);
				Mappings.Add(Handle, Mapping);
				return Handle;
			}
		}

		/// <summary>
		/// Creates the mapping of that name (paging file backed); if it exists already, opens it
		/// and sets the last error to 183 (already exists).
		/// </summary>
		public static IntPtr CreateFileMapping(IntPtr File, SecurityAttributes Attributes, uint Protect, uint MaximumSizeHigh, uint MaximumSizeLow, string Name)
		{
			SysUtils.SetLastError(0);
			try
			{
				return AddMapping(MemoryMappedFile.CreateNew(Name, ((long) MaximumSizeHigh << 32) | MaximumSizeLow));
			}
			catch (IOException)
			{
				IntPtr Handle = OpenFileMapping(0, false, Name);
				if (Handle != IntPtr.Zero)
					SysUtils.SetLastError(183);
				return Handle;
			}
		}

		/// <summary>
		/// Opens the mapping of that name; IntPtr.Zero with last error 2 when there is none.
		/// </summary>
		public static IntPtr OpenFileMapping(uint DesiredAccess, bool InheritHandle, string Name)
		{
			try
			{
				return AddMapping(MemoryMappedFile.OpenExisting(Name));
			}
			catch (Exception)
			{
				SysUtils.SetLastError(2);
				return IntPtr.Zero;
			}
		}

		public static IntPtr MapViewOfFile(IntPtr Mapping, uint DesiredAccess, uint FileOffsetHigh, uint FileOffsetLow, uint NumberOfBytesToMap)
		{
			MemoryMappedFile File;
			lock (Mappings)
				if (!Mappings.TryGetValue(Mapping, out File))
					return IntPtr.Zero;
			MemoryMappedViewAccessor View = File.CreateViewAccessor(((long) FileOffsetHigh << 32) | FileOffsetLow, NumberOfBytesToMap);
			IntPtr Address = new IntPtr(View.SafeMemoryMappedViewHandle.DangerousGetHandle().ToInt64() + View.PointerOffset);
			lock (Views)
				Views[Address] = View;
			return Address;
		}

		public static bool UnmapViewOfFile(IntPtr Address)
		{
			MemoryMappedViewAccessor View;
			lock (Views)
			{
				if (!Views.TryGetValue(Address, out View))
					return false;
				Views.Remove(Address);
			}
			View.Dispose();
			return true;
		}

		internal static bool CloseMapping(IntPtr Handle)
		{
			MemoryMappedFile File;
			lock (Mappings)
			{
				if (!Mappings.TryGetValue(Handle, out File))
					return false;
				Mappings.Remove(Handle);
			}
			File.Dispose();
			return true;
		}

		public static void WriteArray(IntPtr Address, int Offset, byte[] Data)
		{
			Marshal.Copy(Data, 0, new IntPtr(Address.ToInt64() + Offset), Data.Length);
		}

		public static void ReadArray(IntPtr Address, int Offset, byte[] Data)
		{
			Marshal.Copy(new IntPtr(Address.ToInt64() + Offset), Data, 0, Data.Length);
		}
	}
}
