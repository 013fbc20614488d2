/*
 * Wraps callables that take zero, one or two doubles, or a params array, and return a double, so
 * callers can invoke any of them through one array-taking Invoke. FunctionList gathers them, and
 * AddAllFromType fills it by reflection, keeping only public methods whose return and parameter
 * types are all double. Both classes derive from MarshalByRefObject, so lists built in another
 * AppDomain reach callers as proxies and calls run in that domain.
 */
using System;
using System.Collections;
using System.Reflection;

namespace valdelin.ct {

	[Serializable()]
	public class Function : MarshalByRefObject {
		private delegate double Func0Param();
		private delegate double Func1Param(double p);
		private delegate double Func2Param(double p1, double p2);
		public delegate double FuncArrParam(params double[] parameters);

		private string name;
		private Delegate funcToCall = null;
		public Function(string name, FuncArrParam functionToCall) {
			this.name = name;
			funcToCall = functionToCall;
		}

		/// <summary>
		/// Methods with three or more parameters throw here, though AddAllFromType never passes
		/// them. A null instance or a static method gives an unbound delegate; otherwise the
		/// delegate is bound to instance by method name.
		/// </summary>
		public Function(string name, MethodInfo method, Object instance) {
			this.name = name;
			int count = method.GetParameters().Length;
			Type delegateType;
			switch(count) {
				case 0 : delegateType = typeof(Func0Param); break;
				case 1 : delegateType = typeof(Func1Param); break;
				case 2 : delegateType = typeof(Func2Param); break;
				default: 
					throw new Exception(String.Format("{0} parameters not supported",count));
			}
			if (instance==null || method.IsStatic) {
				funcToCall = Delegate.CreateDelegate(delegateType, method);
			} else {
				funcToCall = Delegate.CreateDelegate(delegateType, instance, method.Name);
			}
		}
		public override string ToString() {
			return name;
		}
		public string Name {
			get { return name; }
		}
		/// <summary>
		/// Dispatches on the stored delegate's exact type: the array form gets the whole array, and
		/// the fixed forms read only their first zero, one or two elements and ignore extras. For
		/// example, a one-parameter function called with (2.0, 5.0) sees only 2.0, and too few
		/// elements throws IndexOutOfRangeException.
		/// </summary>
		public double Invoke(params double[] parameters) {
			if (funcToCall.GetType()==(typeof(FuncArrParam))) {
				return ((FuncArrParam) funcToCall).Invoke(parameters);
			} else if (funcToCall.GetType()==(typeof(Func0Param))) {
				return ((Func0Param) funcToCall).Invoke();
			} else if (funcToCall.GetType()==(typeof(Func1Param))) {
				return ((Func1Param) funcToCall).Invoke(parameters[0]);
			} else if (funcToCall.GetType()==(typeof(Func2Param))) {
				return ((Func2Param) funcToCall).Invoke(parameters[0], parameters[1]);
			} else
				throw new Exception("Can't call function in invoke");
		}
	}

	public class FunctionList : MarshalByRefObject, IEnumerable {
		private ArrayList functions = new ArrayList();
		public FunctionList() {
		}
		internal ArrayList Functions {
			get { return functions; }
		}
		public IEnumerator GetEnumerator() {
			return new FunctionListEnumerator(this);
		}
		public class FunctionListEnumerator : IEnumerator { 
			int currentItem = -1;
			FunctionList functionList;
	    
			public FunctionListEnumerator(FunctionList functionList) {
				this.functionList = functionList;
			}
	     
			public void Reset() { 
				currentItem = -1;
			} 

			/// <summary>
			/// Advances before checking, so for an empty list the first call moves from -1 to 0 and
			/// returns false at once.
			/// </summary>
			public bool MoveNext() { 
				currentItem++;
				if(currentItem == functionList.functions.Count) { //end of functionList
					return false;
				}
				return true; 
			}

			public Object Current { 
				get { 
					return functionList.functions[currentItem]; 
				} 
			}
		} 
		public void Add(Function function) {
			functions.Add(function);
		}
		/// <summary>
		/// Appends the other list's entries by reference, and duplicates are kept.
		/// </summary>
		public void Merge(FunctionList functionList) {
			foreach(Function function in functionList.Functions) {
				functions.Add(function);
			}
		}
		/// <summary>
		/// A public double Area(double w, double h) on type Shape is listed as "Shape.Area(w,h)".
		/// One instance is created lazily and shared by all instance methods. If the type has no
		/// public parameterless constructor, that method is skipped and the next instance method
		/// retries, while static methods are still added.
		/// </summary>
		public void AddAllFromType(Type type) {
			BindingFlags flags = BindingFlags.Public | BindingFlags.Static |
				BindingFlags.Instance | BindingFlags.InvokeMethod; //public
			MethodInfo[] methods = type.GetMethods(flags);
			Object instance = null;
			foreach(MethodInfo m in methods) {
				if (m.ReturnType==typeof(double)) {//same as double
					ArrayList parameters = new ArrayList();
					bool valid = true;
					foreach(ParameterInfo pi in m.GetParameters()) {
						if (pi.ParameterType != typeof(double))
							valid = false;
						parameters.Add(pi.Name);
					}
					if (valid && parameters.Count <= 2) {
						string name = type.Name + "." + m.Name + "("
							+String.Join(",", (string[])parameters.ToArray(typeof(string)))+")";
						if (!m.IsStatic && instance==null) {
							try {
								instance = Activator.CreateInstance(type);
							} catch (MissingMethodException) {
								// the type can't be created, so its instance methods are skipped
								continue;
							}
						}
						functions.Add(new Function(name, m, instance));
					}
				}
			}
		}
	}

}
