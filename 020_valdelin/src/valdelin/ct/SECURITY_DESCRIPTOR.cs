/*
 * Sequential-layout mirror of the Win32 SECURITY_DESCRIPTOR structure, with private fields and no
 * members.
 */
using System;
using System.Runtime.InteropServices;

namespace valdelin.ct
{
	[StructLayout(LayoutKind.Sequential)] 
	public struct SECURITY_DESCRIPTOR
	{ 
		byte    Revision; 
		byte    Sbz1; 
		ushort  Control; 
		IntPtr  Owner; 
		IntPtr  Group; 
		IntPtr  Sacl; 
		IntPtr  Dacl;        
	} 
} 
