/*
 * Sequential-layout mirror of the Win32 SECURITY_ATTRIBUTES structure, for passing to native
 * calls.
 */
using System;
using System.Runtime.InteropServices;

namespace valdelin.ct
{
	[StructLayout(LayoutKind.Sequential)] 
	public struct SECURITY_ATTRIBUTES 
	{ 
		public Int32 nLength; 
		public IntPtr lpSecurityDescriptor; 
		public Boolean bInheritHandle; 
	} 
} 
