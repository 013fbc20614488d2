using System;
using System.Runtime.InteropServices;
using PythonApi;

namespace RendaBex
{
    /// <summary>
    /// The route between this module and the Python module _PythonProxy: Python's CppCall
    /// requests come in through the handler, command stack actions go out to the proxy.
    /// </summary>
    public class PythonCallback
    {
        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        public delegate IntPtr Handler(IntPtr i_pyArgs);

        internal Handler m_handler;

        public PythonCallback(Handler i_handler)
        {
            m_handler = i_handler;
        }

        public static void CallbackOnCommandStack(guiFramework.eCommandStackAction i_action)
        {
            IntPtr _gstate = Python.AcquireLock();
            try
            {
                IntPtr result = RawPython.PyObject_CallMethod(ixSdkFrameWork.m_pyProxy, "CallbackOnCommandStack", "i", (int)i_action);
                Python.Decref(result);
            }
            finally
            {
                Python.ReleaseLock(_gstate);
            }
        }
    }
}
