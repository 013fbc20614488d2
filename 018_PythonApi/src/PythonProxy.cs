using System;
using System.Collections;

namespace PythonApi
{
	/// <summary>
	/// Summary description for PythonProxy.
	/// </summary>
	public class PythonProxy
	{
		/// <summary>
		/// This maps an item's m_sId to the unmatched attribute stored for it.
		/// </summary>
		private Hashtable m_pythonDelegates;

		public PythonProxy ()
		{
			m_pythonDelegates = new Hashtable();
		}

		
		/// <summary>
		/// Public fields are filled from attributes with the same name. Names starting with '_' are
		/// skipped. Non-String, non-Int64 fields receive null. Per-attribute errors are logged and
		/// the loop continues; the result is always true.
		/// </summary>
		public bool PythonObjToCSharpObj(IntPtr pyObject, ref object CSharpObject) {

			IntPtr pyArray = RawPython.PyObject_Dir(pyObject);
			//get the number of attributes.
			int c = RawPython.PyObject_Length(pyArray);
			// Loop through all the attributes.		
			for (long i=0; i < c; i++) {
				// get the item with key 'i'
				IntPtr pIndex = RawPython.PyInt_FromLong(i);
				IntPtr pyAttr = RawPython.PyObject_GetItem(pyArray, pIndex);
				try {
					string cpThisAttr = RawPython.PyString_AsString(pyAttr);
					// An empty name throws here and is caught like any other attribute error.
					if (cpThisAttr[0] !='_')
					{
						Type cSharpType = CSharpObject.GetType();

						IntPtr pyItemAttribute = RawPython.PyObject_GetAttrString(pyObject, cpThisAttr);
						System.Reflection.FieldInfo converterField = cSharpType.GetField(cpThisAttr);
						if (converterField != null)
						{
							Type attrType = converterField.FieldType;

							object newValue = null;

							if (attrType == typeof(String))
								newValue = RawPython.PyString_AsString(pyItemAttribute);
							else if (attrType == typeof(Int64))
								newValue = RawPython.PyInt_AsLong(pyItemAttribute);
							converterField.SetValue(CSharpObject, newValue);
							Console.WriteLine(newValue);
						}
					}

				}
				catch (Exception e)
				{
					Console.WriteLine ("{0} Exception caught.", e);
				}
			}
			return true;
		}

		/// <summary>
		/// This member function converts a Python sequence into an array of C# objects whose public fields
		/// are filled from the matching Python attributes.
		/// </summary>
		/// <param name="pyObject">The Python sequence to be converted.</param>
		/// <param name="CSharpObject">An array whose element type is used; replaced by the result array.</param>
		public bool PythonToCSharp(IntPtr pyObject, ref object CSharpObject) 
		{
			IntPtr pyType = Python.PyObject_Type(pyObject);

			//get the size of the sequence.
			int pySize = RawPython.PyObject_Length(pyObject);

			// CSharpObject must be an array. Its element type sizes a new array of the sequence
			// length, which replaces the argument.
			Type csType = CSharpObject.GetType();
			Type csArrayType = csType.GetElementType();

			Array csResult = Array.CreateInstance(csArrayType, pySize);

			CSharpObject = csResult;

			// Loop through all the items.		

			for (long pyArrayIndex=0; pyArrayIndex < pySize; pyArrayIndex++) 
			{
				string delegateId = "aaa";
				
				IntPtr lpvoid = new IntPtr(0);
				// get the item with key 'i'
				object csArrayItem = csResult.GetValue(pyArrayIndex);
				if (csArrayItem == null && csArrayType.GetConstructor(Type.EmptyTypes) != null)
					csArrayItem = Activator.CreateInstance(csArrayType);

				IntPtr pIndex = RawPython.PyInt_FromLong(pyArrayIndex);
				IntPtr pyItem = RawPython.PyObject_GetItem(pyObject, pIndex);

				IntPtr pyAttrArray = RawPython.PyObject_Dir(pyItem);
				//get the number of attributes.
				int c = RawPython.PyObject_Length(pyAttrArray);
				// Loop through all the attributes.		
				for (long pyAttrIndex=0; pyAttrIndex < c; pyAttrIndex++) 
				{
					IntPtr pIndexAttr = RawPython.PyInt_FromLong(pyAttrIndex);
					IntPtr pyAttr = RawPython.PyObject_GetItem(pyAttrArray, pIndexAttr);
					try 
					{
						string cpThisAttr = RawPython.PyString_AsString(pyAttr);
						if (cpThisAttr[0] !='_')
						{
							Type cSharpType = csArrayItem.GetType();
							IntPtr pyItemAttribute = RawPython.PyObject_GetAttrString(pyItem, cpThisAttr);
							System.Reflection.FieldInfo converterField = cSharpType.GetField(cpThisAttr);
							if (converterField != null)
							{
								Type attrType = converterField.FieldType;

								object newValue = null;

								if (attrType == typeof(String))
									newValue = RawPython.PyString_AsString(pyItemAttribute);
								else if (attrType == typeof(Int64))
									newValue = RawPython.PyInt_AsLong(pyItemAttribute);
								converterField.SetValue(csArrayItem, newValue);
								if (cpThisAttr == "m_sId")
									delegateId = (string)newValue;
								Console.WriteLine(newValue);
							}
							else 
								lpvoid = RawPython.PyObject_GetAttrString(pyItem, cpThisAttr);
						}
					}
					catch (Exception e)
					{
						Console.WriteLine ("{0} Exception caught.", e);
					}
				}
				// Items that share an m_sId overwrite each other. Items without one use the key
				// "aaa".
				m_pythonDelegates[delegateId] = lpvoid;


				// The item is written back because a value-type element is a boxed copy.
				csResult.SetValue(csArrayItem, pyArrayIndex);
			}
			return true;
		}
	}

}
