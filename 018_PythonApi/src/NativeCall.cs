/*
 * Turns a raw native function address into a callable .NET delegate and invokes it at once, so
 * callers can run C functions they only hold as pointers. Each call builds a fresh cdecl delegate
 * for one of four fixed signatures and passes the arguments straight through.
 */
using System;
using System.Runtime.InteropServices;

namespace PythonApi
{
	/// <summary>
	/// Calls native functions given by address (a type's dealloc function, for Decref).
	/// </summary>
	public class NativeCall : INativeCall
	{
		/// <summary>
		/// Shared instance; the class holds no fields, so one object serves every caller.
		/// </summary>
		public static readonly INativeCall Impl = new NativeCall();

		/// <summary>
		/// The cdecl convention and the parameter list must match the native function exactly, or
		/// the call reads wrong arguments or leaves the stack unbalanced.
		/// </summary>
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void Void_0();
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate void Void_1(IntPtr arg1);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate int Int_3(IntPtr t, IntPtr n, IntPtr v);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		private delegate IntPtr Ptr_3(IntPtr a1, IntPtr a2, IntPtr a3);

		public void Void_Call_0(IntPtr funcPtr)
		{
			((Void_0)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(Void_0)))();
		}

		public void Void_Call_1(IntPtr funcPtr, IntPtr arg1)
		{
			((Void_1)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(Void_1)))(arg1);
		}

		public int Int_Call_3(IntPtr funcPtr, IntPtr t, IntPtr n, IntPtr v)
		{
			return ((Int_3)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(Int_3)))(t, n, v);
		}

		public IntPtr Call_3(IntPtr funcPtr, IntPtr a1, IntPtr a2, IntPtr a3)
		{
			return ((Ptr_3)Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(Ptr_3)))(a1, a2, a3);
		}
	}
}
