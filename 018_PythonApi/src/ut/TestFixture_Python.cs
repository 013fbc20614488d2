/*
 * Tests that Python.CallObject turns .NET ints, strings, bools and raw object pointers into Python
 * arguments and converts results back. Setup starts the interpreter once and keeps builtins.eval
 * and a fresh globals dict. Eval then uses them to compile lambdas that the tests call.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace PythonApi.ut
{
	/// <summary>
	/// Calls into the embedded interpreter through Python.CallObject.
	/// </summary>
	[TestFixture]
	public class TestFixture_Python
	{
		/// <summary>
		/// Holds builtins.eval from Init.
		/// </summary>
		IntPtr m_eval;
		/// <summary>
		/// An empty dict that serves as the globals of every Eval call.
		/// </summary>
		IntPtr m_globals;

		[TestFixtureSetUp]
		public void Init()
		{
			// The interpreter must be running before threads are set up and modules imported.
			Python.Py_Initialize();
			Python.BeginInitThreads();
			// The imported module and the attribute are obtained between BeginInitThreads and
			// EndInitThreads.
			m_eval = RawPython.PyObject_GetAttrString(RawPython.PyImport_ImportModule("builtins"), "eval");
			m_globals = RawPython.PyDict_New();
			Python.EndInitThreads();
		}

		IntPtr Eval(string i_code)
		{
			// The lambda comes back as a raw object pointer, not a converted .NET value, so the
			// cast to IntPtr is needed.
			return (IntPtr)Python.CallObject(m_eval, i_code, m_globals);
		}

		[Test]
		public void IntArgumentsAndResult()
		{
			// 2 * -3 - 1 gives -7, which comes back as a .NET int.
			Assert.AreEqual(-7, Python.CallObject(Eval("lambda a, b: a * b - 1"), 2, -3));
		}

		[Test]
		public void StringArgumentsAndResult()
		{
			// "aé".upper() gives "AÉ", and repeating it twice gives "AÉAÉ", so non-ASCII text
			// survives both ways.
			Assert.AreEqual("AÉAÉ", Python.CallObject(Eval("lambda s, n: s.upper() * n"), "aé", 2));
		}

		[Test]
		public void CallFromWorkerThread()
		{
			IntPtr func = Eval("lambda a, b: a + b");
			object result = null;
			// The call runs on a thread that never touched the interpreter, so CallObject must
			// take the interpreter lock itself.
			System.Threading.Thread worker = new System.Threading.Thread(delegate() { result = Python.CallObject(func, 2, 3); });
			worker.Start();
			worker.Join();
			Assert.AreEqual(5, result);
		}

		[Test]
		public void BoolArgumentsKeepTheirReferences()
		{
			// Reports the reference count of the int 1. The value must not change across the ten
			// calls below.
			IntPtr count = Eval("lambda: __import__('sys').getrefcount(1)");
			IntPtr func = Eval("lambda b: b");
			object before = Python.CallObject(count);
			for (int i = 0; i < 10; i++)
				Python.CallObject(func, true);
			Assert.AreEqual(before, Python.CallObject(count));
		}

		[Test]
		public void ListArgumentAndResult()
		{
			// Raw API calls need the interpreter lock, so the list is built while it is held.
			IntPtr hAcquire = Python.AcquireLock();
			IntPtr list = RawPython.PyList_New(0);
			for (int i = 1; i <= 3; i++)
				RawPython.PyList_Append(list, RawPython.PyInt_FromLong(i));
			// The lock is released before CallObject, which takes it itself.
			Python.ReleaseLock(hAcquire);

			// [1,2,3] maps to [10,20,30] and then len 3 is appended, giving four items.
			IntPtr ret = (IntPtr)Python.CallObject(Eval("lambda l: [x * 10 for x in l] + [len(l)]"), list);

			hAcquire = Python.AcquireLock();
			try
			{
				Assert.AreEqual(4, RawPython.PyList_Size(ret));
				Assert.AreEqual(10, Python.GetIntAt(ret, 0));
				Assert.AreEqual(30, Python.GetIntAt(ret, 2));
				Assert.AreEqual(3, Python.GetIntAt(ret, 3));
			}
			finally
			{
				Python.ReleaseLock(hAcquire);
			}
		}

		[Test]
		public void PythonExceptionReachesDotNet()
		{
			IntPtr func = Eval("lambda: 1 // 0");

			// CallObject shows the error in a message box: close it when it opens.
			Timer closer = new Timer();
			// Closes the error message box every 100 ms so the test does not block. The copy made
			// in the handler allows forms to be closed while the loop runs.
			closer.Interval = 100;
			closer.Tick += delegate
			{
				foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
					form.Close();
			};
			// Console output is captured so the assertions can read the error text that CallObject
			// prints.
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			closer.Start();
			try
			{
				Python.CallObject(func);
			}
			finally
			{
				// The timer is stopped and the console restored even if the call throws.
				closer.Stop();
				Console.SetOut(console);
			}

			StringAssert.Contains("CallObject Error:", output.ToString());
			StringAssert.Contains("ZeroDivisionError", output.ToString());
			// The exception is off the interpreter: the next call runs normally.
			Assert.AreEqual(5, Python.CallObject(Eval("lambda a: a + 1"), 4));
		}
	}
}
