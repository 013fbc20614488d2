/*
 * Invokes a native function pointer with zero, one or three pointer arguments.
 */
using System;
using System.Reflection.Emit;

namespace PythonApi
{
	/// <summary>
	/// Summary description for NativeCall.
	/// </summary>
	public interface INativeCall
	{
		void Void_Call_0(IntPtr funcPtr);
		/// <summary>
		/// Decref runs an object's type deallocator through this.
		/// </summary>
		void Void_Call_1(IntPtr funcPtr, IntPtr arg1);
		int Int_Call_3(IntPtr funcPtr,  IntPtr t,  IntPtr n,  IntPtr v);
        IntPtr Call_3(IntPtr funcPtr, IntPtr a1, IntPtr a2, IntPtr a3);
	}
}
