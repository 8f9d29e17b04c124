/*
 * Declares sequential-layout structs that mirror the Win32 security descriptor and security
 * attributes, and exposes each one's marshaled byte size through SizeOf.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace MsgConnect
{
    #region SECURITY structures

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SECURITY_DESCRIPTOR
    {
        public readonly static int SizeOf = Marshal.SizeOf(typeof(SECURITY_DESCRIPTOR));

        byte		Revision;
        byte		Sbz1;
        SecurityDescriptorControlFlags		Control;
        IntPtr		Owner, Group, Sacl, Dacl;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct SECURITY_ATTRIBUTES
    {
        public readonly static int SizeOf = Marshal.SizeOf(typeof(SECURITY_ATTRIBUTES));

        /// <summary>
        /// Win32 expects nLength to hold the structure's size, which SECURITY_ATTRIBUTES.SizeOf
        /// supplies.
        /// </summary>
        public uint		nLength;
        public IntPtr	lpSecurityDescriptor;
        /// <summary>
        /// Win32 BOOL as int: nonzero makes the handle inheritable.
        /// </summary>
        public int		bInheritHandle;
    }

    #endregion SECURITY structures
}
