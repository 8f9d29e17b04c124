using System;
using System.Runtime.InteropServices;

namespace MsgConnect
{
	/// <summary>
	/// The system calls the MMF transport makes besides the mappings: the last error of the
	/// calling thread, closing a handle, and a security descriptor that allows every access (no
	/// DACL).
	/// </summary>
	public class SysUtils
	{
		[ThreadStatic]
		private static uint FLastError;

		public static uint GetLastError()
		{
			return FLastError;
		}

		internal static void SetLastError(uint Error)
		{
			FLastError = Error;
		}

		public static bool CloseHandle(IntPtr Handle)
		{
			return MapFileWrapper.CloseMapping(Handle);
		}

		// SECURITY_DESCRIPTOR: Revision (byte), Sbz1 (byte), Control (ushort), Owner, Group, Sacl, Dacl.
		public static bool InitializeSecurityDescriptor(IntPtr SecurityDescriptor, uint Revision)
		{
			Marshal.Copy(new byte[SECURITY_DESCRIPTOR.SizeOf], 0, SecurityDescriptor, SECURITY_DESCRIPTOR.SizeOf);
			Marshal.WriteByte(SecurityDescriptor, (byte) Revision);
			return Revision == (uint) SecurityDescriptorRevision.SECURITY_DESCRIPTOR_REVISION;
		}

		public static bool IsValidSecurityDescriptor(IntPtr SecurityDescriptor)
		{
			return Marshal.ReadByte(SecurityDescriptor) == (byte) SecurityDescriptorRevision.SECURITY_DESCRIPTOR_REVISION;
		}

		public static int SetSecurityDescriptorDacl(IntPtr SecurityDescriptor, int DaclPresent, IntPtr Dacl, int DaclDefaulted)
		{
			SecurityDescriptorControlFlags Control = (SecurityDescriptorControlFlags) Marshal.ReadInt16(SecurityDescriptor, 2);
			if (DaclPresent != 0)
				Control |= SecurityDescriptorControlFlags.SE_DACL_PRESENT;
			if (DaclDefaulted != 0)
				Control |= SecurityDescriptorControlFlags.SE_DACL_DEFAULTED;
			Marshal.WriteInt16(SecurityDescriptor, 2, (short) Control);
			Marshal.WriteIntPtr(SecurityDescriptor, SECURITY_DESCRIPTOR.SizeOf - IntPtr.Size, Dacl);
			return 1;
		}
	}
}
