/*
 * Hosts an embedded Python interpreter as a GUI framework module and carries calls both ways
 * between it and C#. Init imports the ZalraRix Python module, builds its ZalraRixApp object from a
 * GCHandle to the framework, and stores that object as "app" in the module dictionary. Framework
 * events such as idle, mode loading, commands, messages and exit then take the interpreter lock
 * and call methods on that object. In the other direction, Python calls CppCall with a sequence:
 * item 0 wraps a GCHandle of a C# target, item 1 is an action kind, item 2 is a member name or
 * keyword, and the rest are arguments. _CppCall runs these by reflection and converts the result
 * with PyReturn. The m_Closing and m_Closed flags, set by OnPreExit and OnExit, stop resize and
 * idle calls into Python once shutdown begins.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using guiFramework.shared.module;
using guiFramework.shared.framework;
using PythonApi;

namespace RendaBex
{
    // This class is a wrapper around the Python ZalraRix module.
    public class ZalraRixWrapper : IModule2, IModule, IMessageLoop
    {
        /// <summary>
        /// Host framework given to Init. Its InvokeRequired value decides whether the reflection
        /// helpers release the interpreter lock and whether CallPythonUnitTest marshals itself onto
        /// the framework thread.
        /// </summary>
        IFramework m_Framework;
        /// <summary>
        /// Created fresh in Init and returned by GetId. SetOnCommand passes it as the owner of
        /// command registrations.
        /// </summary>
        Guid m_Id;
        /// <summary>
        /// Module object from importing ZalraRix. It stays zero if the import failed.
        /// </summary>
        IntPtr m_pyIxMain;
        /// <summary>
        /// The module's dictionary. Init stores the app object in it under "app" and OnExit removes
        /// that entry.
        /// </summary>
        IntPtr m_pyCommonDict;
        /// <summary>
        /// The Python application object that most framework events are forwarded to. It stays zero
        /// when Init fails.
        /// </summary>
        IntPtr m_ZalraRixApp;
        /// <summary>
        /// Held for the life of the wrapper. This delegate is what routes calls made from the
        /// Python side into CppCall.
        /// </summary>
        PythonCallback m_PythonCallback;
        /// <summary>
        /// Python callable stored by the "SetUnitTestCallback" action. CallPythonUnitTest and the
        /// "UnitTestFunc1" action invoke it.
        /// </summary>
        IntPtr m_pyUnitTestCallback;
        /// <summary>
        /// Step counter of the UnitTestFunc1 chain. While it is non-zero, CallPythonUnitTest does
        /// nothing. It returns to 0 when the chain reaches 11.
        /// </summary>
        int m_UnitTestCount;
        System.Threading.Timer timer;

        /// <summary>
        /// Python callables for tree events, each stored by the matching Set... action. A new
        /// registration releases the previously stored callable before replacing it.
        /// </summary>
        IntPtr m_pyOnTreeItemClicked = (IntPtr)0;
        IntPtr m_pyOnTreeItemUnSelected = (IntPtr)0;
        IntPtr m_pyOnAfterLabelEdit = (IntPtr)0;
        IntPtr m_pyOnBeforeLabelEdit = (IntPtr)0;

        /// <summary>
        /// Created on the first SetActiveButtonChanged action. Later registrations reuse the same
        /// delegate instance.
        /// </summary>
        NavButtonEventHandler m_OnActiveButtonChanged = null;


        /// <summary>
        /// Set when OnPreExit starts and cleared again if Python vetoes the exit. While it is set,
        /// OnSizeEvent returns without calling Python.
        /// </summary>
        bool m_Closing = false;
        /// <summary>
        /// Set at the end of OnExit. From then on OnIdle no longer calls the app's run method.
        /// </summary>
        bool m_Closed = false;


        public ZalraRixWrapper()
        {
            // The interpreter is started here, before Init runs, so that Init can import modules
            // straight away.
            Python.Py_Initialize();
        }

        ~ZalraRixWrapper()
        {
        }

        /// <summary>
        /// Returns false, after printing the pending Python error, if either the import or the
        /// ZalraRixApp call yields zero. Otherwise it returns true with the app object stored in
        /// the module dictionary.
        /// </summary>
        public bool Init(IFramework i_framework, Hashtable i_params, Hashtable i_CommandLines)
        {
            m_Framework = i_framework;
            m_Id = Guid.NewGuid();

            // Until EndInitThreads this thread holds the interpreter lock, so the raw calls need
            // no AcquireLock. The app object gets the framework's handle.
            Python.BeginInitThreads();
            // Registered before the import and the app creation, so any call back into C# made
            // while those run already reaches CppCall.
            m_PythonCallback = new PythonCallback(new PythonCallback.Handler(CppCall));
            ixSdkFrameWork.SetPythonCallback(m_PythonCallback);

            m_pyIxMain = RawPython.PyImport_ImportModule("ZalraRix");
            if (m_pyIxMain != IntPtr.Zero)
            {
                m_pyCommonDict = RawPython.PyModule_GetDict(m_pyIxMain);
                // The GCHandle keeps the framework reachable and gives Python an integer to refer
                // to it. No code here frees it.
                GCHandle frameworkHandle = GCHandle.Alloc(i_framework);
                // Calls the module attribute ZalraRixApp with a single integer argument, the
                // framework handle, and keeps the returned object.
                m_ZalraRixApp = RawPython.PyObject_CallMethod(m_pyIxMain, "ZalraRixApp", "i", (int)(IntPtr)frameworkHandle);
            }
            // This check also covers a failed import, because m_ZalraRixApp then keeps its zero
            // value.
            if (m_ZalraRixApp == IntPtr.Zero)
            {
                RawPython.PyErr_Print();
                return false;
            }
            // Makes the app object reachable as the module global "app". OnExit deletes this entry
            // again.
            RawPython.PyDict_SetItemString(m_pyCommonDict, "app", m_ZalraRixApp);
            Python.EndInitThreads();
            return true;
        }


        public void OnModulesInitialized()
        {
        }

        /// <summary>
        /// CallPythonUnitTest has the object-state signature that a System.Threading.Timer callback
        /// uses. When it is called off the framework thread, it re-invokes itself through
        /// m_Framework.Invoke so the Python callback runs on that thread.
        /// </summary>
        private delegate void CallPythonUnitTestDelegate(object state);
        void CallPythonUnitTest(object state)
        {
            if (m_Framework.InvokeRequired)
            {
                CallPythonUnitTestDelegate d = new CallPythonUnitTestDelegate(CallPythonUnitTest);

                object[] args = new object[1];
                args[0] = state;
                m_Framework.Invoke(d, args);
            }
            else
            {
                // Skips the run while a UnitTestFunc1 chain is still in progress, that is, while
                // the count is non-zero.
                if (m_UnitTestCount != 0)
                    return;

                // Starts a chain by passing 0. If Python answers with UnitTestFunc1 carrying the
                // count, each reply with a count n below 11 calls back with n+1. Counts 0 through
                // 10 therefore produce calls with 1 through 11, and the reply carrying 11 resets
                // the counter to 0.
                Python.CallObject(m_pyUnitTestCallback, 0);
            }
        }

        /// <summary>
        /// Calls the app's run method on each idle pass, holding the interpreter lock. A C#
        /// exception is written to the console instead of propagating, and the lock is released in
        /// every case.
        /// </summary>
        public void OnIdle()
        {
            if (m_Closed)
                return;
            IntPtr _gstate = Python.AcquireLock();

            try
            {
                // An empty format string makes the call pass no arguments.
                IntPtr result = RawPython.PyObject_CallMethod(m_ZalraRixApp, "run", "");
                Python.Decref(result);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
            finally
            {
                Python.ReleaseLock(_gstate);
            }
        }

        /// <summary>
        /// Forwards a resize to the panel's Python wrapper as OnSizeEvent(width, height). The size
        /// is read from the panel's control, not taken from the handler parameters.
        /// </summary>
        private void OnSizeEvent(IPanel i_panel, int i_width, int i_height)
        {
            if (m_Closing)
                return;

            int width = i_panel.Ctrl.Width;
            int height = i_panel.Ctrl.Height;

            IntPtr _gstate = Python.AcquireLock();
            try
            {
                // Returns the Python object stored for this module on the panel through the
                // SetWrapperObj action. A zero result means none was stored, and the event is
                // dropped.
                IntPtr pyObj = ((guiFramework.FWPanel)i_panel).GetWrapperObj(this);
                if (pyObj != IntPtr.Zero)
                {
                    IntPtr func = RawPython.PyObject_CallMethod(pyObj, "OnSizeEvent", "ii", width, height);
                }
            }
            finally
            {
                Python.ReleaseLock(_gstate);
            }
        }

        /// <summary>
        /// Forwards panel entry to the panel's Python wrapper as OnEnter. Nothing is called when no
        /// wrapper is stored.
        /// </summary>
        private void OnPanelEnter(IPanel i_panel)
        {
            IntPtr _gstate = Python.AcquireLock();
            try
            {
                IntPtr pyObj = ((guiFramework.FWPanel)i_panel).GetWrapperObj(this);
                if (pyObj != IntPtr.Zero)
                {
                    IntPtr func = RawPython.PyObject_CallMethod(pyObj, "OnEnter", "");
                }
            }
            finally
            {
                Python.ReleaseLock(_gstate);
            }
        }

        /// <summary>
        /// Forwards panel exit to the panel's Python wrapper as OnLeave. Nothing is called when no
        /// wrapper is stored.
        /// </summary>
        private void OnPanelLeave(IPanel i_panel)
        {
            IntPtr _gstate = Python.AcquireLock();
            try
            {
                IntPtr pyObj = ((guiFramework.FWPanel)i_panel).GetWrapperObj(this);
                if (pyObj != IntPtr.Zero)
                {
                    IntPtr func = RawPython.PyObject_CallMethod(pyObj, "OnLeave", "");
                }
            }
            finally
            {
                Python.ReleaseLock(_gstate);
            }
        }

        // Command callback
        //
        public void OnCommandClicked(ICommand i_command)
        {
            // Notifies the app through OnBeforCommandClicked while holding the lock, then releases
            // the lock. After that it runs the command's own Python callable, which the
            // SetOnCommand action stored in the command's Tag.
            IntPtr _gstate = Python.AcquireLock();
            try
            {
                // BeforeCallBack
                IntPtr result = RawPython.PyObject_CallMethod(m_ZalraRixApp, "OnBeforCommandClicked", "");
                Python.Decref(result);
            }
            finally
            {
                Python.ReleaseLock(_gstate);
            }

            // Tag holds the Python object pointer taken from item 3 of the SetOnCommand call.
            Python.CallObject((IntPtr)i_command.Tag);
        }

        // Callback for tree items selected
        //
        void OnTreeItemSelected(Object Sender, ITreeNode i_Node)
        {
            // The node's Tag holds a Python object pointer, which is passed to the callable
            // registered by SetOnSelected.
            IntPtr pyObj = (IntPtr)i_Node.Tag;
            Python.Ref(pyObj);
            Python.CallObject(m_pyOnTreeItemClicked, pyObj);
        }


        // Callback for tree items unselected
        //
        void OnTreeItemUnSelected(Object Sender, ITreeNode i_Node)
        {
            // Passes the node's Python object to the callable registered by SetOnUnSelected.
            IntPtr pyObj = (IntPtr)i_Node.Tag;
            Python.CallObject(m_pyOnTreeItemUnSelected, pyObj);
        }

        /// <summary>
        /// Passes the node's Python object and the new label to the SetOnAfterLabelEdit callable.
        /// The returned value is cast to bool and handed back to the tree.
        /// </summary>
        bool OnAfterLabelEdit(System.Object sender, ITreeNode i_Node, String i_Name)
        {
            bool ret = (bool)Python.CallObject(m_pyOnAfterLabelEdit, (IntPtr)i_Node.Tag, i_Name);
            return ret;
        }

        void OnBeforeLabelEdit(System.Object sender, ITreeNode i_Node)
        {
            // Passes the node's Python object to the SetOnBeforeLabelEdit callable.
            Python.CallObject(m_pyOnBeforeLabelEdit, (IntPtr)i_Node.Tag);
        }

        /// <summary>
        /// Forwards the framework's ready signal to the app's Ready method, holding the interpreter
        /// lock.
        /// </summary>
        public void Ready()
        {
            IntPtr _gstate = Python.AcquireLock();
            try
            {
                IntPtr pYResult = RawPython.PyObject_CallMethod(m_ZalraRixApp, "Ready", "");
                Python.Decref(pYResult);
            }
            finally
            {
                Python.ReleaseLock(_gstate);
            }
        }

        /// <summary>
        /// Left empty; mode handling is done in the overloads that also receive the IGuiForm.
        /// </summary>
        public void BeforeModeLoaded(string i_mode)
        {
        }

        public void AfterModeLoaded(string i_mode)
        {
        }

        /// <summary>
        /// Has the framework's Python wrapper build the Python side of the form from a GCHandle,
        /// then calls app.BeforeModeLoaded with the form's wrapper object and the mode name. The
        /// "Os" format passes one object and one string.
        /// </summary>
        public void BeforeModeLoaded(IGuiForm i_guiForm, string i_mode)
        {
            // If i_guiForm is not a guiFramework.GuiForm this is null, and the BeforeModeLoaded
            // call below throws NullReferenceException.
            guiFramework.GuiForm guiForm = i_guiForm as guiFramework.GuiForm;
            IntPtr _gstate = Python.AcquireLock();

            try
            {
                // Call CreateGuiForm
                GCHandle guiformHandle = GCHandle.Alloc(i_guiForm);
                // The framework must be a GuiFrameworkForm whose wrapper was stored earlier
                // through the SetWrapperObj action.
                IntPtr pyframework = ((guiFramework.GuiFrameworkForm)m_Framework).GetWrapperObj(this);
                // CreateGuiForm runs first. The form's wrapper object passed to BeforeModeLoaded
                // is read only after it returns.
                IntPtr pydummy = RawPython.PyObject_CallMethod(pyframework, "CreateGuiForm", "i", (IntPtr)guiformHandle);

                // Call BeforeModeLoaded
                IntPtr pYResult = RawPython.PyObject_CallMethod(m_ZalraRixApp, "BeforeModeLoaded", "Os", guiForm.GetWrapperObj(this), i_mode);
                Python.Decref(pydummy);
                Python.Decref(pYResult);
            }
            finally
            {
                Python.ReleaseLock(_gstate);
            }
        }




        /// <summary>
        /// Calls app.AfterModeLoaded with the form's wrapper object and the mode name. Unlike
        /// BeforeModeLoaded, it does not call CreateGuiForm.
        /// </summary>
        public void AfterModeLoaded(IGuiForm i_guiForm, string i_mode)
        {
            guiFramework.GuiForm guiForm = i_guiForm as guiFramework.GuiForm;
            IntPtr _gstate = Python.AcquireLock();

            try
            {
                IntPtr pYResult = RawPython.PyObject_CallMethod(m_ZalraRixApp, "AfterModeLoaded", "Os", guiForm.GetWrapperObj(this), i_mode);
                Python.Decref(pYResult);
            }
            finally
            {
                Python.ReleaseLock(_gstate);
            }
        }

        public void OnGuiFormCreated(IGuiForm i_guiForm)
        {
        }

        /// <summary>
        /// Gives the button's Python wrapper a GCHandle to the button through setHandel. It then
        /// asks the framework wrapper to build the Python side of the button's parent form.
        /// Finally, when the button has a wrapper, it calls that wrapper's OnActiveButtonChanged.
        /// </summary>
        private void OnActiveButtonChanged(guiFramework.shared.framework.INavButton i_button)
        {
            IntPtr _gstate = Python.AcquireLock();
            try
            {
                // The button must be a guiFramework.FWNavBarGroup; any other type makes this cast
                // throw InvalidCastException.
                IntPtr pyButton = ((guiFramework.FWNavBarGroup)i_button).GetWrapperObj(this);
                GCHandle buttonHandle = GCHandle.Alloc(i_button);
                RawPython.PyObject_CallMethod(((guiFramework.FWNavBarGroup)i_button).GetWrapperObj(this), "setHandel",
                    "i", (int)(IntPtr)buttonHandle);

                // Call CreateGuiForm
                GCHandle guiformHandle = GCHandle.Alloc(i_button.ParentGuiForm);
                IntPtr pyframework = ((guiFramework.GuiFrameworkForm)m_Framework).GetWrapperObj(this);
                IntPtr pydummy = RawPython.PyObject_CallMethod(pyframework, "CreateGuiForm", "i", (int)(IntPtr)guiformHandle);

                if (pyButton != IntPtr.Zero)
                {
                    IntPtr key = RawPython.PyObject_CallMethod(pyButton, "OnActiveButtonChanged", "");
                }
            }
            finally
            {
                Python.ReleaseLock(_gstate);
            }
        }



        // Performs a call to a method of i_ObjCSharp
        private Object CallCSharpFunction(Object i_ObjCSharp, String i_Method, Object[] i_Args)
        {
            // Release Global Interpreter Lock
            IntPtr _gstate = (IntPtr)0;
            // When InvokeRequired is true, the interpreter lock is released for the duration of
            // the reflected call and restored in the finally block. Python code on other threads
            // can take the lock meanwhile.
            if (m_Framework.InvokeRequired)
                _gstate = RawPython.PyEval_SaveThread();

            // Reflection runs against the runtime type of the target, so members of derived
            // classes can be reached.
            Type classRef = i_ObjCSharp.GetType();
            Object ret = null;
            // Members declared on the runtime type itself are tried first. If none matches the
            // name and arguments, the MissingMemberException, which MissingMethodException derives
            // from, triggers a second search that includes inherited members. Other exceptions
            // propagate, for example an ambiguous match or an exception thrown by the target
            // wrapped in TargetInvocationException.
            try
            {
                // First try members declared on the type itself
                ret = classRef.InvokeMember(i_Method, System.Reflection.BindingFlags.InvokeMethod
                    | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic
                    | System.Reflection.BindingFlags.Instance
                    | System.Reflection.BindingFlags.DeclaredOnly, null,
                    i_ObjCSharp, i_Args);
            }
            catch (MissingMemberException)
            {
                // Fallback search without DeclaredOnly, so public and non-public instance methods
                // of base classes are included.
                ret = classRef.InvokeMember(i_Method, System.Reflection.BindingFlags.InvokeMethod
                    | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic
                    | System.Reflection.BindingFlags.Instance, null,
                    i_ObjCSharp, i_Args);
            }
            finally
            {
                // Acquire Global Interpreter Lock
                if (m_Framework.InvokeRequired)
                    RawPython.PyEval_RestoreThread(_gstate);
            }
            return ret;
        }

        /// <summary>
        /// Sets a public or non-public instance property by reflection, with the same lock handling
        /// as CallCSharpFunction. There is no DeclaredOnly stage here.
        /// </summary>
        private Object CallCSharpPropertySet(Object i_ObjCSharp, String i_Method, Object[] i_Args)
        {
            // Release Global Interpreter Lock
            IntPtr _gstate = (IntPtr)0;
            if (m_Framework.InvokeRequired)
                _gstate = RawPython.PyEval_SaveThread();

            Type classRef = i_ObjCSharp.GetType();
            Object ret = null;
            try
            {
                ret = classRef.InvokeMember(i_Method,
                    System.Reflection.BindingFlags.SetProperty
                    | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic
                    | System.Reflection.BindingFlags.Instance, null,
                    i_ObjCSharp, i_Args);
            }
            finally
            {
                // Acquire Global Interpreter Lock
                if (m_Framework.InvokeRequired)
                    RawPython.PyEval_RestoreThread(_gstate);
            }
            return ret;
        }

        /// <summary>
        /// Reads a public or non-public instance property by reflection, with the same lock
        /// handling as CallCSharpFunction.
        /// </summary>
        private Object CallCSharpPropertyGet(Object i_ObjCSharp, String i_Method)
        {
            // Release Global Interpreter Lock
            IntPtr _gstate = (IntPtr)0;
            if (m_Framework.InvokeRequired)
                _gstate = RawPython.PyEval_SaveThread();
            Type classRef = i_ObjCSharp.GetType();
            Object ret = null;
            try
            {
                ret = classRef.InvokeMember(i_Method,
                    System.Reflection.BindingFlags.GetProperty
                    | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic
                    | System.Reflection.BindingFlags.Instance, null,
                    i_ObjCSharp, null);
            }
            finally
            {
                // Acquire Global Interpreter Lock
                if (m_Framework.InvokeRequired)
                    RawPython.PyEval_RestoreThread(_gstate);
            }
            return ret;
        }

        /// <summary>
        /// Resolves item 0 of a call sequence. None gives null, as in the keyword actions such as
        /// "Free" or "Ref". Otherwise the item's "handle" attribute is read as an integer, turned
        /// back into the GCHandle that PyReturn or Init created, and its target is returned.
        /// </summary>
        private Object GetCSharpObject(IntPtr pyObj)
        {
            Object ret = null;
            // The integer key is a new Python object, released at the end together with the item.
            IntPtr key = RawPython.PyInt_FromLong(0);
            IntPtr objWrapper1 = RawPython.PyObject_GetItem(pyObj, key);
            // Compares pointers directly against the None singleton.
            if (objWrapper1 != Python.PyNone)
            {
                IntPtr pyHandle = RawPython.PyObject_GetAttrString(objWrapper1, "handle");
                int handle = RawPython.PyInt_AsLong(pyHandle);
                Python.Decref(pyHandle);
                GCHandle gch = (GCHandle)(IntPtr)handle;
                ret = gch.Target;
            }
            Python.Decref(objWrapper1);
            Python.Decref(key);
            return ret;
        }


        /// <summary>
        /// Converts a C# result for Python. Null gives None, a string gives a str, an int gives an
        /// int, and a bool gives True or False. A zero IntPtr gives None, and a non-zero IntPtr is
        /// taken as a Python object pointer and returned with one extra reference. Any other object
        /// is wrapped in a new GCHandle, so a constructed window, for example, reaches Python as a
        /// plain integer handle.
        /// </summary>
        private IntPtr PyReturn(Object i_objRet)
        {
            IntPtr pyRet;
            // Handle return
            if (i_objRet == null)
            {
                pyRet = Python.PyNone;
            }
            else if (i_objRet.GetType() == typeof(String))
            {
                pyRet = RawPython.PyString_FromString((string)i_objRet);
            }
            else if (i_objRet.GetType() == typeof(int))
            {
                pyRet = RawPython.PyInt_FromLong((int)i_objRet);
            }
            else if (i_objRet.GetType() == typeof(Boolean))
            {
                if ((bool)i_objRet == true)
                {
                    pyRet = Python.PyTrue;
                }
                else
                {
                    pyRet = Python.PyFalse;
                }
            }
            else if (i_objRet.GetType() == typeof(IntPtr))
            {
                if ((IntPtr)i_objRet == IntPtr.Zero)
                {
                    pyRet = Python.PyNone;
                }
                else
                {
                    // Increment reference first so garbage collector doesn't collect this object !!!!
                    Python.Incref((IntPtr)i_objRet);
                    int refCount = Python.Ref((IntPtr)i_objRet);

                    pyRet = (IntPtr)i_objRet;
                }
            }
            else
            {
                // This handle stays allocated until Python sends the "Free" keyword with the same
                // integer.
                GCHandle gch = GCHandle.Alloc(i_objRet);
                pyRet = RawPython.PyInt_FromLong((int)(IntPtr)gch);
            }
            return pyRet;
        }

        /// <summary>
        /// Diagnostic output: prints "RRR", the string at item 4 and the reference count read for
        /// item 3.
        /// </summary>
        private void printRef(IntPtr pyObj)
        {
            IntPtr idx = RawPython.PyInt_FromLong(3);
            IntPtr item = RawPython.PyObject_GetItem(pyObj, idx);
            Python.Decref(item);
            Python.Decref(idx);
            IntPtr idxName = RawPython.PyInt_FromLong(4);
            IntPtr itemName = RawPython.PyObject_GetItem(pyObj, idxName);
            String itemStr = RawPython.PyString_AsString(itemName);

            int refc = Python.Ref(item);
            Console.WriteLine("RRR " + itemStr + " " + refc);
            Python.Decref(idxName);
            Python.Decref(itemName);
        }

        /// <summary>
        /// Entry point reached through m_PythonCallback. Any exception from the dispatch is printed
        /// to the console and rethrown with its stack intact.
        /// </summary>
        public IntPtr CppCall(IntPtr pyObj)
        {
            try
            {
                return _CppCall(pyObj);
            }
            catch (System.Exception eObj)
            {
                Console.WriteLine(eObj.ToString());
                throw;
            }
        }

        // Main C# call back handler
        private IntPtr _CppCall(IntPtr pyObj)
        {
            // Get C# Handle
            Object csharpObj = GetCSharpObject(pyObj);
            // Item 1 selects the action kind. Item 2 is used either as a member name for
            // reflection or as one of the keywords below.
            eActionType iAction = (eActionType)Python.GetIntAt(pyObj, 1);
            String strAction = Python.GetStrAt(pyObj, 2);
            // A non-null target skips the keyword checks and goes straight to the general
            // dispatch. When item 0 is None and no keyword matches, dispatch continues with a null
            // target. Only paths that never touch the target, such as kLoadDll, then succeed.
            if (csharpObj != null)
            {
            }
            else if (strAction == "Ref")
            {
                printRef(pyObj);
                return Python.PyNone;
            }
            else if (strAction == "Free")
            {
                // Item 3 is an integer produced by PyReturn. Freeing it ends the C# side's hold on
                // that object.
                int handle = Python.GetIntAt(pyObj, 3);
                GCHandle csharpGCHandle = (GCHandle)(IntPtr)handle;
                Type type = csharpGCHandle.Target.GetType();
                csharpGCHandle.Free();
                return Python.PyNone;
            }
            else if (strAction == "SetUnitTestCallback")
            {
                // PyObject_GetItem returns a new reference, which is kept in the field rather than
                // released.
                IntPtr idx = RawPython.PyInt_FromLong(3);
                m_pyUnitTestCallback = RawPython.PyObject_GetItem(pyObj, idx);
                Python.Decref(idx);
                return Python.PyNone;
            }
            else if (strAction == "UnitTestFunc1")
            {
                // Part of the counting chain begun by CallPythonUnitTest: the count from item 3 is
                // stored, then either advanced to Python or reset at 11.
                m_UnitTestCount = Python.GetIntAt(pyObj, 3);
                if (m_UnitTestCount < 11)
                    Python.CallObject(m_pyUnitTestCallback, m_UnitTestCount + 1);
                else
                    m_UnitTestCount = 0;

                return Python.PyNone;
            }
            else if (strAction == "UnitTestFunc2")
            {

                // Sets the framework's Caption to the string at item 3 through reflection.
                Object[] callArgs = new Object[1];
                callArgs[0] = Python.GetStrAt(pyObj, 3);

                CallCSharpPropertySet(m_Framework, "Caption", callArgs);

                return Python.PyNone;
            }

            // pyObj contains the following
            // 0 - Wrapper holding the handle of the C# object
            // 1 - EActionType
            // 2 - The method name as string
            // 3.. - The arguments to pass into the method

            int objlen = RawPython.PyObject_Length(pyObj);
            Object csharpFuncRet = null;

            // Used to create object
            ArrayList arrayArgs = new ArrayList();
            Object[] args = null;

            // Reads the named property. The "Handle" result is an IntPtr that PyReturn would treat
            // as a Python object pointer, so it is converted to int first and reaches Python as a
            // number.
            if (iAction == eActionType.kGetProperty)
            {
                csharpFuncRet = CallCSharpPropertyGet(csharpObj, strAction);
                if (strAction == "Handle")
                {
                    csharpFuncRet = (int)(IntPtr)csharpFuncRet;
                }
                return PyReturn(csharpFuncRet);
            }
            else if (iAction == eActionType.kSetProperty)
            {
                // The value at item 3 is converted according to the property's declared type:
                // string, bool (non-zero is true), uint or int. The names SelectedNode1,
                // CommandPopup and Command resolve the value's "handle" attribute to its C#
                // object, and Style is cast to eCommandStyle. Anything else is passed as the raw
                // Python pointer. For example, setting a bool property with 1 passes true.
                // GetProperty returns null for a name that matches no public property, and the
                // PropertyType read then throws.
                args = new Object[1];
                IntPtr key = RawPython.PyInt_FromLong(3);
                IntPtr value = RawPython.PyObject_GetItem(pyObj, key);

                Type classRef = csharpObj.GetType();
                System.Reflection.PropertyInfo pInfo = classRef.GetProperty(strAction);
                if (pInfo.PropertyType == typeof(String))
                    args[0] = RawPython.PyString_AsString(value);
                else if (pInfo.PropertyType == typeof(Boolean))
                    args[0] = RawPython.PyInt_AsLong(value) == 0 ? false : true;
                else if (pInfo.PropertyType == typeof(uint))
                    args[0] = (uint)RawPython.PyInt_AsLong(value);
                else if (pInfo.PropertyType == typeof(int))
                    args[0] = RawPython.PyInt_AsLong(value);
                else if (strAction == "SelectedNode1")
                {
                    // Same handle resolution as GetCSharpObject: the integer "handle" attribute
                    // becomes a GCHandle, and its target becomes the value.
                    IntPtr objWrapper = RawPython.PyObject_GetAttrString(value, "handle");
                    int csharpHandle = RawPython.PyInt_AsLong(objWrapper);
                    GCHandle gch = (GCHandle)(IntPtr)csharpHandle;
                    args[0] = gch.Target;
                }
                else if (strAction == "CommandPopup")
                {
                    IntPtr objWrapper = RawPython.PyObject_GetAttrString(value, "handle");
                    int csharpHandle = RawPython.PyInt_AsLong(objWrapper);
                    GCHandle gch = (GCHandle)(IntPtr)csharpHandle;
                    args[0] = gch.Target;
                }
                else if (strAction == "Command")
                {
                    IntPtr objWrapper = RawPython.PyObject_GetAttrString(value, "handle");
                    int csharpHandle = RawPython.PyInt_AsLong(objWrapper);
                    GCHandle gch = (GCHandle)(IntPtr)csharpHandle;
                    args[0] = gch.Target;
                }
                else if (strAction == "Style")
                {
                    // The Python integer is cast directly to the framework's command style enum.
                    args[0] = (guiFramework.shared.framework.eCommandStyle)RawPython.PyInt_AsLong(value);
                }
                else
                    args[0] = value;
                csharpFuncRet = CallCSharpPropertySet(csharpObj, strAction, args);
                Python.Decref(key);
                Python.Decref(value);
            }
            else if (iAction == eActionType.kLoadDll)
            {
                // Item 2 is a file path here. The loaded Assembly returns to Python as a GCHandle
                // integer and can serve as the target of a later kNew.
                csharpFuncRet = System.Reflection.Assembly.LoadFrom(strAction);
            }
            else if (iAction == eActionType.kNew)
            {
                // Calls GetType on the target with the type name from item 2. For an Assembly from
                // kLoadDll this looks the type up by name. The items from index 3 on are then the
                // constructor arguments. For example, a sequence of target, kNew, "Ns.Cls", "a", 5
                // creates Ns.Cls through a constructor taking ("a", 5). A null Type makes
                // CreateInstance throw.
                args = new Object[1];
                args[0] = strAction;

                Type CSClass = (Type)CallCSharpFunction(csharpObj, "GetType", args);
                args = ParseVarArgs(pyObj, objlen, ref arrayArgs);

                csharpFuncRet = Activator.CreateInstance(CSClass, args);

            }
            else if (strAction == "AddMainWindow" || strAction == "AddDockableView")
            {
                // A new hidden MyControl and this module are passed to the target. Then
                // app.setParent receives the control's native handle and the panel id from item 3,
                // and the control is shown only after that call returns.
                args = new Object[2];
                args[0] = this;
                MyControl ctrl = new MyControl();
                ctrl.Visible = false;
                args[1] = ctrl;
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);

                int panelId = Python.GetIntAt(pyObj, 3);

                IntPtr result = RawPython.PyObject_CallMethod(m_ZalraRixApp, "setParent",
                    "ii", (int)ctrl.Handle, panelId);
                Python.Decref(result);

                ctrl.Visible = true;
            }
            else if (strAction == "CreatePanel")
            {
                // Same sequence as AddMainWindow, with the string at item 4 also passed to the
                // target as a third argument.
                Console.WriteLine("CS AddPanel");
                args = new Object[3];
                args[0] = this;
                MyControl ctrl = new MyControl();
                ctrl.Visible = false;
                args[1] = ctrl;
                string pyid = Python.GetStrAt(pyObj, 4);
                args[2] = pyid;
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);
                int panelId = Python.GetIntAt(pyObj, 3);

                IntPtr result = RawPython.PyObject_CallMethod(m_ZalraRixApp, "setParent",
                         "ii", (int)ctrl.Handle, panelId);
                Python.Decref(result);

                ctrl.Visible = true;
            }
            else if (strAction == "SetOnSelected")
            {
                // Releases the previously stored callable, keeps the new one from item 3 (a new
                // reference), and registers OnTreeItemSelected with the target.
                IntPtr key = RawPython.PyInt_FromLong(3);
                Python.Decref(m_pyOnTreeItemClicked);
                m_pyOnTreeItemClicked = RawPython.PyObject_GetItem(pyObj, key);
                Python.Decref(key);

                args = new Object[2];
                args[0] = this;
                args[1] = new OnTreeItemEvent(OnTreeItemSelected);
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);
            }

            else if (strAction == "SetOnUnSelected")
            {
                // Same replacement as SetOnSelected, for the unselect callable and
                // OnTreeItemUnSelected.
                IntPtr key = RawPython.PyInt_FromLong(3);
                Python.Decref(m_pyOnTreeItemUnSelected);
                m_pyOnTreeItemUnSelected = RawPython.PyObject_GetItem(pyObj, key);
                Python.Decref(key);

                args = new Object[2];
                args[0] = this;
                args[1] = new OnTreeItemEvent(OnTreeItemUnSelected);
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);

            }
            else if (strAction == "SetOnAfterLabelEdit")
            {
                // Same replacement as SetOnSelected, for the after-edit callable and
                // OnAfterLabelEdit.
                IntPtr key = RawPython.PyInt_FromLong(3);
                Python.Decref(m_pyOnAfterLabelEdit);
                m_pyOnAfterLabelEdit = RawPython.PyObject_GetItem(pyObj, key);
                Python.Decref(key);

                args = new Object[2];
                args[0] = this;
                args[1] = new guiFramework.shared.framework.OnAfterLabelEdit(OnAfterLabelEdit);
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);

            }
            else if (strAction == "SetOnBeforeLabelEdit")
            {
                // Same replacement as SetOnSelected, for the before-edit callable and
                // OnBeforeLabelEdit.
                IntPtr key = RawPython.PyInt_FromLong(3);
                Python.Decref(m_pyOnBeforeLabelEdit);
                m_pyOnBeforeLabelEdit = RawPython.PyObject_GetItem(pyObj, key);
                Python.Decref(key);

                args = new Object[2];
                args[0] = this;
                args[1] = new guiFramework.shared.framework.OnBeforeLabelEdit(OnBeforeLabelEdit);
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);

            }
            else if (strAction == "SetActiveButtonChanged")
            {
                // Registers the shared delegate for button changes with the target.
                args = new Object[1];
                if (m_OnActiveButtonChanged == null)
                {
                    m_OnActiveButtonChanged = new NavButtonEventHandler(OnActiveButtonChanged);
                }
                args[0] = m_OnActiveButtonChanged;
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);
            }
            else if (strAction == "SetOnSizeEvent")
            {
                // A new delegate is created for each registration, as with the enter and leave
                // events below.
                args = new Object[1];
                args[0] = new ResizeViewHandler(OnSizeEvent);
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);
            }
            else if (strAction == "SetEnterEvent")
            {
                args = new Object[1];
                args[0] = new PanelEventHandler(OnPanelEnter);
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);
            }
            else if (strAction == "SetLeaveEvent")
            {
                args = new Object[1];
                args[0] = new PanelEventHandler(OnPanelLeave);
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);
            }
            else if (strAction == "ActivateMainWindow")
            {
                // Passes this module as the only argument.
                args = new Object[1];
                args[0] = this;
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);
            }
            else if (strAction == "AddChild")
            {
                // Passes this module and the string at item 3.
                args = new Object[2];
                args[0] = this;
                args[1] = Python.GetStrAt(pyObj, 3);
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);
            }
            else if (strAction == "SetOnCommand")
            {
                // Stores the Python callable from item 3 as the command's Tag. It then registers
                // OnCommandClicked with the target under this module's id, and OnCommandClicked
                // later invokes that Tag.
                args = new Object[objlen - 3];
                IntPtr key = RawPython.PyInt_FromLong(3);
                IntPtr item = RawPython.PyObject_GetItem(pyObj, key);
                Python.Decref(key);
                args[0] = item;
                CallCSharpPropertySet(csharpObj, "Tag", args);

                args = new Object[2];
                args[0] = GetId();
                args[1] = new OnCommandEvent(OnCommandClicked);
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);
            }
            else if (strAction == "Send")
            {
                // Builds the arguments as this module, a Guid parsed from the string at item 3,
                // and the string at item 4, followed by each element of the sequence at item 5.
                // Elements become strings when they are Python strings and integers otherwise. For
                // example, a target Guid, "Cmd" and ["a", 7] become Send(this, guid, "Cmd", "a",
                // 7). A malformed Guid string throws FormatException.
                arrayArgs.Add(this);
                arrayArgs.Add(new Guid(Python.GetStrAt(pyObj, 3)));
                arrayArgs.Add(Python.GetStrAt(pyObj, 4));

                IntPtr key5 = RawPython.PyInt_FromLong(5);
                IntPtr objs = RawPython.PyObject_GetItem( pyObj, key5 );
                int objslen = RawPython.PyObject_Length( objs );
                for (int c = 0; c < objslen; c++)
                {
                    IntPtr key = RawPython.PyInt_FromLong(c);
                    IntPtr obj = RawPython.PyObject_GetItem(objs, key);
                    if (Python.PyString_Check(obj))
                        arrayArgs.Add(RawPython.PyString_AsString(obj));
                    else
                        arrayArgs.Add(RawPython.PyInt_AsLong(obj));
                    Python.Decref(key);
                    Python.Decref(obj);
                }
                Python.Decref(key5);
                Python.Decref(objs);
                args = arrayArgs.ToArray();
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);
            }
            else if (strAction == "Broadcast")
            {
                // Same argument building as Send, but without a Guid. The arguments are this
                // module, the string at item 3, and then the elements of the sequence at item 4.
                arrayArgs.Add(this);
                arrayArgs.Add(Python.GetStrAt(pyObj, 3));

                IntPtr key4 = RawPython.PyInt_FromLong(4);
                IntPtr objs = RawPython.PyObject_GetItem(pyObj, key4);
                int objslen = RawPython.PyObject_Length(objs);
                for (int c = 0; c < objslen; c++)
                {
                    IntPtr key = RawPython.PyInt_FromLong(c);
                    IntPtr obj = RawPython.PyObject_GetItem(objs, key);
                    if (Python.PyString_Check(obj))
                        arrayArgs.Add( RawPython.PyString_AsString(obj));
                    else
                        arrayArgs.Add( RawPython.PyInt_AsLong(obj));
                    Python.Decref(key);
                    Python.Decref(obj);
                }
                Python.Decref(key4);
                Python.Decref(objs);
                args = arrayArgs.ToArray();

                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);
            }
            else if (strAction == "IsModuleRegistered")
            {
                // The bool is returned as a Python int, 0 or 1, rather than going through
                // PyReturn, which would give True or False.
                args = new Object[1];
                args[0] = this;
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);
                long cs = ((bool)csharpFuncRet == false) ? 0 : 1;
                return RawPython.PyInt_FromLong(cs);
            }
            else if (strAction == "SetWrapperObj")
            {
                // The wrapper object from item 3 is stored against this module on the target. Its
                // new reference from PyObject_GetItem is not released here, so the pointer stays
                // valid while the target holds it.
                args = new Object[2];
                IntPtr key = RawPython.PyInt_FromLong(3);
                IntPtr item = RawPython.PyObject_GetItem(pyObj, key);
                Python.Decref(key);
                args[0] = this;
                args[1] = item;
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);
            }
            else if (strAction == "GetWrapperObj")
            {
                // The stored IntPtr goes through PyReturn, so Python gets back the same wrapper
                // object with one extra reference, or None when nothing is stored.
                args = new Object[1];
                args[0] = this;
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);
            }

            // Perform function
            else
            {
                // General method call, with arguments converted from index 3 onward.
                args = ParseVarArgs(pyObj, objlen, ref arrayArgs);
                csharpFuncRet = CallCSharpFunction(csharpObj, strAction, args);
            }

            return PyReturn(csharpFuncRet);
        }


        /// <summary>
        /// Converts the items from index 3 up to len-1 and appends them to the given list after any
        /// entries already in it. For example, a length of 6 converts indexes 3, 4 and 5. Strings,
        /// ints and bools map to their C# types. Objects whose type string contains "aptGCHandle"
        /// are replaced by their C# target, and anything else is passed as a raw Python pointer.
        /// </summary>
        private Object[] ParseVarArgs(IntPtr pyObj, int len, ref ArrayList arrayArgs)
        {
            for (int c = 0; c < len - 3; c++)
            {
                IntPtr idx = RawPython.PyInt_FromLong(3+c);
                IntPtr item = RawPython.PyObject_GetItem(pyObj, idx);

                if (Python.PyString_Check(item) )
                {
                    arrayArgs.Add((RawPython.PyString_AsString(item)));
                }
                else if( Python.PyInt_Check(item) )
                {
                    arrayArgs.Add((RawPython.PyInt_AsLong(item)));
                }
                else if( Python.PyBool_Check( item ) )
                {
                    arrayArgs.Add((RawPython.PyInt_AsLong(item) == 0 ? false : true));
                }
                else
                {
                    // Uses str() of the item's type to identify it.
                    IntPtr type = Python.PyObject_Type(item);
                    IntPtr typeStr = RawPython.PyObject_Str( type );
                    string typeString = RawPython.PyString_AsString( typeStr );
                    // A class instance's type string names its class; old-style Python 2
                    // instances report this type string and are asked for their class.
                    string objectTypeString = typeString;
                    if (typeString == "<type 'instance'>")
                    {
                        IntPtr objType = RawPython.PyObject_GetAttrString(item, "__class__");
                        IntPtr objStr = RawPython.PyObject_Str(objType);
                        objectTypeString = RawPython.PyString_AsString(objStr);
                    }

                    // The match is on a substring of the class description, not an exact type
                    // check.
                    if (objectTypeString.IndexOf("aptGCHandle") != -1)
                    {
                        IntPtr key = RawPython.PyObject_GetAttrString(item, "handle");
                        int handle = RawPython.PyInt_AsLong(key);
                        GCHandle gch = (GCHandle)(IntPtr)handle;
                        object csharp = gch.Target;

                        arrayArgs.Add(csharp);
                    }
                    else
                    {
                        // The item's own reference is released at the end of the loop. The pointer
                        // passed on therefore depends on references held elsewhere, such as by the
                        // enclosing sequence.
                        arrayArgs.Add(item);
                    }

                }

                Python.Decref(idx);
                Python.Decref(item);
            }

            return arrayArgs.ToArray();
        }


        /// <summary>
        /// Maps each of the five framework command-stack actions to the same-named
        /// guiFramework.eCommandStackAction and forwards it through PythonCallback. Any other value
        /// is ignored.
        /// </summary>
        public void OnCommandStackEvent(eCommandActionType i_iAction)
        {
            switch (i_iAction)
            {
                case eCommandActionType.kClear:
                    PythonCallback.CallbackOnCommandStack(guiFramework.eCommandStackAction.kClear);
                    break;
                case eCommandActionType.kUndo:
                    PythonCallback.CallbackOnCommandStack(guiFramework.eCommandStackAction.kUndo);
                    break;
                case eCommandActionType.kRedo:
                    PythonCallback.CallbackOnCommandStack(guiFramework.eCommandStackAction.kRedo);
                    break;
                case eCommandActionType.kTestMode:
                    PythonCallback.CallbackOnCommandStack(guiFramework.eCommandStackAction.kTestMode);
                    break;
                case eCommandActionType.kEditMode:
                    PythonCallback.CallbackOnCommandStack(guiFramework.eCommandStackAction.kEditMode);
                    break;
            }

        }


        /// <summary>
        /// Sets the closing flag on this wrapper and on the Python helper, then asks app.OnPreExit
        /// whether exit may proceed. A non-zero answer allows it. Zero vetoes it: for example,
        /// Python False gives 0, ret becomes false, and both flags are cleared so resize handling
        /// resumes.
        /// </summary>
        public bool OnPreExit()
        {
            m_Closing = true;
            Python.m_Closing = true;
            IntPtr _gstate = Python.AcquireLock();
            bool ret = true;
            try
            {
                IntPtr result = RawPython.PyObject_CallMethod(m_ZalraRixApp, "OnPreExit", "");
                ret = RawPython.PyInt_AsLong(result) == 0 ? false : true;

                Python.Decref(result);
            }
            finally
            {
                Python.ReleaseLock(_gstate);
            }
            if( ret == false )
            {
                m_Closing = false;
                Python.m_Closing = false;
            }
            return ret;
        }


        /// <summary>
        /// Lets the app run OnExit, removes "app" from the module dictionary, and only then sets
        /// m_Closed, after the lock is released.
        /// </summary>
        public void OnExit()
        {
            IntPtr _gstate = Python.AcquireLock();
            try
            {
                IntPtr result = RawPython.PyObject_CallMethod(m_ZalraRixApp, "OnExit", "");
                Python.Decref(result);
                int result2 = RawPython.PyDict_DelItemString(m_pyCommonDict, "app");
            }
            finally
            {
                Python.ReleaseLock(_gstate);
            }
            m_Closed = true;
        }

        /// <summary>
        /// The id created in Init; it is a new Guid for each Init.
        /// </summary>
        public Guid GetId() { return m_Id; }

        /// <summary>
        /// Converts each argument into an element of a new Python list and calls app.OnMessage with
        /// that list. Int32, Int64, double and string arguments are converted; other types leave
        /// pArg as IntPtr.Zero, and a null argument throws at GetType. The reply maps None to null,
        /// str to string, int to int and bool to bool. Any other object is returned as an IntPtr
        /// that holds one reference of its own.
        /// </summary>
        public object OnMessage(Guid Sender, String sCommand, params Object[] Args)
        {
            IntPtr _gstate = Python.AcquireLock();
            object ret;
            try
            {
                IntPtr pArgsTmp = RawPython.PyList_New(0);
                for (int ii = 0; ii < Args.Length; ii++)
                {
                    IntPtr pArg = IntPtr.Zero;
                    // The checks are independent ifs, but each argument's runtime type matches at
                    // most one of them.
                    if (Args[ii].GetType() == typeof(Int32))
                        pArg = RawPython.PyLong_FromLong((Int32)(Args[ii]));
                    if (Args[ii].GetType() == typeof(Int64))
                        pArg = RawPython.PyLong_FromLongLong((Int64)(Args[ii]));
                    if (Args[ii].GetType() == typeof(double))
                        pArg = RawPython.PyFloat_FromDouble((double)(Args[ii]));
                    if (Args[ii].GetType() == typeof(string))
                        pArg = RawPython.PyString_FromString((string)(Args[ii]));
                    int res = RawPython.PyList_Append(pArgsTmp, pArg);
                }

                IntPtr pyFunc = RawPython.PyObject_CallMethod(m_ZalraRixApp, "OnMessage", "O", pArgsTmp);

                ret = null;
                if (pyFunc == Python.PyNone)
                    ret = null;
                else if (Python.PyString_Check(pyFunc))
                    ret = RawPython.PyString_AsString(pyFunc);
                else if (Python.PyInt_Check(pyFunc))
                    ret = RawPython.PyInt_AsLong(pyFunc);
                else if (Python.PyBool_Check(pyFunc))
                    ret = RawPython.PyInt_AsLong(pyFunc) == 0 ? false : true;
                else
                {
                    // This extra reference balances the Decref below, so the returned pointer
                    // still owns one reference.
                    Python.Incref(pyFunc);
                    ret = pyFunc;
                }

                Python.Decref(pArgsTmp);
                Python.Decref(pyFunc);

            }
            finally
            {
                Python.ReleaseLock(_gstate);
            }
            return ret;
        }

        /// <summary>
        /// Always returns null, so no extra interfaces are offered through this query.
        /// </summary>
        public object OnQueryInterface(Type i_interfaceType)
        {
            return null;
        }
    }
}
