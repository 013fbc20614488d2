/*
 * Generates C# source for a scripting class tied to one data-driven form and its client object,
 * and compiles it with the CodeDOM C# compiler. The full class comes from GenerateSource: the
 * user's event and binding snippets become methods, and the constructor and SetForm wire them to
 * the form's controls. CallSetters and CallGetters copy values between the object and the
 * controls. Compile writes the full class to a temp assembly, which is returned loaded.
 * CompileEvent, CompileFromBinding and CompileToBinding each build a smaller class around a single
 * snippet, compile it in memory, and only report errors. Reported line numbers are shifted so they
 * count from the snippet's own first line.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using valdelin.clcs;
using valdelin.scs;
using System.CodeDom.Compiler;

namespace valdelin.sm
{
	/// <summary>
	/// Simple class to generate and compile C# source code for form scripting.
	/// </summary>
	public class CodeGenerator
	{
		/// <summary>
		/// The form whose event sources, binding sources and ControlMap drive every emit method.
		/// </summary>
		private DataDrivenForm			m_form;
		/// <summary>
		/// The client object the script works on; its runtime type names the generated class and
		/// its public properties become wrappers.
		/// </summary>
		private ClientObjectBase        m_object;
		private ICodeCompiler           m_compiler;
		/// <summary>
		/// Maps built-in types to their C# keywords so getTypeName can emit "int" instead of
		/// "System.Int32".
		/// </summary>
		private static Hashtable        m_primitives;
		/// <summary>
		/// Directory of the executing assembly, set in the static constructor; generateSourceFile
		/// builds its output folder relative to it.
		/// </summary>
		private static string           ms_binDir;
		/// <summary>
		/// Holds every AutoDeleteTempFile created by Compile, so none can be finalized while this
		/// list still references it.
		/// </summary>
		private static ArrayList        ms_tempFiles;

		static CodeGenerator()
		{
			m_primitives = new Hashtable();
			ms_binDir    = "";
			ms_tempFiles = new ArrayList();

			m_primitives[typeof(void)]    = "void";
			m_primitives[typeof(object)]  = "object";
			m_primitives[typeof(string)]  = "string";
			m_primitives[typeof(bool)]    = "bool";
			m_primitives[typeof(byte)]    = "byte";
			m_primitives[typeof(char)]    = "char";
			m_primitives[typeof(decimal)] = "decimal";
			m_primitives[typeof(double)]  = "double";
			m_primitives[typeof(short)]   = "short";
			m_primitives[typeof(int)]     = "int";
			m_primitives[typeof(long)]    = "long";
			m_primitives[typeof(sbyte)]   = "sbyte";
			m_primitives[typeof(float)]   = "float";
			m_primitives[typeof(ushort)]  = "ushort";
			m_primitives[typeof(uint)]    = "uint";
			m_primitives[typeof(ulong)]   = "ulong";
			Assembly a = Assembly.GetExecutingAssembly();
			// CodeBase is a URI string, so it is parsed and LocalPath is used to get a plain file
			// system path.
			Uri      u = new Uri(a.CodeBase);
			ms_binDir = Path.GetDirectoryName(u.LocalPath);
		}

		/// <summary>
		/// Construct a CodeGenerator to operate on the given form.
		/// </summary>
		public CodeGenerator(DataDrivenForm i_form)
		{
			m_compiler = new Microsoft.CSharp.CSharpCodeProvider().CreateCompiler();

			m_form      = i_form;
			// The object is taken from the form's proxy node, so the form must already have a
			// proxy when the generator is built.
			m_object    = m_form.ProxyWrapper.Proxy.Node;
		}

		/// <summary>
		/// Generate the CS Form Source.
		/// </summary>
		/// <returns>The CS source code for the form.</returns>
		public string GenerateSource()
		{
			// The output is the header usings, then the namespace, then the single generated
			// class.
			StringWriter    writer = new StringWriter();

			emitUsing(writer);
			writer.WriteLine();

			writer.WriteLine("namespace valdelin.sm.form");
			writer.WriteLine("{");

			emitClass(writer);
			
			writer.WriteLine("}");

			return writer.ToString();
		}

		/// <summary>
		/// Test compile the source for the form.
		/// </summary>
		/// <returns>The assembly being generated</returns>
		public Assembly Compile(DateTime i_schemaTime)
		{
			CompilerParameters  parameters = new CompilerParameters();

			addReferenced(parameters);

			string source   = GenerateSource();

			parameters.IncludeDebugInformation = false;
			parameters.GenerateInMemory        = false;
			// The assembly goes to disk rather than memory, under a fresh temp file name that is
			// registered below so it is deleted later.
			parameters.OutputAssembly          = Path.GetTempFileName();

			ms_tempFiles.Add(new AutoDeleteTempFile(parameters.OutputAssembly));

			CompilerResults results = m_compiler.CompileAssemblyFromSource(parameters, source);

			// A start line of 0 means reported error lines match the full generated source
			// unchanged.
			processResult(results, 0);

			// Reached only when processResult did not throw, so the compile had no errors.
			return results.CompiledAssembly;
		}

		/// <summary>
		/// Deletes the named file from its finalizer; any failure, such as the file still being
		/// locked, is written to standard error instead of being thrown.
		/// </summary>
		private class AutoDeleteTempFile
		{
			private string   m_name;

			public AutoDeleteTempFile(string i_name)
			{
				m_name = i_name;
			}

			~AutoDeleteTempFile()
			{
				try
				{
					File.Delete(m_name);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(e.Message);
				}
			}
		};

		/// <summary>
		/// Adds every loaded assembly whose path ends in ".DLL" (any case) as a reference, so the
		/// script can use any type the host already has. Executables are skipped. An assembly whose
		/// CodeBase cannot be read or parsed is logged and skipped.
		/// </summary>
		private static void addReferenced(CompilerParameters i_parameters)
		{
			Assembly[]  assemblies = AppDomain.CurrentDomain.GetAssemblies();

			foreach (Assembly a in assemblies)
			{
				try
				{
					Uri			u = new Uri(a.CodeBase);

					string      path = u.LocalPath;

					if (!path.ToUpper().EndsWith(".DLL"))
						continue;

					i_parameters.ReferencedAssemblies.Add(path);
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine("Unable to load {0}",a.FullName);
					Console.Error.WriteLine(ex.Message);
				}
			}
		}

		private static void processResult(CompilerResults i_results,int i_startLine)
		{
			if (i_results.Errors.HasErrors)
			{
				StringBuilder    builder = new StringBuilder();

				builder.Append(i_results.Errors.Count);
				builder.Append(" Errors:");
				for (int i = 0; i < i_results.Errors.Count; i++)
				{
					builder.Append("\r\nLine: ");
					builder.Append(i_results.Errors[i].Line-i_startLine);
					builder.Append(" - ");
					builder.Append(i_results.Errors[i].ErrorText);
				}

				throw new Exception(builder.ToString());
			}
		}

		/// <summary>
		/// Writes the full source to a "&lt;TypeName&gt;.form.cs" file in a forms folder two levels
		/// above the bin directory, creating the folder if needed.
		/// </summary>
		private string generateSourceFile(DateTime i_schemaTime)
		{
			string      outDir = Path.Combine(ms_binDir,@"..\..\client\stackManager\forms");
   
			if (!Directory.Exists(outDir))
			{
				Directory.CreateDirectory(outDir);
			}
    
			string  name = Path.Combine(outDir,m_object.GetType().Name+".form.cs");

			// An existing file is reused without rewriting if it was last written after
			// i_schemaTime.
			if (File.Exists(name))
			{
				if (File.GetLastWriteTime(name).CompareTo(i_schemaTime)>0)
				{
					return name;
				}
			}

			StreamWriter    writer = new StreamWriter(name);

			string source = GenerateSource();

			writer.Write(source);
			writer.Close();

			return name;
		}

		/// <summary>
		/// i_noInterface is true for the one-snippet check builds and false for the full class,
		/// which implements IFormScript.
		/// </summary>
		private void emitClassHeader(StringWriter i_writer,bool i_noInterface)
		{
			i_writer.WriteLine();
			if (i_noInterface)
			{
				i_writer.WriteLine("\t public class {0}_Script",m_object.GetType().Name);
			}
			else
			{
				i_writer.WriteLine("\t public class {0}_Script: IFormScript",m_object.GetType().Name);
			}
			i_writer.WriteLine("\t {");
			i_writer.WriteLine("\t\t private DataDrivenForm  m_root;");
			i_writer.WriteLine("\t\t private ScriptForm  m_form;");
			i_writer.WriteLine("\t\t private PortGroup   m_group;");
			i_writer.WriteLine("\t\t private SchemaNode  m_schema;");
			// The object field uses the runtime type's full name, so script code can reach its
			// members without casting.
			i_writer.WriteLine("\t\t private {0}  m_object;",m_object.GetType().FullName);
		}

		private void emitClassFooter(StringWriter i_writer)
		{
			emitObjectProperties(i_writer);
			emitScriptForm(i_writer);

			i_writer.WriteLine("\t }");
		}

		/// <summary>
		/// Methods are emitted first and the wiring afterwards; order within a class does not
		/// matter to C#, but the constructor and SetForm refer to handler method names produced by
		/// emitEvents and emitBindings.
		/// </summary>
		private void emitClass(StringWriter i_writer)
		{
			emitClassHeader(i_writer,false);

			emitEvents(i_writer);
			emitBindings(i_writer);

			emitCallSetters(i_writer,false);
			emitCallGetters(i_writer,false);
			emitConstructor(i_writer);
			emitSetForm(i_writer);
			emitSetObject(i_writer);

			emitClassFooter(i_writer);
		}

		/// <summary>
		/// Gives every public instance property of the object a private wrapper property of the
		/// same name, so a snippet can write Name instead of m_object.Name. Getters and setters are
		/// emitted only where the original property has them.
		/// </summary>
		private void emitObjectProperties(StringWriter i_writer)
		{
			Type           objectT = m_object.GetType();
			PropertyInfo[] fields  = objectT.GetProperties(BindingFlags.Public|BindingFlags.Instance);
			

			foreach (PropertyInfo info in fields)
			{
				i_writer.WriteLine();
				i_writer.WriteLine("\t\t private {0} {1}",getTypeName(info.PropertyType),info.Name);
				i_writer.WriteLine("\t\t {");
				if (info.CanRead)
				{
					i_writer.WriteLine("\t\t\t get {{ return m_object.{0};}}",info.Name);
				}
				if (info.CanWrite)
				{
					i_writer.WriteLine("\t\t\t set {{ m_object.{0}=value;}}",info.Name);
				}
				i_writer.WriteLine("\t\t }");
			}
		}

		/// <summary>
		/// The emitted SetObject casts the incoming object to the concrete type, looks up its
		/// schema node, and then pushes the new values into the controls through CallSetters.
		/// </summary>
		private void emitSetObject(StringWriter i_writer)
		{
			i_writer.WriteLine();
			i_writer.WriteLine("\t\t // sets new object");
			i_writer.WriteLine("\t\t public void SetObject(PortGroup i_group,ClientObjectBase i_object)");
			i_writer.WriteLine("\t\t {");
			i_writer.WriteLine("\t\t\t m_group =i_group;");
			i_writer.WriteLine("\t\t\t m_object=({0})i_object;",m_object.GetType().FullName);
			i_writer.WriteLine("\t\t\t m_schema=Schema.GetMetaSchemaNode(m_object._TypeName);");
			i_writer.WriteLine("\t\t\t CallSetters();");
			i_writer.WriteLine("\t\t }");
		}

		/// <summary>
		/// With i_empty true only the guard and try/catch skeleton is emitted; the check builds use
		/// this so snippets that call CallSetters still compile.
		/// </summary>
		private void emitCallSetters(StringWriter i_writer, bool i_empty)
		{
			i_writer.WriteLine();
			i_writer.WriteLine("\t\t // Calls all setters");
			// The flag is static in the generated class, so it blocks re-entry across every
			// instance. Setting a control property can raise its Changed event, whose handler
			// calls CallSetters again; the flag stops that loop.
			i_writer.WriteLine("\t\t private static bool ms_inSetterCall=false;");
			i_writer.WriteLine("\t\t public void CallSetters()");
			i_writer.WriteLine("\t\t {");
			i_writer.WriteLine("\t\t\t if (ms_inSetterCall || m_form==null)");
			i_writer.WriteLine("\t\t\t\t return;");
			i_writer.WriteLine("\t\t\t ms_inSetterCall=true;");
			i_writer.WriteLine("\t\t\t try");
			i_writer.WriteLine("\t\t\t {");

			if (!i_empty)
			{
				foreach (BindingCSSource source in m_form.BindingSources)
				{
					// Only bindings with a non-blank to-control snippet take part; the snippet's
					// method computes the value for the control.
					if (isValid(source) && source.ToControlCSSource.TrimEnd().Length!=0)
					{
						Type            ct   = source.Control.GetType();
						PropertyInfo    info = ct.GetProperty(source.PropertyName);
						string          tn   = getTypeName(info.PropertyType);
						string          cn   = source.Control.Name;

						i_writer.WriteLine("\t\t\t\t {");
						i_writer.WriteLine("\t\t\t\t\t {0} oldValue=m_form.{1}.{2};",tn,cn,source.PropertyName);
						i_writer.WriteLine("\t\t\t\t\t {0} newValue={1}();",tn,getToMethodName(source));
						// The control is assigned only when the value actually differs, which
						// avoids raising its Changed event for no change.
						i_writer.WriteLine("\t\t\t\t\t if (!Object.Equals(oldValue,newValue))");
						i_writer.WriteLine("\t\t\t\t\t\t m_form.{0}.{1}=newValue;",cn,source.PropertyName);
						i_writer.WriteLine("\t\t\t\t }");
					}
				}
			}
			i_writer.WriteLine("\t\t\t }");
			i_writer.WriteLine("\t\t\t catch(Exception ex)");
			i_writer.WriteLine("\t\t\t {");
			i_writer.WriteLine("\t\t\t\t MiscUtil.ShowException(m_root, ex);");
			i_writer.WriteLine("\t\t\t }");
			i_writer.WriteLine("\t\t\t ms_inSetterCall=false;");
			i_writer.WriteLine("\t\t }");
		}

		/// <summary>
		/// Each binding with a non-blank from-control snippet passes the control's current property
		/// value into its from_ method; the guard works like the one in CallSetters.
		/// </summary>
		private void emitCallGetters(StringWriter i_writer, bool i_empty)
		{
			i_writer.WriteLine();
			i_writer.WriteLine("\t\t // Calls all getters");
			i_writer.WriteLine("\t\t private static bool ms_inGettersCall=false;");
			i_writer.WriteLine("\t\t public void CallGetters()");
			i_writer.WriteLine("\t\t {");
			i_writer.WriteLine("\t\t\t if (ms_inGettersCall || m_form==null)");
			i_writer.WriteLine("\t\t\t\t return;");
			i_writer.WriteLine("\t\t\t ms_inGettersCall=true;");
			i_writer.WriteLine("\t\t\t try");
			i_writer.WriteLine("\t\t\t {");
			if (!i_empty)
			{
				foreach (BindingCSSource source in m_form.BindingSources)
				{
					if (isValid(source) && source.FromControlCSSource.TrimEnd().Length!=0)
					{
						i_writer.WriteLine("\t\t\t\t {0}(m_form.{1}.{2});",getFromMethodName(source),source.Control.Name,source.PropertyName);
					}
				}
			}
			i_writer.WriteLine("\t\t\t }");
			i_writer.WriteLine("\t\t\t catch(Exception ex)");
			i_writer.WriteLine("\t\t\t {");
			i_writer.WriteLine("\t\t\t\t MiscUtil.ShowException(m_root, ex);");
			i_writer.WriteLine("\t\t\t }");
			i_writer.WriteLine("\t\t\t ms_inGettersCall=false;");
			i_writer.WriteLine("\t\t }");
		}

		/// <summary>
		/// Emits a delegate field for each wired handler and a constructor that creates each
		/// delegate once. SetForm can then remove exactly the same delegate instances it added
		/// earlier.
		/// </summary>
		private void emitConstructor(StringWriter i_writer)
		{
			i_writer.WriteLine();
			foreach (EventCSSource source in m_form.EventSources)
			{
				if (isValid(source))
				{
					Type           ct   = source.Control.GetType();
					EventInfo      info = ct.GetEvent(source.EventName);

					i_writer.WriteLine("\t\t private {0} m_{1};",info.EventHandlerType.FullName,getMethodName(source));
				}
			}
			// A binding gets a handler field only when getEvent finds a "<Property>Changed" event
			// on its control.
			foreach (BindingCSSource source in m_form.BindingSources)
			{
				if (isValid(source))
				{
					EventInfo      fi = getEvent(source);

					if (fi!=null)
					{
						i_writer.WriteLine("\t\t private {0} m_{1};",fi.EventHandlerType.FullName,getMethodName(fi,source.Control));
					}
				}
			}

			i_writer.WriteLine();
			i_writer.WriteLine("\t\t public {0}_Script()",m_object.GetType().Name);
			i_writer.WriteLine("\t\t {");
			foreach (EventCSSource source in m_form.EventSources)
			{
				if (isValid(source))
				{
					Type           ct   = source.Control.GetType();
					EventInfo      info = ct.GetEvent(source.EventName);

					string         name = getMethodName(source);

					i_writer.WriteLine("\t\t\t m_{0}=new {1}({2});",name,info.EventHandlerType.FullName,name);
				}
			}
			foreach (BindingCSSource source in m_form.BindingSources)
			{
				if (isValid(source))
				{
					EventInfo      fi = getEvent(source);

					if (fi!=null)
					{
						string     name2 = getMethodName(fi,source.Control);

						i_writer.WriteLine("\t\t\t m_{0}=new {1}({2});",name2,fi.EventHandlerType.FullName,name2);
					}
				}
			}
			i_writer.WriteLine("\t\t }");
		}

		/// <summary>
		/// The emitted SetForm first unhooks every handler from the previous control wrapper, then
		/// builds a new ScriptForm over the new form's ControlMap and hooks the handlers to it.
		/// Passing null only detaches.
		/// </summary>
		private void emitSetForm(StringWriter i_writer)
		{
			i_writer.WriteLine();
			i_writer.WriteLine("\t\t // binds all methods to controls");
			i_writer.WriteLine("\t\t public void SetForm(DataDrivenForm i_ddForm)");
			i_writer.WriteLine("\t\t {");
			i_writer.WriteLine("\t\t\t m_root=i_ddForm;");
			i_writer.WriteLine("\t\t\t if (m_form!=null)");
			i_writer.WriteLine("\t\t\t {");
			foreach (EventCSSource source in m_form.EventSources)
			{
				if (isValid(source))
				{
					Type           ct   = source.Control.GetType();
					EventInfo      info = ct.GetEvent(source.EventName);

					string         name = getMethodName(source);

					i_writer.WriteLine("\t\t\t\t m_form.{0}.{1}-=m_{2};",source.Control.Name,info.Name,name);
				}
			}
			foreach (BindingCSSource source in m_form.BindingSources)
			{
				if (isValid(source))
				{
					EventInfo      fi = getEvent(source);

					if (fi!=null)
					{
						string     name2 = getMethodName(fi,source.Control);

						i_writer.WriteLine("\t\t\t\t m_form.{0}.{1}-=m_{2};",source.Control.Name,fi.Name,name2);
					}
				}
			}
			i_writer.WriteLine("\t\t\t\t m_form=null;");
			i_writer.WriteLine("\t\t\t }");
			i_writer.WriteLine("\t\t\t if (i_ddForm!=null)");
			i_writer.WriteLine("\t\t\t {");
			// The event and binding lists looped below come from this generator's form; the
			// emitted code assumes the new form has controls with the same names and types.
			i_writer.WriteLine("\t\t\t\t m_form=new ScriptForm(i_ddForm.ControlMap);");
			foreach (EventCSSource source in m_form.EventSources)
			{
				if (isValid(source))
				{
					Type           ct   = source.Control.GetType();
					ct.GetEvent(source.EventName);

					string         name = getMethodName(source);

					i_writer.WriteLine("\t\t\t\t m_form.{0}.{1}+=m_{2};",source.Control.Name,source.EventName,name);
				}
			}
			foreach (BindingCSSource source in m_form.BindingSources)
			{
				if (isValid(source))
				{
					EventInfo      fi = getEvent(source);

					if (fi!=null)
					{
						string     name2 = getMethodName(fi,source.Control);

						i_writer.WriteLine("\t\t\t\t m_form.{0}.{1}+=m_{2};",source.Control.Name,fi.Name,name2);
					}
				}
			}
			i_writer.WriteLine("\t\t\t }");
			i_writer.WriteLine("\t\t }");
		}

		/// <summary>
		/// Emits a nested class that exposes each ControlMap entry as a typed property; the getter
		/// casts the entry stored under that key. Keys that are blank after trimming are skipped.
		/// </summary>
		private void emitScriptForm(StringWriter i_writer)
		{
			i_writer.WriteLine();
			i_writer.WriteLine("\t\t // reflects all form controls");
			i_writer.WriteLine("\t\t private class ScriptForm",m_object.GetType().Name);
			i_writer.WriteLine("\t\t {");
			i_writer.WriteLine("\t\t\t private Hashtable m_controls;");
			i_writer.WriteLine("\t\t\t public ScriptForm(Hashtable i_controls)");
			i_writer.WriteLine("\t\t\t {");
			i_writer.WriteLine("\t\t\t\t m_controls=i_controls;");
			i_writer.WriteLine("\t\t\t }");
			foreach (DictionaryEntry entry in m_form.ControlMap)
			{
				Type           ct   = entry.Value.GetType();
				string         name = ((string)entry.Key).Trim();

				if (name.Length!=0)
				{
					i_writer.WriteLine();
					// The untrimmed key is used both as the property name and as the lookup key,
					// so it matches the ControlMap entry exactly.
					i_writer.WriteLine("\t\t\t internal {0} {1}",ct.FullName,(string)entry.Key);
					i_writer.WriteLine("\t\t\t {");
					i_writer.WriteLine("\t\t\t\t get {{return ({0}) m_controls[\"{1}\"];}}",ct.FullName,(string)entry.Key);
					i_writer.WriteLine("\t\t\t }");
				}
			}
			i_writer.WriteLine("\t\t }");
		}

		/// <summary>
		/// Every generated source starts with this fixed header, so the header line count used for
		/// error offsets stays the same from build to build.
		/// </summary>
		private void emitUsing(StringWriter i_writer)
		{
			i_writer.WriteLine("// Copyright (c) 2005, Ixlevik.  All Rights Reserved.");
			i_writer.WriteLine("using System;");
			i_writer.WriteLine("using System.Collections;");
			i_writer.WriteLine("using System.Collections.Specialized;");
			i_writer.WriteLine("using System.ComponentModel;");
			i_writer.WriteLine("using System.Diagnostics;");
			i_writer.WriteLine("using System.Drawing;");
			i_writer.WriteLine("using System.Drawing.Imaging;");
			i_writer.WriteLine("using System.Globalization;");
			i_writer.WriteLine("using System.IO;");
			i_writer.WriteLine("using System.Net;");
			i_writer.WriteLine("using System.Net.Sockets;");
			i_writer.WriteLine("using System.Reflection;");
			i_writer.WriteLine("using System.Resources;");
			i_writer.WriteLine("using System.Runtime;");
			i_writer.WriteLine("using System.Text;");
			i_writer.WriteLine("using System.Text.RegularExpressions;");
			i_writer.WriteLine("using System.Threading;");
			i_writer.WriteLine("using System.Windows.Forms;");
			i_writer.WriteLine("using System.Xml;");
			i_writer.WriteLine("using valdelin.clcs;");
			i_writer.WriteLine("using valdelin.scs;");
		}

		/// <summary>
		/// Returns the C# keyword for built-in types, e.g. typeof(int) gives "int". Any other type
		/// gives its full name with '+' turned into '.', so a nested type A.Outer+Inner becomes
		/// "A.Outer.Inner", which is valid in C# source.
		/// </summary>
		private static string getTypeName(Type i_type)
		{
			string     name = (string)m_primitives[i_type];

			if (name==null)
			{
				name = i_type.FullName.Replace('+','.');
			}
 
			return name;
		}

		/// <summary>
		/// Compiles one binding's from-control snippet in memory to check it, throwing with
		/// snippet-relative line numbers on error. When the snippet is blank the source is null and
		/// nothing is compiled. The source is also written to From.cs in the current directory.
		/// </summary>
		public void CompileFromBinding(BindingCSSource i_source)
		{
			int     headLines;
			string  src = bindingFromSource(i_source,out headLines);

			StreamWriter    w = new StreamWriter("From.cs");
			w.Write(src);
			w.Close();

			if (src!=null)
			{
				CompilerParameters  parameters = new CompilerParameters();

				addReferenced(parameters);

				parameters.IncludeDebugInformation = false;
				parameters.GenerateInMemory        = true;

				CompilerResults results = m_compiler.CompileAssemblyFromSource(parameters, src);

				processResult(results,headLines-1);
			}
		}

		/// <summary>
		/// Does the same as CompileFromBinding for the to-control snippet, writing the source to
		/// To.cs.
		/// </summary>
		public void CompileToBinding(BindingCSSource i_source)
		{
			int     headLines;
			string  src = bindingToSource(i_source,out headLines);

			StreamWriter w = new StreamWriter("To.cs");
			w.Write(src);
			w.Close();

			if (src!=null)
			{
				CompilerParameters  parameters = new CompilerParameters();

				addReferenced(parameters);

				parameters.IncludeDebugInformation = false;
				parameters.GenerateInMemory        = true;

				CompilerResults results = m_compiler.CompileAssemblyFromSource(parameters, src);

				processResult(results,headLines-1);
			}
		}

		/// <summary>
		/// A binding is usable only when enabled, bound to a named control, and that control's type
		/// has a public property with the binding's PropertyName. Every emit step checks this
		/// first, so a failing binding is left out of all generated members.
		/// </summary>
		private static bool isValid(BindingCSSource i_source)
		{
			bool       rv = false;
			if (i_source.Enabled && i_source.Control!=null && i_source.Control.Name.Length!=0)
			{
				rv = i_source.Control.GetType().GetProperty(i_source.PropertyName)!=null;
			}

			return rv;
		}

		private static string getFromMethodName(BindingCSSource i_source)
		{
			return String.Format("from_{0}_{1}",i_source.PropertyName,i_source.Control.Name);
		}

		private static string getToMethodName(BindingCSSource i_source)
		{
			return String.Format("to_{0}_{1}",i_source.PropertyName,i_source.Control.Name);
		}

		/// <summary>
		/// Returns the control's "&lt;Property&gt;Changed" event, such as TextChanged for Text, and
		/// only when a from-control snippet exists; otherwise it returns null and no handler is
		/// wired.
		/// </summary>
		private static EventInfo getEvent(BindingCSSource i_source)
		{
			EventInfo  info = null;
			if (i_source.FromControlCSSource.Trim().Length!=0)
			{
				info = i_source.Control.GetType().GetEvent(i_source.PropertyName+"Changed");
			}
			return info;
		}

		public static string GetFromPrototype(BindingCSSource i_source)
		{
			new StringBuilder();

			Type           ct = i_source.Control.GetType();
			PropertyInfo   pi = ct.GetProperty(i_source.PropertyName);

			// For a string Text binding on textBox1 this gives "private void from_Text_textBox1
			// (string value)".
			return String.Format("private void {0} ({1} value)",getFromMethodName(i_source),getTypeName(pi.PropertyType));
		}

		public static string GetToPrototype(BindingCSSource i_source)
		{
			new StringBuilder();

			Type           ct = i_source.Control.GetType();
			PropertyInfo   pi = ct.GetProperty(i_source.PropertyName);

			// For the same binding this gives "private  string to_Text_textBox1 ()".
			return String.Format("private  {0} {1} ()",getTypeName(pi.PropertyType),getToMethodName(i_source));
		}

		private void emitBindings(StringWriter i_writer)
		{
			foreach (BindingCSSource source in m_form.BindingSources)
			{
				emitBinding(i_writer,source);
			}			
		}

		private void emitBinding(StringWriter i_writer,BindingCSSource i_source)
		{
			if (isValid(i_source))
			{
				emitFromBinding(i_writer,i_source,true);		
				emitToBinding(i_writer,i_source);
			}
		}

		/// <summary>
		/// Wraps the from-control snippet in a method taking "value". A snippet with no ';' counts
		/// as an assignment target, so "m_object.Name" becomes "m_object.Name=value;". Exceptions
		/// are shown against m_root rather than thrown. With i_event true it also emits the Changed
		/// handler, which passes the control's value in and then refreshes all controls through
		/// CallSetters. Returns false, emitting nothing, for a blank snippet.
		/// </summary>
		private bool emitFromBinding(StringWriter i_writer,BindingCSSource i_source,bool i_event)
		{
			bool        rv     = false;
			string      source = i_source.FromControlCSSource.TrimEnd();

			if (source.Length!=0)
			{
				if (source.IndexOf(';')<0)
				{
					source = source+"=value;";
				}

				// Splitting on '\n' leaves any '\r' at the line end, and the TrimEnd below removes
				// it.
				string[]  lines = source.Split("\n".ToCharArray());

				i_writer.WriteLine();
				i_writer.WriteLine("\t\t "+GetFromPrototype(i_source));
				i_writer.WriteLine("\t\t {");
				i_writer.WriteLine("\t\t\t try");
				i_writer.WriteLine("\t\t\t {");
				foreach (string line in lines)
				{
					i_writer.WriteLine("\t\t\t\t "+line.TrimEnd());
				}
				i_writer.WriteLine("\t\t\t }");
				i_writer.WriteLine("\t\t\t catch(Exception ex)");
				i_writer.WriteLine("\t\t\t {");
				i_writer.WriteLine("\t\t\t\t MiscUtil.ShowException(m_root, ex);");
				i_writer.WriteLine("\t\t\t }");
				i_writer.WriteLine("\t\t;}");

				EventInfo      ei = getEvent(i_source);

				if (ei!=null)
				{
					if (i_event)
					{
						i_writer.WriteLine();
						i_writer.WriteLine("\t\t "+getPrototype(ei,i_source.Control));
						i_writer.WriteLine("\t\t {");
						i_writer.WriteLine("\t\t\t {0}(m_form.{1}.{2});",getFromMethodName(i_source),i_source.Control.Name,i_source.PropertyName);
						i_writer.WriteLine("\t\t\t CallSetters();");
						i_writer.WriteLine("\t\t }");
					}
				}

				rv = true;
			}

			return rv;
		}

		/// <summary>
		/// Wraps the to-control snippet in a method returning the property's type. A snippet with
		/// no ';' counts as an expression, so "Name" becomes "return Name;". Returns false for a
		/// blank snippet.
		/// </summary>
		private bool emitToBinding(StringWriter i_writer,BindingCSSource i_source)
		{
			bool        rv     = false;
			string      source = i_source.ToControlCSSource.TrimEnd();

			if (source.Length!=0)
			{
				if (source.IndexOf(';')<0)
				{
					source = "return "+source+";";
				}

				string[]  lines = source.Split("\n".ToCharArray());

				i_writer.WriteLine();
				i_writer.WriteLine("\t\t "+GetToPrototype(i_source));
				i_writer.WriteLine("\t\t {");
				foreach (string line in lines)
				{
					i_writer.WriteLine("\t\t\t "+line.TrimEnd());
				}
				i_writer.WriteLine("\t\t;}");

				rv = true;
			}

			return rv;
		}

		/// <summary>
		/// Builds a check-only class holding just this binding's from method, plus empty
		/// CallSetters and CallGetters and the footer members. Returns null when the snippet is
		/// blank.
		/// </summary>
		private string bindingFromSource(BindingCSSource i_source,out int i_headLines)
		{
			StringWriter    writer = new StringWriter();

			emitUsing(writer);
			writer.WriteLine();

			writer.WriteLine("namespace valdelin.sm.form");
			writer.WriteLine("{");

			emitClassHeader(writer,true);
			i_headLines = writer.ToString().Split("\n".ToCharArray()).Length;
			i_headLines = i_headLines+5;
			bool       b = emitFromBinding(writer,i_source,false);
			emitCallSetters(writer,true);
			emitCallGetters(writer,true);
			emitClassFooter(writer);
			
			writer.WriteLine("}");

			if (!b)
			{
				return null;
			}
			
			return writer.ToString();
		}

		private string bindingToSource(BindingCSSource i_source,out int i_headLines)
		{
			StringWriter    writer = new StringWriter();

			emitUsing(writer);
			writer.WriteLine();

			writer.WriteLine("namespace valdelin.sm.form");
			writer.WriteLine("{");

			emitClassHeader(writer,true);
			// The offset is computed the same way as in bindingFromSource.
			i_headLines = writer.ToString().Split("\n".ToCharArray()).Length;
			i_headLines = i_headLines+5;

			bool       b = emitToBinding(writer,i_source);
			emitCallSetters(writer,true);
			emitCallGetters(writer,true);
			emitClassFooter(writer);
			
			writer.WriteLine("}");

			if (!b)
			{
				return null;
			}
			
			return writer.ToString();
		}

		/// <summary>
		/// Compiles a single event snippet in memory to check it; errors are thrown with
		/// snippet-relative line numbers and nothing is kept.
		/// </summary>
		public void CompileEvent(EventCSSource i_source)
		{
			int     headLines;
			string  src = eventSource(i_source,out headLines);

			CompilerParameters  parameters = new CompilerParameters();

			addReferenced(parameters);

			parameters.IncludeDebugInformation = false;
			parameters.GenerateInMemory        = true;

			CompilerResults results = m_compiler.CompileAssemblyFromSource(parameters, src);

			processResult(results,headLines-1);
		}

		/// <summary>
		/// An event source is usable only when enabled, bound to a named control, and that
		/// control's type declares the named event.
		/// </summary>
		private static bool isValid(EventCSSource i_source)
		{
			bool       rv = false;
			if (i_source.Enabled && i_source.Control!=null && i_source.Control.Name.Length!=0)
			{
				rv = i_source.Control.GetType().GetEvent(i_source.EventName)!=null;
			}

			return rv;
		}

		private static string getMethodName(EventCSSource i_source)
		{
			return String.Format("on{0}_{1}",i_source.EventName,i_source.Control.Name);
		}

		private static string getMethodName(EventInfo i_info,Control i_control)
		{
			return String.Format("on{0}_{1}",i_info.Name,i_control.Name);
		}

		/// <summary>
		/// Builds a handler signature from the delegate's Invoke method, naming the parameters
		/// i_arg0, i_arg1 and so on. For an EventHandler on Click of button1 it gives "private void
		/// onClick_button1 (object i_arg0, System.EventArgs i_arg1)".
		/// </summary>
		private static string getPrototype(EventInfo i_info,Control i_control)
		{
			StringBuilder builder = new StringBuilder();

			MethodInfo      mi   = i_info.EventHandlerType.GetMethod("Invoke");

			builder.Append(String.Format("private {0} {1} (",getTypeName(mi.ReturnType),getMethodName(i_info,i_control)));

			ParameterInfo[] args = mi.GetParameters();
			for (int i=0; i<args.Length; i++)
			{
				if (i>0)
					builder.Append(", ");

				if (args[i].IsOut)
				{
					builder.Append("out ");
				}
				else if (args[i].IsRetval)
				{
					builder.Append("ref ");
				}
				builder.Append(getTypeName(args[i].ParameterType));
				builder.Append(String.Format(" i_arg{0}",i));
			}
			builder.Append(")");

			return builder.ToString();
		}

		public static string GetPrototype(EventCSSource i_source)
		{
			Type           ct   = i_source.Control.GetType();
			EventInfo      info = ct.GetEvent(i_source.EventName);
			return getPrototype(info,i_source.Control);
		}

		/// <summary>
		/// Collects the identifiers a script can use: the object's public property names, which
		/// match the wrappers from emitObjectProperties, and "m_form.&lt;key&gt;" for each
		/// ControlMap entry.
		/// </summary>
		public string[] GetWords()
		{
			ArrayList      words = new ArrayList();

			Type           objectT = m_object.GetType();
			PropertyInfo[] fields  = objectT.GetProperties(BindingFlags.Public|BindingFlags.Instance);
			

			foreach (PropertyInfo info in fields)
			{
				words.Add(info.Name);
			}

			foreach (DictionaryEntry entry in m_form.ControlMap)
			{
				words.Add("m_form."+(string)entry.Key);
			}

			return (string[])words.ToArray(typeof(string));
		}

		private void emitEvents(StringWriter i_writer)
		{
			foreach (EventCSSource source in m_form.EventSources)
			{
				emitEvent(i_writer,source);
			}			
		}

		/// <summary>
		/// Wraps an event snippet in a handler with the event's delegate signature and a try/catch
		/// that shows exceptions against m_root; invalid sources emit nothing.
		/// </summary>
		private void emitEvent(StringWriter i_writer,EventCSSource i_source)
		{
			if (isValid(i_source))
			{
				string[]  lines = i_source.CSSource.Split("\n".ToCharArray());

				i_writer.WriteLine();
				i_writer.WriteLine("\t\t "+GetPrototype(i_source));
				i_writer.WriteLine("\t\t {");
				i_writer.WriteLine("\t\t\t try");
				i_writer.WriteLine("\t\t\t {");
				foreach (string line in lines)
				{
					i_writer.WriteLine("\t\t\t\t "+line.TrimEnd());
				}
				i_writer.WriteLine("\t\t\t }");
				i_writer.WriteLine("\t\t\t catch(Exception ex)");
				i_writer.WriteLine("\t\t\t {");
				i_writer.WriteLine("\t\t\t\t MiscUtil.ShowException(m_root, ex);");
				i_writer.WriteLine("\t\t\t }");
				i_writer.WriteLine("\t\t;}");
			}
		}

		/// <summary>
		/// Builds a check-only class around one event handler; the offset is computed as in
		/// bindingFromSource, since emitEvent also writes five wrapper lines before the snippet.
		/// </summary>
		private string eventSource(EventCSSource i_source,out int i_headLines)
		{
			StringWriter    writer = new StringWriter();

			emitUsing(writer);
			writer.WriteLine();

			writer.WriteLine("namespace valdelin.sm.form");
			writer.WriteLine("{");

			emitClassHeader(writer,true);
			i_headLines = writer.ToString().Split("\n".ToCharArray()).Length;
			i_headLines = i_headLines+5;
			emitEvent(writer,i_source);
			emitCallSetters(writer,true);
			emitCallGetters(writer,true);
			emitClassFooter(writer);
			
			writer.WriteLine("}");
	
			return writer.ToString();
		}
	}
}
