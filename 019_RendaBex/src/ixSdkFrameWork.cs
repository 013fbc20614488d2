using System;
using System.Runtime.InteropServices;
using PythonApi;


namespace RendaBex
{
    class ixSdkFrameWork
    {
        /// <summary>
        /// The Python module _PythonProxy, which hands each CppCall request to the callback.
        /// </summary>
        internal static IntPtr m_pyProxy;

        /// <summary>
        /// Keep the delegate referenced while native code may still call it.
        /// The proxy gets the callback's address; the interpreter lock must be held.
        /// </summary>
        public static void SetPythonCallback(PythonCallback callback)
        {
            m_pyProxy = RawPython.PyImport_ImportModule("_PythonProxy");
            IntPtr result = RawPython.PyObject_CallMethod(m_pyProxy, "SetPythonCallback", "L",
                Marshal.GetFunctionPointerForDelegate(callback.m_handler));
            Python.Decref(result);
        }

    }
}
