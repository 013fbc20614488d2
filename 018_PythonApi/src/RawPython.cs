using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace PythonApi
{
	/// <summary>
	/// RawPython contains DLL imports of standard C/C++ functions which support the Python interface. All of these
	/// functions may be used in a C/C++ program.
	/// </summary>
	public class RawPython 
	{
		/// <summary>
		/// This function performs basic Python interpreter intialization of a stand-alone Python application
		/// embedding the interpreter in a C/C++ program.
		/// </summary>
		/// <param name="">none</param>
		/// <returns>none</returns>
		[DllImport ("python23.dll")]
		protected static extern void Py_Initialize();

		/// <summary>
		/// This function performs cleanup on the Python interpreter when a program embedding Python is terminated.
		/// </summary>
		/// <param name="">none</param>
		/// <returns>none</returns>
		[DllImport ("python23.dll")]
		public static extern void Py_Finalize();

		/// <summary>
		/// This function performs the required intialization of the Python multithreaded system and MUST be called
		/// prior to any multithreaded operation.
		/// </summary>
		/// <param name="">none</param>
		/// <returns>none</returns>
		[DllImport ("python23.dll")]
		public static extern void PyEval_InitThreads();

		/// <summary>
		/// This function prints the output of the last Python related error or exception.
		/// </summary>
		/// <param name="">none</param>
		/// <returns>none</returns>
		[DllImport ("python23.dll")]
		public static extern void PyErr_Print();

		/// <summary>
		/// Test to determine if an error has occured is all library functions.
		/// </summary>
		/// <param name="">none</param>
		/// <returns>None</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyErr_Occurred();

		/// <summary>
		/// This function will retrieve the exception information about the error or exception (if any) that has
		/// occured in Python in all library calls.
		/// </summary>
		/// <param name="pType"> </param>
		/// <param name="pValue"> </param>
		/// <param name="pTraceback"></param>
		/// <returns>none</returns>
		[DllImport ("python23.dll")]
		public static extern void PyErr_Fetch(out IntPtr pType, out IntPtr pValue, out IntPtr pTraceback);

		/// <summary>
		/// This function imports an python script (module) in a compiled form.
		/// </summary>
		/// <param name="sName">The name of the python script (module).</param>
		/// <returns>A pointer to the Python script object.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyImport_ImportModule(string sName);

		/// <summary>
		/// Clean up all outstanding Python objects commonly used after release of an object returned from a Python DLL call.
		/// </summary>
		/// <param name="">none</param>
		/// <returns>none</returns>
		[DllImport ("python23.dll")]
		public static extern void PyImport_Cleanup();

		/// <summary>
		/// Force the reload of an existing python script (module)
		/// </summary>
		/// <param name="module">A pointer to the existing Python script (module).</param>
		/// <returns>A pointer to the Python script object.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyImport_ReloadModule(IntPtr module);

		/// <summary>
		/// This function gets the name/value dictionary of a python script (module)
		/// </summary>
		/// <param name="module">A pointer to the module.</param>
		/// <returns>A pointer to the dictionary</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyModule_GetDict(IntPtr module);

		/// <summary>
		/// This function gets an entry in the common python dictionary.
		/// </summary>
		/// <param name="commondict">The pointer to the common dictionary.</param>
		/// <param name="sName">The name of the entry.</param>
		/// <returns>A pointer to the Python object.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyDict_GetItemString(IntPtr commondict, string sName);

		/// <summary>
		/// Delete an item from from a dictionary by key.
		/// </summary>
		/// <param name="p">The dictionary in question</param>
		/// <param name="key">The key of the entry to be deleted.</param>
		/// <returns>0 if successful</returns>
		[DllImport ("python23.dll")]
		public static extern int PyDict_DelItemString(IntPtr p, string key);

		/// <summary>
		/// Get the size of a list object.
		/// </summary>
		/// <param name="PyObj">A pointer to the list object.</param>
		/// <returns>The size of the list</returns>
		[DllImport ("python23.dll")]
		public static extern int PyObject_Length(IntPtr PyObj);

		/// <summary>
		/// The the value of a list item.
		/// </summary>
		/// <param name="PyObj">A pointer to the list object.</param>
		/// <param name="key">The list item index</param>
		/// <returns>The object value</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyObject_GetItem(IntPtr PyObj, IntPtr key);

		/// <summary>
		/// Create a Python Boolean object
		/// </summary>
		/// <param name="ival">value 1 for true, 0 for false</param>
		/// <returns>The Boolean object.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyBool_FromLong(long ival);

		/// <summary>
		/// Create a Python Int object
		/// </summary>
		/// <param name="ival">Int</param>
		/// <returns>The Int object.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyInt_FromLong(long ival);

		/// <summary>
		/// Create a Python Long object
		/// </summary>
		/// <param name="iValue">Integer</param>
		/// <returns>The Long object.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyLong_FromLong(long iValue);

		/// <summary>
		/// Create a Python Long object
		/// </summary>
		/// <param name="iValue">Integer</param>
		/// <returns>The Long object.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyLong_FromLongLong(Int64 iValue);

		/// <summary>
		/// Create a Python Float object
		/// </summary>
		/// <param name="iValue">Double</param>
		/// <returns>The Float object.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyFloat_FromDouble(double iValue);

		/// <summary>
		/// Return the Integer value of a Python Long object
		/// </summary>
		/// <param name="PyObj">The PyObject</param>
		/// <returns>Integer value</returns>
		[DllImport ("python23.dll")]
		public static extern int PyLong_AsLong(IntPtr PyObj);

		/// <summary>
		/// Return the Integer value of a Python Long object
		/// </summary>
		/// <param name="PyObj">The PyObject</param>
		/// <returns>Integer value</returns>
		[DllImport ("python23.dll")]
		public static extern Int64 PyLong_AsLongLong(IntPtr PyObj);

		/// <summary>
		/// Create a Python List object
		/// </summary>
		/// <param name="iValue">Size of list</param>
		/// <returns>The List object.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyList_New(long iValue);

		/// <summary>
		/// Get the size of a Python List object
		/// </summary>
		/// <param name="pyList">The PyObject</param>
		/// <returns>The list size</returns>
		[DllImport ("python23.dll")]
		public static extern int PyList_Size(IntPtr pyList);

		/// <summary>
		/// Append value to Python list object
		/// </summary>
		/// <param name="pyList">The PyObject list</param>
		/// <param name="pyObj">The PyObject</param>
		/// <returns>-1 if an error occured.</returns>
		[DllImport ("python23.dll")]
		public static extern int PyList_Append(IntPtr pyList, IntPtr pyObj);

		/// <summary>
		/// Insert an item in a list at a specified location
		/// </summary>
		/// <param name="pyList">The PyObject list</param>
		/// <param name="index">The list index to add the object</param>
		/// <param name="pyObj">The PyObject</param>
		/// <returns>-1 if there is an error..</returns>
		[DllImport ("python23.dll")]
		public static extern int PyList_Insert(IntPtr pyList, long index, IntPtr pyObj);

		/// <summary>
		/// Gets the value in a list at a specified location
		/// </summary>
		/// <param name="pyList">The PyObject list</param>
		/// <param name="index">The list index to return the object</param>
		/// <returns>The PyObject</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyList_GetItem(IntPtr pyList, long index);

		/// <summary>
		/// Replaces an list value at a specified location
		/// </summary>
		/// <param name="pyList">The PyObject list</param>
		/// <param name="index">The list index to return the object</param>
		/// <param name="pyObj">The PyObject</param>
		/// <returns></returns>
		[DllImport ("python23.dll")]
		public static extern int PyList_SetItem(IntPtr pyList, long index, IntPtr pyObj);

		/// <summary>
		/// Deletes an item from a PyObject with int index.
		/// </summary>
		/// <param name="pySeq">Python list sequence.</param>
		/// <param name="index">List index</param>
		/// <returns></returns>
		[DllImport ("python23.dll")]
		public static extern int PySequence_DelItem(IntPtr pySeq, long index);


		/// <summary>
		/// This function creates a standard Python "C" string.
		/// </summary>
		/// <param name="str">A pointer to a null terminated character string.</param>
		/// <returns>A pointer to a Python object.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyString_FromString(string str);

		/// <summary>
		/// This function gets an attribute of a Python entry.
		/// </summary>
		/// <param name="PyObj">A pointer to a Python entry.</param>
		/// <param name="sAttr">The name of the attribute.</param>
		/// <returns>A pointer to the attribute.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyObject_GetAttrString(IntPtr PyObj, string sAttr);

		/// <summary>
		/// This function returns a C string from a Python string object.
		/// </summary>
		/// <param name="PyObj">A pointer to the Python object.</param>
		/// <returns>A copy of the character string; the buffer itself stays Python's.</returns>
		public static string PyString_AsString(IntPtr PyObj)
		{
			return Marshal.PtrToStringAnsi(PyString_AsCharPtr(PyObj));
		}

		[DllImport ("python23.dll", EntryPoint = "PyString_AsString")]
		private static extern IntPtr PyString_AsCharPtr(IntPtr PyObj);

		/// <summary>
		/// This function converts a Python number object into an C integer value.
		/// </summary>
		/// <param name="PyObj">A pointer to the Python object.</param>
		/// <returns>An integer value.</returns>
		[DllImport ("python23.dll")]
		public static extern int PyInt_AsLong(IntPtr PyObj);

		/// <summary>
		/// This function saves the current Python thread that is used for MULTITHREADING.
		/// </summary>
		/// <param name="">none</param>
		/// <returns>A Python thread object.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyEval_SaveThread();

		/// <summary>
		/// Restores the saved Python thread after a MULTITHREADING request is completed.
		/// </summary>
		/// <param name="pyThreadState">A pointer to a Python thread object.</param>
		/// <returns>none</returns>
		[DllImport ("python23.dll")]
		public static extern void PyEval_RestoreThread(IntPtr pyThreadState);

		/// <summary>
		/// Get the current thread state
		/// </summary>
		/// <returns>Thread state</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyThreadState_Get();

		/// <summary>
		/// Create a new thead state for a given interpreter
		/// </summary>
		/// <param name="intrp">The current Python interpreter</param>
		/// <returns>Thread state</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyThreadState_New(IntPtr intrp);

		/// <summary>
		/// Swap thread state with the current thread
		/// </summary>
		/// <param name="state">Thread state to swap</param>
		/// <returns>Thread previous thread</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyThreadState_Swap(IntPtr state);

		/// <summary>
		/// This function releases the global Python lock and allows other threads to start running..
		/// </summary>
		/// <param name="">none</param>
		/// <returns>none</returns>
		[DllImport ("python23.dll")]
		protected static extern void PyEval_ReleaseLock();

		/// <summary>
		/// This function aquires the global Python lock.
		/// </summary>
		/// <param name="">none</param>
		/// <returns>none</returns>
		[DllImport ("python23.dll")]
		protected static extern void PyEval_AcquireLock();

		/// <summary>
		/// This function calls a Python object that is function.
		/// </summary>
		/// <param name="PyObj">A pointer to the Python object.</param>
		/// <param name="Args">A pointer to a Python Tuple.</param>
		/// <returns>A pointer to a Python object with the retruned value.</returns>
		[DllImport ("python23.dll")]
		protected static extern IntPtr PyObject_CallObject(IntPtr PyObj, IntPtr Args);

		/// <summary>
		/// This function extracts a the attribute names from an object.
		/// </summary>
		/// <param name="PyObj">A pointer to a Python object.</param>
		/// <returns>A pointer to a list of attribute names.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyObject_Dir(IntPtr PyObj);


		/// <summary>
		/// This function creates a Python Tuple for use in calling another Python function.
		/// </summary>
		/// <param name="len">Size of tuple.</param>
		/// <returns>A pointer to a Python object of type tuple.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyTuple_New(long len);

		/// <summary>
		/// This function sets the value in a tuple.
		/// </summary>
		///<param name="pyTuple">Python tuple.</param>
		/// <param name="index">Position index in tuple.</param>
		/// <param name="pyItem">Python formatted value to be set.</param>
		/// <returns>none</returns>
		[DllImport ("python23.dll")]
		public static extern void PyTuple_SetItem(IntPtr pyTuple, long index, IntPtr pyItem);

		/// <summary>
		/// This function calls a Python object that is an instance method with no arguments.
		/// </summary>
		/// <param name="pyObj">A pointer to the Python object.</param>
		/// <param name="sFunction">The name of the function to be called.</param>
		/// <param name="sArgsType">The format of the arguments.</param>
		/// <returns>A pointer to a Python object with the retruned value.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyObject_CallMethod(IntPtr pyObj, string sFunction, string sArgsType);

		/// <summary>
		/// This function calls a python object instance method with one character string argument.
		/// </summary>
		/// <param name="pyObj"></param>
		/// <param name="sFunction"></param>
		/// <param name="sArgsType"></param>
		/// <param name="sArg1"></param>
		/// <returns></returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyObject_CallMethod(IntPtr pyObj, string sFunction, string sArgsType, string sArg1);

		/// <summary>
		/// This function calls a python object instance method with one integer argument.
		/// </summary>
		/// <param name="pyObj"></param>
		/// <param name="sFunction"></param>
		/// <param name="sArgsType"></param>
		/// <param name="iArg1"></param>
		/// <returns></returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyObject_CallMethod(IntPtr pyObj, string sFunction, string sArgsType, int iArg1);

		/// <summary>
		/// This function calls a python object instance method with one Python object argument.
		/// </summary>
		/// <param name="pyObj"></param>
		/// <param name="sFunction"></param>
		/// <param name="sArgsType"></param>
		/// <param name="piArg1"></param>
		/// <returns></returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyObject_CallMethod(IntPtr pyObj, string sFunction, string sArgsType, IntPtr piArg1);

		/// <summary>
		/// This function calls a python object instance method with two integer arguments.
		/// </summary>
		/// <param name="pyObj"></param>
		/// <param name="sFunction"></param>
		/// <param name="sArgsType"></param>
		/// <param name="iArg1"></param>
		/// <param name="iArg2"></param>
		/// <returns></returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyObject_CallMethod(IntPtr pyObj, string sFunction, string sArgsType, int iArg1, int iArg2);

		/// <summary>
		/// This function calls a python object instance method with a Python object and an integer
		/// argument.
		/// </summary>
		/// <param name="pyObj"></param>
		/// <param name="sFunction"></param>
		/// <param name="sArgsType"></param>
		/// <param name="iArg1"></param>
		/// <param name="piArg2"></param>
		/// <returns></returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyObject_CallMethod(IntPtr pyObj, string sFunction, string sArgsType, int iArg1, IntPtr piArg2);

		/// <summary>
		/// This function calls a python object instance method with a python object and an character string
		/// argument.
		/// </summary>
		/// <param name="pyObj"></param>
		/// <param name="sFunction"></param>
		/// <param name="sArgsType"></param>
		/// <param name="sArg1"></param>
		/// <param name="piArg2"></param>
		/// <returns></returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyObject_CallMethod(IntPtr pyObj, string sFunction, string sArgsType, string sArg1, IntPtr piArg2);

		/// <summary>
		/// This function calls a python object instance method with a python object and an character string
		/// argument.
		/// </summary>
		/// <param name="pyObj"></param>
		/// <param name="sFunction"></param>
		/// <param name="sArgsType"></param>
		/// <param name="sArg1"></param>
		/// <param name="piArg2"></param>
		/// <returns></returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyObject_CallMethod(IntPtr pyObj, string sFunction, string sArgsType, IntPtr sArg1, string piArg2);

		/// <summary>
		/// This function calls a python object instance method with two Python object arguments.
		/// </summary>
		/// <param name="pyObj"></param>
		/// <param name="sFunction"></param>
		/// <param name="sArgsType"></param>
		/// <param name="piArg1"></param>
		/// <param name="piArg2"></param>
		/// <returns></returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyObject_CallMethod(IntPtr pyObj, string sFunction, string sArgsType, IntPtr piArg1, IntPtr piArg2);

		/// <summary>
		/// This function calls a python object instance method with three Python object argument.
		/// </summary>
		/// <param name="pyObj"></param>
		/// <param name="sFunction"></param>
		/// <param name="sArgsType"></param>
		/// <param name="piArg1"></param>
		/// <param name="piArg2"></param>
		/// <param name="piArg3"></param>
		/// <returns></returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyObject_CallMethod(IntPtr pyObj, string sFunction, string sArgsType, IntPtr piArg1, IntPtr piArg2, IntPtr piArg3);

		/// <summary>
		/// This function calls a python object instance method with a Python object and an integer
		/// argument.
		/// </summary>
		/// <param name="pyObj"></param>
		/// <param name="sFunction"></param>
		/// <param name="sArgsType"></param>
		/// <param name="piArg1"></param>
		/// <param name="iArg2"></param>
		/// <returns></returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyObject_CallMethod(IntPtr pyObj, string sFunction, string sArgsType, IntPtr piArg1, int iArg2);

		/// <summary>
		/// This function converts an object into a python formatted string object. The returned python string
		/// object may be converted into an C character string using the global function PyString_AsString.
		/// </summary>
		/// <param name="pyObj">The object to be converted</param>
		/// <returns>A pointer to a python string object</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyObject_Str(IntPtr pyObj);

		/// <summary>
		/// This function returns a PyObject of the current modules.
		/// </summary>
		/// <returns>A pointer to the modules dictionary</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyImport_GetModuleDict();

		/// <summary>
		/// This function returns true if the object is instance of type.
		/// </summary>
		/// <param name="ob"></param>
		/// <param name="type"></param>
		/// <returns>1 means true, 0 is false</returns>
        [DllImport ("python23.dll")]
		public static extern int PyObject_IsInstance(IntPtr ob, IntPtr type);
			
		/// <summary>
		/// This function assures that any python calls made are in the context of the current thread.
		/// </summary>
		/// <returns>A pointer to the python state.</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyGILState_Ensure();

		/// <summary>
		/// This function releases the call operating for a call made by PyGILState_ensure.
		/// </summary>
		/// <param name="hEnsure">The context of the call that needs to be release.</param>
		/// <returns>none</returns>
		[DllImport ("python23.dll")]
		public static extern void PyGILState_Release(IntPtr hEnsure);

		/// <summary>
		/// Create new dictionary
		/// </summary>
		/// <param name="">none</param>
		/// <returns>A pointer to the dictionary</returns>
		[DllImport ("python23.dll")]
		public static extern IntPtr PyDict_New();
		
		/// <summary>
		/// Add/update/delete an item in the dictionary.
		/// </summary>
		/// <param name="dict">The dictionary in question</param>
		/// <param name="key">The entry key</param>
		/// <param name="pyObj">The value to add or update</param>
		/// <returns>0 if successful</returns>
		[DllImport ("python23.dll")]
		public static extern int PyDict_SetItemString(IntPtr dict, string key, IntPtr pyObj);
	};
}
