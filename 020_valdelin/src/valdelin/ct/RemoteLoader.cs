/*
 * Runs inside the loader's domain: it loads an assembly by its simple file name and collects the
 * double-valued functions of every type in it into one FunctionList.
 */
using System;
using System.IO;
using System.Reflection;

namespace valdelin.ct
{
	public class RemoteLoader : MarshalByRefObject {
		public RemoteLoader() {
		}
		public FunctionList LoadAssembly(string fullname) {
            string path = Path.GetDirectoryName(fullname);
			string filename = Path.GetFileNameWithoutExtension(fullname);
			FunctionList functionList = new FunctionList();

			Assembly assembly = Assembly.Load(filename);
			
			foreach(Type type in assembly.GetTypes()) {
				functionList.AddAllFromType(type);
			}
			return functionList;
		}
	}
}
