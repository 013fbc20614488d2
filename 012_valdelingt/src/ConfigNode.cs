/*
 * Holds configuration as a tree of named nodes, each with string-keyed child nodes and
 * string-keyed values that may be strings, ints or byte arrays. ConfigBase addresses nodes by
 * backslash-separated paths: its setters create missing nodes and mark the tree dirty, while its
 * getters return the caller's default when a node or key is absent. WriteToFile and LoadFromFile
 * do nothing here, so a subclass supplies the storage format.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;

namespace valdelin.gt
{
	/// <summary>
	/// Thin typed wrapper over DictionaryBase's hashtable; Add throws on a key already present,
	/// while the indexer setter adds or replaces.
	/// </summary>
	[Serializable()]
	public class StringMap : System.Collections.DictionaryBase 
	{
		public StringMap() 
		{
		}

		public object this[ string key ] 
		{
			get { return Dictionary[key]; }
			set { Dictionary[key] = value; }
		}
	
		public System.Collections.ICollection Keys 
		{
			get { return Dictionary.Keys; }
		}

		public void Add( string key, object value ) 
		{
			Dictionary.Add( key, value );
		}

		public bool Contains( string key ) 
		{
			return Dictionary.Contains( key );
		}

		public void Remove(string key) 
		{
			Dictionary.Remove( key );
		}

	}

	[Serializable()]
	public class ConfigNode : ISerializable
	{
		private string m_NodeName;
		private StringMap m_ChildNodes;
		private StringMap m_Values;

		public string Name
		{
			get { return m_NodeName; }
		}
		
		public StringMap ChildNodes
		{
			get { return m_ChildNodes; }
		}
	
		public StringMap Values
		{
			get { return m_Values; }
		}

		/// <summary>
		/// Deserialization counterpart of GetObjectData, reading entries under the same keys, so a
		/// key renamed on one side must be renamed on the other.
		/// </summary>
		public ConfigNode(SerializationInfo info, StreamingContext context) 
		{
			StringMap temp = new StringMap();
			int version = info.GetInt32("_version");
	
			m_NodeName = info.GetString("_name");
			m_ChildNodes = (StringMap)info.GetValue("_childnodes", temp.GetType());
			m_Values = (StringMap)info.GetValue("_values", temp.GetType());
		}
		
		public ConfigNode() {
			m_ChildNodes = new StringMap();
			m_Values = new StringMap();
			m_NodeName = Name;
		}
		
		public ConfigNode( string Name ) {
			m_ChildNodes = new StringMap();
			m_Values = new StringMap();
			m_NodeName = Name;
		}

		/// <summary>
		/// A child with the same name as an existing one replaces it, together with its whole
		/// subtree.
		/// </summary>
		public void AddChild( ConfigNode Node )
		{
			if ( Node == null )
				return;
			
			if ( !m_ChildNodes.Contains(Node.Name) )
				m_ChildNodes.Add( Node.Name, Node );
			else
				m_ChildNodes[Node.Name]= Node;
		}

		public ConfigNode GetChild( string Name )
		{
			if ( m_ChildNodes.Contains(Name) )
				return m_ChildNodes[Name] as ConfigNode;
			return null;
		}

		public void SetStringValue( string Key, string Value )
		{
			if ( m_Values.Contains(Key) )
				m_Values[Key] = Value;
			else
				m_Values.Add( Key, Value );
		}

		/// <summary>
		/// All value types share one map, so if the key holds an int or byte array the 'as string'
		/// cast returns null rather than the default.
		/// </summary>
		public string GetStringValue( string Key, string DefaultValue )
		{
			if ( m_Values.Contains(Key) )
				return m_Values[Key] as string;
			return DefaultValue;
		}

		public void SetIntValue( string Key, int Value )
		{
			if ( m_Values.Contains(Key) )
				m_Values[Key] = Value;
			else
				m_Values.Add( Key, Value );
		}

		/// <summary>
		/// Unlike the string getter, a value of another type under the key yields the default.
		/// </summary>
		public int GetIntValue( string Key, int DefaultValue )
		{
			if ( m_Values.Contains(Key) )
			{
				object o = m_Values[Key];
				if ( o is int )
					return (int)o;
			}	
			return DefaultValue;
		}

		public void SetBinaryValue( string Key, byte[] Value )
		{
			if ( m_Values.Contains(Key) )
				m_Values[Key] = Value;
			else
				m_Values.Add( Key, Value );
		}

		public byte[] GetBinaryValue( string Key, byte[] DefaultValue )
		{
			if ( m_Values.Contains(Key) )
			{
				object o = m_Values[Key];
				if ( o is byte[] )
					return (byte[])o;
			}	
			return DefaultValue;
		}

		/// <summary>
		/// Writes format version 1 with the name and both maps; the maps carry the nested nodes
		/// with them.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			int version = 1;
			info.AddValue("_version", version);
			info.AddValue("_name", m_NodeName );
			info.AddValue("_childnodes", m_ChildNodes ); 
			info.AddValue("_values", m_Values ); 

		}
	}

	public class ConfigBase
	{
		protected ConfigNode m_Root;
		protected bool m_Dirty;
		protected string m_ConfigFilename;

		public ConfigBase()
		{
			m_Root = new ConfigNode("root");
			m_Dirty = false;
		}

		/// <summary>
		/// Gives pending changes a last chance to be written and swallows any failure, since an
		/// exception escaping a finalizer would end the process.
		/// </summary>
		~ConfigBase()
		{
			try
			{
				Flush();
			}
			catch
			{
			}
		}

		public void SetConfigFilename( string filename, bool reload )
		{
			m_ConfigFilename = filename;
			if ( reload )
			{
				Reload();
			}
		}

		public string GetStringValue( string fullpath, string key, string defaultvalue ) 
		{
			ConfigNode node = GetNode(fullpath);
			if ( node != null ) {
				return node.GetStringValue( key, defaultvalue );
			}
			return defaultvalue;
		}
		public void SetStringValue( string fullpath, string key, string value ) 
		{
			m_Dirty = true;
			ConfigNode node = CreateNode(fullpath);
			node.SetStringValue( key, value );
		}

		public byte[] GetBinaryValue( string fullpath, string key, byte[] defaultvalue ) 
		{
			ConfigNode node = GetNode(fullpath);
			if ( node != null ) {
				return node.GetBinaryValue( key, defaultvalue );
			}
			return defaultvalue;
		}
		public void SetBinaryValue( string fullpath, string key, byte[] value )
		{
			m_Dirty = true;
			ConfigNode node = CreateNode(fullpath);
			node.SetBinaryValue( key, value );
		}

		public int GetIntValue( string fullpath, string key, int defaultvalue ) 
		{
			ConfigNode node = GetNode(fullpath);
			if ( node != null ) {
				return node.GetIntValue( key, defaultvalue );
			}
			return defaultvalue;
		}
		public void SetIntValue( string fullpath, string key, int value )
		{
			m_Dirty = true;
			ConfigNode node = CreateNode(fullpath);
			node.SetIntValue( key, value );
		}

		/// <summary>
		/// Writes only when something changed and a filename is set; the flag is cleared before
		/// WriteToFile runs.
		/// </summary>
		public void Flush()
		{
			if ( !m_Dirty )
				return;
			if ( m_ConfigFilename == null )
				return;

			m_Dirty = false;
			WriteToFile( m_ConfigFilename);
		}

		/// <summary>
		/// The dirty flag is cleared whatever LoadFromFile returns, so edits made before the reload
		/// are not written by the next Flush.
		/// </summary>
		public void Reload() 
		{
			LoadFromFile( m_ConfigFilename );
			m_Dirty = false;
		}

		public virtual bool LoadFromFile( string filename )
		{
			return false;
		}

		public virtual void WriteToFile( string filename )
		{
			
		}

		/// <summary>
		/// Walks one child per path segment from the root: for "window\main" it looks up window
		/// under root, then main under window, and returns null at the first missing segment. An
		/// empty path yields one empty segment, that is, a child named "".
		/// </summary>
		protected ConfigNode GetNode( string fullpath ) 
		{
			String[] nodes = fullpath.Split(new char[]{'\\'});
			ConfigNode current = m_Root;
			for ( int i=0; i<nodes.Length; i++ )
			{
				current = current.GetChild( nodes[i] );
				if ( current == null )
				{
					return null;
				}
			}
			
			return current;
		}
		/// <summary>
		/// Same walk as GetNode, but creates and attaches any missing segment, so it never returns
		/// null.
		/// </summary>
		protected ConfigNode CreateNode( string fullpath )
		{
			String[] nodes = fullpath.Split(new char[]{'\\'});
			ConfigNode current = m_Root;
			for ( int i=0; i<nodes.Length; i++ )
			{
				ConfigNode child = current.GetChild( nodes[i] );
				if ( child == null )
				{
					child = new ConfigNode(nodes[i]);
					current.AddChild( child );
				}
				current = child;
			}

			return current;
		}


	}
}
