/*
 * Converts values between .NET objects and XML element content, and between .NET types and short
 * wire type names. GetTranslator picks a Translator for a type. The Translator's Read builds a
 * value from the element's inner text, or from the whole element for user-defined and object
 * types, and its Write emits the value into an XmlWriter. GetTypeName and GetType map types to
 * names and back. They use two fixed tables filled by the static constructor, plus a
 * namespace-based naming rule for all other types, and GetType also caches what it resolves. All
 * tables are static, so every caller shares them.
 */
using System;
using System.Xml;
using System.Text;
using System.Reflection;
using System.Collections;


namespace valdelin.clcs 
{
	public class TypeTranslator
	{
		/// <summary>
		/// Each numeric translator reads InnerText with the matching XmlConvert parser. The parser
		/// throws FormatException on non-numeric text and OverflowException when the number is out
		/// of range, which for sbyte is outside -128..127. Write unboxes with a cast, so the value
		/// must be a boxed value of exactly that type or InvalidCastException follows.
		/// </summary>
		private class SByteTranslator: Translator
		{
			public object Read(
				ITransactionContext i_context, 
				XmlElement i_response, 
				Type i_type, 
				object i_oldValue
				)
			{
				return XmlConvert.ToSByte(i_response.InnerText);
			}
			public void Write(
				ITransactionContext i_context, 
				XmlWriter i_xmlWriter, 
				object i_value
				)
			{
				i_xmlWriter.WriteString(
					XmlConvert.ToString((sbyte)i_value)
					);
			}
		}
		private class ShortTranslator: Translator
		{
			public object Read(
				ITransactionContext i_context, 
				XmlElement i_response, 
				Type i_type, 
				object i_oldValue
				)
			{
				return XmlConvert.ToInt16(i_response.InnerText);
			}
			public void Write(
				ITransactionContext i_context, 
				XmlWriter i_xmlWriter, 
				object i_value
				)
			{
				i_xmlWriter.WriteString
					(
					XmlConvert.ToString((short)i_value)
					);
			}
		}
		private class IntTranslator: Translator
		{
			public object Read(
				ITransactionContext i_context, 
				XmlElement i_response, 
				Type i_type, 
				object i_oldValue
				)
			{
				return XmlConvert.ToInt32(i_response.InnerText);
			}
			public void Write(
				ITransactionContext i_context, 
				XmlWriter i_xmlWriter, 
				object i_value
				)
			{
				i_xmlWriter.WriteString(
					XmlConvert.ToString((int)i_value)
					);
			}
		}
		private class LongTranslator: Translator
		{
			public object Read(
				ITransactionContext i_context, 
				XmlElement i_response, 
				Type i_type, 
				object i_oldValue
				)
			{
				return XmlConvert.ToInt64(i_response.InnerText);
			}
			public void Write(
				ITransactionContext i_context, 
				XmlWriter i_xmlWriter, 
				object i_value
				)
			{
				i_xmlWriter.WriteString(
					XmlConvert.ToString((long)i_value)
					);
			}
		}
		private class BoolTranslator: Translator
		{
			public object Read(
				ITransactionContext i_context, 
				XmlElement i_response, 
				Type i_type, 
				object i_oldValue
				)
			{
				// Any nonzero integer reads as true, so "2" gives true; the text "true" or "false"
				// is not accepted because it is parsed as a 16-bit integer.
				return XmlConvert.ToInt16(i_response.InnerText)!=0;
			}
			public void Write(
				ITransactionContext i_context, 
				XmlWriter i_xmlWriter, 
				object i_value
				)
			{
				// Writes 1 or 0 rather than true/false, matching the integer form that Read
				// parses.
				i_xmlWriter.WriteString(
					((bool)i_value)?"1":"0");
			}
		}
		private class DoubleTranslator: Translator
		{
			public object Read(
				ITransactionContext i_context, 
				XmlElement i_response, 
				Type i_type, 
				object i_oldValue
				)
			{
				return XmlConvert.ToDouble(i_response.InnerText);
			}
			public void Write(
				ITransactionContext i_context, 
				XmlWriter i_xmlWriter, 
				object i_value
				)
			{
				i_xmlWriter.WriteString(
					XmlConvert.ToString((double)i_value)
					);
			}
		}
		private class StringTranslator: Translator
		{
			public object Read(
				ITransactionContext i_context, 
				XmlElement i_response, 
				Type i_type, 
				object i_oldValue
				)
			{
				// InnerText joins the text of all descendants, so an element with child markup
				// yields its combined text.
				return i_response.InnerText;
			}
			public void Write(
				ITransactionContext i_context, 
				XmlWriter i_xmlWriter, 
				object i_value
				)
			{
				i_xmlWriter.WriteString(
					(string)i_value
					);
			}
		}
		private class BytesTranslator: Translator
		{
			public object Read(
				ITransactionContext i_context, 
				XmlElement i_response, 
				Type i_type, 
				object i_oldValue
				)
			{
				// Element text is base64; text that is not valid base64 throws FormatException.
				return Convert.FromBase64String(i_response.InnerText);
			}
			public void Write(
				ITransactionContext i_context, 
				XmlWriter i_xmlWriter, 
				object i_value
				)
			{
				i_xmlWriter.WriteString(
					Convert.ToBase64String(
						(byte[])i_value, 
						0, 
						((byte[])i_value).Length
						)
					);
			}
		}
		private class ByteArrayTranslator: Translator
		{
			public object Read(
				ITransactionContext i_context, 
				XmlElement i_response, 
				Type i_type, 
				object i_oldValue
				)
			{
				// Same base64 wire form as BytesTranslator, but the decoded bytes are added to a
				// new ByteArrayList, and Write turns the list back into an array before encoding.
				ByteArrayList arr = new ByteArrayList();
				arr.AddRange(Convert.FromBase64String(i_response.InnerText));
				return arr;
			}
			public void Write(
				ITransactionContext i_context, 
				XmlWriter i_xmlWriter, 
				object i_value
				)
			{
				ByteArrayList arr = (ByteArrayList) i_value;
				byte [] d = arr.ToArray();
				i_xmlWriter.WriteString(
					Convert.ToBase64String(d, 0, d.Length)
					);
			}
		}
		private class RemoteFileTranslator: Translator
		{
			public object Read(
				ITransactionContext i_context, 
				XmlElement i_response, 
				Type i_type, 
				object i_oldValue
				)
			{
				// Reuses the RemoteFile already held by the target, so Read updates that object in
				// place; a new one is created only when the old value is null. StartRecv is called
				// only after Context and Id are set from the element text.
				RemoteFile file = (RemoteFile)i_oldValue;
				if ( file==null )
					file = new RemoteFile();
				file.Context = i_context;
				file.Id = XmlConvert.ToInt64(i_response.InnerText);
				file.StartRecv();
				return file;
			}
			public void Write(
				ITransactionContext i_context, 
				XmlWriter i_xmlWriter, 
				object i_value
				)
			{
				RemoteFile file = (RemoteFile)i_value;
				// Id 0 marks a file not yet sent: only then is the context attached and StartSend
				// called. WaitOne is called in both cases, and Id is read for writing only after
				// it returns.
				if ( file.Id==0 )
				{
					file.Context = i_context;
					file.StartSend();
				}
				file.WaitOne();
				i_xmlWriter.WriteString(
					XmlConvert.ToString(file.Id)
					);
			}
		}
		private class EnumTranslator: Translator
		{
			public object Read(
				ITransactionContext i_context, 
				XmlElement i_response, 
				Type i_type, 
				object i_oldValue
				)
			{
				// Enum.Parse accepts either a member name or a numeric string, so the numeric form
				// written by Write reads back: a value of 2 written as "2" parses to the member
				// with value 2.
				return Enum.Parse(i_type, i_response.InnerText);
			}
			public void Write(
				ITransactionContext i_context, 
				XmlWriter i_xmlWriter, 
				object i_value
				)
			{
				// The "d" format writes the underlying integer rather than the member name.
				i_xmlWriter.WriteString(
					((Enum)i_value).ToString("d")
					);
			}
		}
		private class UdtTranslator: Translator
		{
			public object Read(
				ITransactionContext i_context, 
				XmlElement i_response, 
				Type i_type, 
				object i_oldValue
				)
			{
				// Activator.CreateInstance needs a public parameterless constructor on i_type;
				// i_oldValue is ignored, so each read yields a new instance that fills itself from
				// the whole element.
				IUserDefinedType udt = 
					(IUserDefinedType)Activator.CreateInstance(i_type);
				udt.Deserialize(i_context, i_response);
				return udt;
			}
			public void Write(
				ITransactionContext i_context, 
				XmlWriter i_xmlWriter, 
				object i_value
				)
			{
				IUserDefinedType udt = (IUserDefinedType)i_value;
				udt.Serialize(i_context, i_xmlWriter);
			}
		}
		private class ClObjTranslator: Translator
		{
			public object Read(
				ITransactionContext i_context, 
				XmlElement i_response, 
				Type i_type, 
				object i_oldValue
				)
			{
				// GetAttribute returns an empty string when the attribute is absent, and then the
				// declared i_type is kept; otherwise the wire name is resolved through GetType,
				// which can yield null for an unknown name.
				string type = i_response.GetAttribute("type");
				if ( type.Length!=0 )
					i_type = TypeTranslator.GetType(type);
				// Text that is not a valid long becomes id 0 instead of throwing; id 0 is no object.
				long id = Utilities.ParseLong(i_response.InnerText, 0);
				if ( id==0 )
					return null;
				// Only the resolved type and the nonzero id are passed on; the context decides
				// which instance is returned.
				return i_context.CreateOrGetObject(i_type, id);
			}
			public void Write(
				ITransactionContext i_context, 
				XmlWriter i_xmlWriter, 
				object i_value
				)
			{
				// Same as UdtTranslator's Write, so the object serializes itself; a value that
				// does not implement IUserDefinedType throws InvalidCastException.
				IUserDefinedType udt = (IUserDefinedType)i_value;
				udt.Serialize(i_context, i_xmlWriter);
			}
		}
		/// <summary>
		/// Keyed by exact Type; GetTranslator falls back to base types and interfaces when a type
		/// has no exact entry.
		/// </summary>
		private static Hashtable ms_translators;
		/// <summary>
		/// Shared instances chosen for ClientObjectBase and IUserDefinedType types before the table
		/// is consulted.
		/// </summary>
		private static Translator ms_udtTranslator;
		private static Translator ms_clnObjTranslator;
		/// <summary>
		/// Built-in name tables, kept as exact inverses for the nine built-in types;
		/// ms_ixlevikToSys also caches names resolved by GetType.
		/// </summary>
		private static Hashtable ms_sysToIxlevik;
		private static Hashtable ms_ixlevikToSys;
 
		static TypeTranslator()
		{
			ms_translators = new Hashtable();
			ms_udtTranslator = new UdtTranslator();
			ms_clnObjTranslator = new ClObjTranslator();
            ms_sysToIxlevik = new Hashtable();
			ms_ixlevikToSys = new Hashtable();
			// Hashtable.Add throws on a duplicate key, so each type may appear once; an exception
			// here fails the type initializer and leaves TypeTranslator unusable.
			ms_translators.Add(typeof(sbyte), new SByteTranslator());
			ms_translators.Add(typeof(short), new ShortTranslator());
			ms_translators.Add(typeof(int), new IntTranslator());
			ms_translators.Add(typeof(long), new LongTranslator());
			ms_translators.Add(typeof(bool), new BoolTranslator());
			ms_translators.Add(typeof(double), new DoubleTranslator());
			ms_translators.Add(typeof(string), new StringTranslator());
			ms_translators.Add(typeof(byte[]), new BytesTranslator());
			ms_translators.Add(typeof(RemoteFile), new RemoteFileTranslator());
			ms_translators.Add(typeof(ByteArrayList), new ByteArrayTranslator());
			// System.Enum is a base class, so concrete enum types reach this entry through the
			// BaseType step in GetTranslator.
			ms_translators.Add(typeof(System.Enum), new EnumTranslator());
			ms_translators.Add(typeof(IUserDefinedType), ms_udtTranslator);
			// Change both name tables together: GetType reads this one and GetTypeName the other,
			// and a type or name missing from either falls back to the namespace rule.
			ms_ixlevikToSys.Add("int8", typeof(sbyte));
			ms_ixlevikToSys.Add("int16", typeof(short));
			ms_ixlevikToSys.Add("int32", typeof(int));
			ms_ixlevikToSys.Add("int64", typeof(long));
			ms_ixlevikToSys.Add("bool", typeof(bool));
			ms_ixlevikToSys.Add("double", typeof(double));
			ms_ixlevikToSys.Add("string", typeof(string));
			ms_ixlevikToSys.Add("octets", typeof(byte[]));
			ms_ixlevikToSys.Add("file", typeof(RemoteFile));
			ms_sysToIxlevik.Add(typeof(sbyte), "int8");
			ms_sysToIxlevik.Add(typeof(short), "int16");
			ms_sysToIxlevik.Add(typeof(int), "int32");
			ms_sysToIxlevik.Add(typeof(long), "int64");
			ms_sysToIxlevik.Add(typeof(bool), "bool");
			ms_sysToIxlevik.Add(typeof(double), "double");
			ms_sysToIxlevik.Add(typeof(string), "string");
			ms_sysToIxlevik.Add(typeof(byte[]), "octets");
			ms_sysToIxlevik.Add(typeof(RemoteFile), "file");
		}

		public static Translator GetTranslator(Type i_type)
		{
			Object translator = null;
			if ( i_type!=null )
			{
				// ClientObjectBase is checked before IUserDefinedType, so a type assignable to
				// both gets the object translator, which reads by id instead of deserializing.
				if ( typeof(ClientObjectBase).IsAssignableFrom(i_type) )
				{
					translator = ms_clnObjTranslator;
				}
				else if ( typeof(IUserDefinedType).IsAssignableFrom(i_type) )
				{
					translator = ms_udtTranslator;
				}
				else
				{
					translator = ms_translators[i_type];
				}
				if ( translator==null )
				{
					// With no exact entry, the base class is tried first, then each interface in
					// GetInterfaces order. For example, an enum Color misses the table, its
					// BaseType System.Enum hits it, and Color gets EnumTranslator. Recursion stops
					// at a null BaseType, as for object or an interface, and the result is null
					// when nothing matches, as for float.
					translator = GetTranslator(i_type.BaseType);
					if ( translator==null )
					{
						Type [] types = i_type.GetInterfaces();
						foreach ( Type type in types )
						{
							translator = GetTranslator(type);
							if ( translator!=null )
							{
								break;
							}
						}
					}
				}
			}
			return (Translator) translator;
		}

		/// <summary>
		/// For non-built-in types, the name is the full name without the namespace, with
		/// nested-type "+" turned into ".". For example, valdelin.clcs.Outer+Inner becomes
		/// "Outer.Inner".
		/// </summary>
		public static string GetTypeName(Type i_type)
		{
			string name = (string)ms_sysToIxlevik[i_type];
			if ( name==null )
			{
				StringBuilder sb = new StringBuilder();
				string fullName = i_type.FullName;
				string [] tokens = fullName.Substring(
					i_type.Namespace.Length+1)
					.Split("+".ToCharArray()
					);
				for ( int index = 0; index<tokens.Length; index++ )
				{
					if ( index!=0 )
						sb.Append(".");
					sb.Append(tokens[index]);
				}
				name = sb.ToString();
			}
			return name;
		}

		public static Type GetType(string i_type)
		{
			Type type;
			// The lock covers the lookup, the assembly search and the cache write, so concurrent
			// callers never write ms_ixlevikToSys at the same time.
			lock ( ms_ixlevikToSys )
			{
				type = (Type)ms_ixlevikToSys[i_type];
				if ( type==null )
				{
					// Reverses GetTypeName: "Outer.Inner" becomes "valdelin.clcs.Outer+Inner", so
					// only types in TypeTranslator's own namespace can be found this way.
					string typeName = typeof(TypeTranslator).Namespace
						+"."
						+i_type.Replace(".", "+");
					// A name without an assembly is looked up only in the calling assembly and
					// mscorlib, so the loop below searches every assembly loaded in the current
					// domain and stops at the first match.
					type = Type.GetType(typeName);
					if ( type==null )
					{
						Assembly [] assemblies = AppDomain.CurrentDomain.GetAssemblies();
						foreach ( Assembly assembly in assemblies )
						{
							type = assembly.GetType(typeName);
							if ( type!=null )
							{
								break;
							}
						}
					}
					// The result is stored even when it is null. The Hashtable indexer returns
					// null for a stored null as well, so an unresolved name is searched again on
					// the next call.
					ms_ixlevikToSys[i_type] = type;
				}
			}
			return type;
		}
	}
}
