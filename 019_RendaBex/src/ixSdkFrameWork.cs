using System.Runtime.InteropServices;


namespace RendaBex
{
    class ixSdkFrameWork
    {
        /// <summary>
        /// Keep the delegate referenced while native code may still call it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("_PythonProxy.dll", EntryPoint = "SetPythonCallback")]
        public static extern void SetPythonCallback(PythonCallback callback);

    }
}
