using System;
using Microsoft.Win32;

namespace PythonApi
{
	/// <summary>
	/// Python functions to support interface between Python and "C".
	/// </summary>
	public class Python : RawPython {

		public static IntPtr PyNone;
		public static IntPtr PyTrue;
		public static IntPtr PyFalse;
		public static IntPtr PyBoolType;
		public static IntPtr PyIntType;
		public static IntPtr PyLongType;
		public static IntPtr PyStringType;
		public static IntPtr PyZero;
		public static IntPtr PyOne;

		protected static IntPtr m_threadState;
		/// <summary>
		/// While set, CallObject returns null without touching the interpreter.
		/// </summary>
		public static bool m_Closing = false;
		/// <summary>
		/// This is set only by PyObject_TYPE.
		/// </summary>
		internal static bool is32bit;

		// ==================================================================================
		/// <summary>
		/// This member function initializes the Python interpreter and caches the common Python objects and types.
		/// </summary>
		/// <param name="">none</param>
		/// <returns>none</returns>
		public static void Py_Initialize() {

			RawPython.Py_Initialize();

			//get system objects from module
			IntPtr modulesDict = RawPython.PyImport_GetModuleDict();
			// This is the builtins module object; None, True and False are read as its
			// attributes.
			IntPtr bDict = RawPython.PyDict_GetItemString(modulesDict, "builtins");

			PyNone = RawPython.PyObject_GetAttrString(bDict, "None");
			PyTrue = RawPython.PyObject_GetAttrString(bDict, "True");
			PyFalse = RawPython.PyObject_GetAttrString(bDict, "False");
			
			// The sample values below exist only to read their types. PyObject_Type adds a
			// reference to each type.
			PyBoolType = PyObject_Type(PyTrue);
			IntPtr PyInt = RawPython.PyInt_FromLong(1);
			PyIntType = PyObject_Type(PyInt);
			IntPtr PyLong = RawPython.PyLong_FromLong(1);
			PyLongType = PyObject_Type(PyLong);
			IntPtr PyString = RawPython.PyString_FromString("string");
			PyStringType = PyObject_Type(PyString);

			// PyInt_FromBool returns these, so booleans reach scripts as 0 or 1.
			PyZero = RawPython.PyInt_FromLong(0);
			PyOne = RawPython.PyInt_FromLong(1);

		}

		/// <summary>
		/// Increments the Python reference counter of the given object
		/// </summary>
		/// <param name="op">The object for which to increment the reference count</param>
        public static void Incref(IntPtr op)
        {
            // The reference count is the first pointer-sized field: an int on 32-bit, a long on
            // 64-bit. A null pointer is ignored.
            unsafe {
                void *ptr = op.ToPointer();
                if (IntPtr.Zero != op)
                    if (is32bit) (*(int*)ptr)++;
                    else (*(long*)ptr)++;
			}
		}

		/// <summary>
		/// Returns the Python reference counter of the given object (32 bit only, 0 otherwise)
		/// </summary>
		/// <param name="op">The object for which to read the reference count</param>
		/// <returns>The reference count</returns>
        public static unsafe int Ref(IntPtr op)
        {
            // On 64-bit this always returns 0.
            int refCount = 0;
            void *ptr = op.ToPointer();
            if (is32bit)
                refCount = *(int*)ptr;
            return refCount;
        }

		/// <summary>
		/// Decrements the Python reference counter of the given object and takes care
		/// of deallocating the object by calling the PyDealloc if necessary
		/// </summary>
		/// <param name="op">The object for which to decrement the reference count</param>
        public static unsafe void Decref(IntPtr op)
        {
            void *ptr = op.ToPointer();

            if (IntPtr.Zero != op)
            {
                if (is32bit)
                    (*(int*)ptr)--;
                else (*(long*)ptr)--;

                // Only the low 32 bits are tested for zero. The type pointer sits just after the
                // count, at offset 4 or 8. Its dealloc slot is six pointer-sized slots in: 6 × 4 =
                // 24 on 32-bit, 6 × 8 = 48 on 64-bit.
                if (*(int*)ptr == 0)
                {
                    // Deref the type
                    void* type = (void*)(is32bit ? *(uint*)((long)ptr + 4) : *(ulong*)((long)ptr + 8));
                    // Dealloc the object
                    void* dealloc = (void*)(is32bit ? *(uint*)((long)type + 24) : *(ulong*)((long)type + 6 * 8));
                    // Check if it's null
                    if (IntPtr.Zero == (IntPtr)dealloc)
                        return; // No deallocator is available, so the object cannot be freed here
                    // The object pointer is passed to its type's dealloc function through
                    // NativeCall.
                    NativeCall.Impl.Void_Call_1(new IntPtr(dealloc), op);
                }
            }
        }

        /// <summary>
        /// This also sets is32bit, which Incref, Ref and Decref rely on. Py_Initialize reaches it
        /// through PyObject_Type before any reference count is touched. A null object gives
        /// IntPtr.Zero. The type's count is left unchanged.
        /// </summary>
        internal static IntPtr PyObject_TYPE(IntPtr op)
        {
            is32bit = IntPtr.Size == 4;

            unsafe
            {
                void *ptr = op.ToPointer();

                if (IntPtr.Zero == (IntPtr)ptr)
                    return IntPtr.Zero;

                if (is32bit)
                    return new IntPtr(*(uint*)((int)ptr + 4));
                else
                    return new IntPtr(*(long*)((long)ptr + 8));
            }
        }

		public static IntPtr PyObject_Type(IntPtr op)
		{
			IntPtr pyType = PyObject_TYPE(op);
			Incref(pyType);
			return pyType;
		}

		/// <summary>
		/// The type checks are exact, so subclasses do not match.
		/// </summary>
		public static bool PyString_Check(IntPtr ob) 
		{ return((PyObject_TYPE(ob)) == PyStringType); }
		
		public static bool PyInt_Check(IntPtr ob)
		{ return((PyObject_TYPE(ob)) == PyIntType); }
		
		public static bool PyLong_Check(IntPtr ob)
		{ return((PyObject_TYPE(ob)) == PyLongType); }
		
		public static bool PyBool_Check(IntPtr ob)
		{ return((PyObject_TYPE(ob)) == PyBoolType); }
		
		/// <summary>
		/// These cached singletons are returned without raising their counts.
		/// </summary>
		public static IntPtr PyBool_FromBool(bool flag)
		{
			if(flag == true) return(PyTrue);
			else		 	 return(PyFalse);
		}
		
		public static IntPtr PyInt_FromBool(bool flag)
		{
			if(flag == true) return(PyOne);
			else			 return(PyZero);
		}
		
		/// <summary>
		/// This takes no lock itself, unlike CallObject and GetAttr. The index and item are
		/// released after the value is read.
		/// </summary>
		public static int GetIntAt(IntPtr pyObj, int index)
		{
				IntPtr PyIndex = RawPython.PyInt_FromLong(index);
				IntPtr PyItem = RawPython.PyObject_GetItem(pyObj, PyIndex);
				int iValue = RawPython.PyInt_AsLong(PyItem);
				Decref(PyIndex);
				Decref(PyItem);
				return(iValue);
		}

		public static string GetStrAt(IntPtr pyObj, int index)
		{
			IntPtr PyIndex = RawPython.PyInt_FromLong(index);
			IntPtr PyItem = RawPython.PyObject_GetItem(pyObj, PyIndex);
			string sValue = RawPython.PyString_AsString(PyItem);
			Decref(PyIndex);
			Decref(PyItem);
			return(sValue);	
		}


		// ==================================================================================
		/// <summary>
		/// This function handles the multithreaded intialization for Python.
		/// </summary>
		/// <param name="">none</param>
		/// <returns>none</returns>
		public static void BeginInitThreads() {

			RawPython.PyEval_InitThreads();

		}

		// ==================================================================================
		/// <summary>
		/// This function releases the multithreaded intialization for Python.
		/// </summary>
		/// <param name="">none</param>
		/// <returns>none</returns>
		public static void EndInitThreads() {

			// The state must be captured before the lock is released so AcquireLock can swap it
			// back in.
			m_threadState = RawPython.PyThreadState_Get();
			
			RawPython.PyEval_ReleaseLock();

		}


		/// <summary>
		/// This function is called prior to any Python call to protect against
		/// multithreaded conflicts.
		/// </summary>
		/// <returns>Returned for the ReleaseLock call.</returns>
		public static IntPtr AcquireLock() {

			// Ensure runs first, then the main thread state saved by EndInitThreads is swapped in.
			// A different previous state is only reported; the calling thread's own state is then swapped back.
			IntPtr hAcquire = RawPython.PyGILState_Ensure();

			IntPtr tempThreadState = RawPython.PyThreadState_Swap(m_threadState);

			if (tempThreadState != m_threadState )

				System.Console.WriteLine("AcquireLock: called from thread other than main thread");

			RawPython.PyThreadState_Swap(tempThreadState);

			return(hAcquire);
		}

		/// <summary>
		/// This function is called after any Python call is complete.
		/// </summary>
		/// <param name="hAcquire">Handle returned from AcquireLock.</param>
		public static void ReleaseLock(IntPtr hAcquire) {

			// This releases only the Ensure handle; AcquireLock has already restored the thread's own state.
			RawPython.PyGILState_Release(hAcquire);
		}


		/// <summary>
		/// Call a Python function. Protection agains errors inside Python code and multithreaded access
		/// are provided.
		/// The purpose of this funtion is to call a generic python function, pass an arbitrary number of 
		/// argument of either string, long or PyObjects (PyBoolean, PyFloat etc.)
		/// and return a a C# object like string, int, boolean or PyObject
		/// All this is done to make the interaction between Python and C# as transparent and seamless as possible.
		/// </summary>
		/// <param name="PyFunction">A pointer to the Python callable object.</param>
		/// <param name="i_Args">Any number of parameters to pass</param>
		/// <returns>The converted return value of the call</returns>
		public static object CallObject(IntPtr PyFunction, params object[] i_Args) {

			object objret = PyNone;
			if (m_Closing) return null;

			IntPtr hAcquire = AcquireLock();
			try 
			{

				// PyTuple_SetItem takes over each item's reference, so releasing the_args at the
				// end also releases the converted arguments.
				IntPtr the_args = RawPython.PyTuple_New(i_Args.Length);
				IntPtr[] refList = new IntPtr[i_Args.Length];				
				for(int i = 0 ; i < i_Args.Length; i++) 
				{
					object obj = i_Args.GetValue(i);
					// A null argument throws here. The catch below shows the error, and PyNone is
					// returned boxed.
					Type obj_type = obj.GetType();

					IntPtr tmpObj = PyNone;

					// Int32 and Int64 both become script longs. A bool becomes the cached int 0 or
					// 1, so true is passed as PyOne.
					if(obj_type == typeof(System.String))		
						tmpObj = RawPython.PyString_FromString((string)obj);
					else if(obj_type == typeof(System.Int32))	
						tmpObj = RawPython.PyLong_FromLong((Int32)obj);
					else if(obj_type == typeof(System.Int64))	
						tmpObj = RawPython.PyLong_FromLongLong((Int64)obj);
					else if(obj_type == typeof(System.Double))	
						tmpObj = RawPython.PyFloat_FromDouble((double)obj);
					else if(obj_type == typeof(System.Boolean))	{
						tmpObj = PyInt_FromBool((bool)obj);
						Incref(tmpObj);
					}
					else {
						// Any other argument must be a boxed IntPtr. The count is raised because
						// the tuple takes over one reference while the caller keeps its own.
						tmpObj = (IntPtr)obj;
						Incref(tmpObj);
						int refc = Ref(tmpObj);
					}

					refList[i] = tmpObj;
					RawPython.PyTuple_SetItem(the_args, i, tmpObj);
				}

				int PyFunctionRef = Ref(PyFunction);
					IntPtr ret = RawPython.PyObject_CallObject(PyFunction, the_args);

				// No result means the call raised: the Python exception is taken off the
				// interpreter and raised here as a .NET error.
				if(ret == IntPtr.Zero)
				{
					IntPtr pyType, pyValue, pyTraceback;
					RawPython.PyErr_Fetch(out pyType, out pyValue, out pyTraceback);
					throw new Exception(RawPython.PyString_AsString(RawPython.PyObject_Str(pyType)) + ": " +
						RawPython.PyString_AsString(RawPython.PyObject_Str(pyValue)));
				}

				// None gives null, str gives string, int gives int and bool gives bool. Bool must
				// be tested after int only because the checks compare exact types. Any other
				// result is returned as a boxed IntPtr with one extra reference owned by the
				// caller.
				if(ret == PyNone)				
					objret = null;
				else if(PyString_Check(ret))	
					objret = RawPython.PyString_AsString(ret);
				else if(PyInt_Check(ret))		
					objret = RawPython.PyInt_AsLong(ret);
				else if(PyBool_Check(ret))		
					objret = !(RawPython.PyInt_AsLong(ret) == 0);
				else
				{
					Incref(ret);
					objret = ret;
				}

				Decref(the_args);
				Decref(ret);
			}
			catch(Exception e) {
				// Errors are logged and shown but not rethrown.
				System.Console.WriteLine("CallObject Error:" + e);
				System.Windows.Forms.MessageBox.Show(e.ToString(), "Call Python Object Fail", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
			finally
			{
				// The lock is released on every path, including after an error.
				ReleaseLock(hAcquire);
			}

			return(objret);
		}


		/// <summary>
		/// This function gets an attribute of a Python object. Protection agains errors inside Python code and multithreaded access
		/// are provided.
		/// </summary>
		/// <param name="pyObj">A pointer to the Python object.</param>
		/// <param name="attrName">The name of the attribute.</param>
		/// <returns>A pointer to the Python object.</returns>
		public static IntPtr GetAttr(IntPtr pyObj, string attrName) {

			// The attribute reference is obtained before finally releases the lock.
			IntPtr hAcquire = AcquireLock();
			try {

				return(RawPython.PyObject_GetAttrString(pyObj, attrName));
			}
			finally {
				ReleaseLock(hAcquire);
			}
		}

	};
}
