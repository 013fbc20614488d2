using System;
using System.Collections;

namespace valdelin.scs
{
	/// <summary>
	/// SchemaNode - Valid Node Types
	/// </summary>
	public class SchemaNode : Schema
	{
		string		m_nodeType;
		string		m_baseType;
		string		m_metaSchema;
		Schema		m_baseSchema;
		SortedList	m_propertyMap		= new SortedList();
		SortedList  m_fullPropertyMap	= null;
		bool		m_serverInstantiate	= false;
		int			m_version = 1;
		//---------------------------------
		/// <summary>
		/// SchemaNode - Constructor
		/// </summary>
		public SchemaNode()
		{
		}

		//---------------------------------
		/// <summary>
		/// SchemaNode - Constructor
		/// </summary>
		public SchemaNode(string i_xml) : this(i_xml,null)
		{}

		//---------------------------------
		/// <summary>
		/// SchemaNode - Constructor
		/// </summary>
		public SchemaNode(string i_xml,SchemaNode i_base)
		{
			m_baseSchema	= i_base;
			SchemaParser	l_parser = new SchemaParser();
			l_parser.LoadSchemaString(this,i_xml);
			// NodeType is only known once the parser has filled it in, so registration must follow
			// parsing. A later node with the same type replaces this one in the cache.
			ms_schemaCache[NodeType] = this;
		}

		//---------------------------------	
		/// <summary>
		/// GetSchemaType - Get The Type Of This Schema
		/// </summary>
		public override eType GetSchemaType()
		{
			return eType.kNode;
		}	

		//-----------------------------------
		public string NodeType 
		{ 
			get { return m_nodeType;	} 
			set	{ m_nodeType = value;	}
		}

		//-----------------------------------
		public string BaseType 
		{
			get { return m_baseType;	}
			set	{ m_baseType = value;	}
		}

		//-------------------------------------	
		public bool ServerInstantiate 
		{ 
			get { return m_serverInstantiate;	} 
			set	{ m_serverInstantiate = value;	}
		}

		//-------------------------------------		
		public int Version
		{
			get { return m_version; }
			set { m_version = value; }
		}

		//-------------------------------------
		public string MetaSchema
		{
			get { return m_metaSchema; }
			set { m_metaSchema = value; }
		}

		//-------------------------------------
		public Schema BaseSchema
		{
			get { return m_baseSchema; }
			set { m_baseSchema = value; }
		}

		//-------------------------------------
		public void AddProperty(Schema i_schema)
		{
			// SortedList.Add throws if a property with this name already exists or the name is
			// null.
			m_propertyMap.Add(i_schema.PropertyName,i_schema);
		}

		//-------------------------------------
		public SortedList GetPropertyMap()
		{
			// Returns the live list, so changes made by callers alter this node.
			return m_propertyMap;
		}

		//-------------------------------------
		public Schema FindProperty(string i_name)
		{
			// Returns null when no property has this name.
			return (Schema) m_propertyMap[i_name];
		}

		//--------------------------------------------------------
		public SortedList GetFullPropertyMap()
		{
			// If There Is No Base The Local Property Map Is The Full Map
			if (m_baseType == null || m_baseType.Length == 0) return m_propertyMap;
			// We Can Use A Cachedversion If Available
			if (m_fullPropertyMap != null) return m_fullPropertyMap;
			// Add A Copy Of Our Local Properties To The Full Map
			m_fullPropertyMap = (SortedList) m_propertyMap.Clone();
			// Find Our Parent Schema
			SchemaNode l_meta = GetMetaSchemaNode(m_baseType);
			// Add His Properties If He Is Found
			if (l_meta != null) AddSchemaToProperty(m_fullPropertyMap,l_meta);
			
			// Built once and cached, so properties added here or on a base afterwards are not
			// seen. A name that repeats anywhere in the base chain makes Add throw.
			return m_fullPropertyMap;
		}

		//--------------------------------------------------------------
		void AddSchemaToProperty(SortedList list,SchemaNode schema)
		{
			// First Add The Properties Of The Current Schema To The List
			foreach(DictionaryEntry l_entry in schema.GetPropertyMap()) list.Add(l_entry.Key,l_entry.Value);
			// If We Have A Parent, Add His Properties To The List
			if (schema.m_baseType == null || schema.m_baseType.Length == 0) return;
			// Find The Meta Schema - This Will Reccurse Up Through The Base Chain
			{	SchemaNode l_base = GetMetaSchemaNode(schema.m_baseType);
				// The base chain must not loop back on itself, or this recursion never ends.
				if (l_base != null) AddSchemaToProperty(list,l_base);
			}
		}

		//-------------------------------------
		public override void Validate(object i_value)
		{
			
		}
	}
}
