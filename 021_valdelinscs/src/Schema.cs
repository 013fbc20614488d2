/*
 * Base of a property-schema hierarchy in which each subclass checks a value in Validate and throws
 * ValidationException, carrying the property name, on failure. Static methods resolve a named
 * schema type to a SchemaNode through a settable resolver delegate and cache the parsed result.
 * They then walk a dotted path through nested nodes to the schema of one property. ValidateValue
 * and GetValidationError wrap that lookup, the second turning a thrown exception into its message.
 * The resolver must be set before the first uncached lookup, and both the resolver and the cache
 * are guarded by a lock on the Schema type.
 */
using System;
using System.Collections;

namespace valdelin.scs
{

	//--Delegate Definitions------------------------------------------------
	public delegate string MetaSchemaResolver(string i_type);
	//---------------------------------------------------------------------

	/////////////////////////////////////////////////////////////////////////////
	// Schema
	/////////////////////////////////////////////////////////////////////////////
	public abstract class Schema
	{
		//-- Nested Exceptions ---------------------------------------
	    public class ValidationException : Exception
	    {
	        //--Member Data -------------------------
	        string              m_message;
	        //---------------------------------------
	        
	        internal ValidationException( string i_property, string i_msg )
	        {
                // The message is built once here and returned by the Message override, so the base
                // Exception message is never shown.
                m_message = String.Format(
                    "Invalid value for property {0} : {1}",
                    i_property,
                    i_msg );
	        }

            //--Properties ---------------------------------------
            public override string Message
            {
                get { return m_message; }
            }
	    }
    	//---------------------------------------------------------------------
    	
    	//--Nested Classes ---------------------------------------
    	public class Choice
    	{
    	    public string Name
    	    {
    	        get { return m_name; }
    	        set { m_name = value; }
    	    }
    	    public string Value
    	    {
    	        // A null or empty value falls back to the name, so a choice declared only by name
    	        // reports that name as its value.
    	        get 
    	        {
    	            if (m_value != null && m_value.Length > 0 )
    	            {
    	                return m_value;
    	            }
    	            return m_name; 
    	        }
    	        set { m_value = value; }
    	    }
    	    public string Description
    	    {
    	        get { return m_description; }
    	        set { m_description = value; }
    	    }
    	    //--Member Data -------------------------
            string      m_name = string.Empty;
            string      m_value = string.Empty;
            string      m_description = string.Empty;

            //--Overrides ---------------------------
            public override string ToString()
            {
                return m_name;
            }

            //--Public Member Methods ---------------
            public Choice Clone()
            {
                // Copies the three strings into a new Choice; strings are immutable, so the copy
                // shares no mutable state.
                Choice    t_clone = new Choice();
                
                t_clone.m_name = m_name;
                t_clone.m_value = m_value;
                t_clone.m_description = m_description;

                return t_clone;
            }
    	}
    	
    	//--Schema Types ----------------------------------------
    	public enum eType
    	{
    	    /// <summary>
    	    /// Members number upward from 0 in this order. Each Schema subclass reports one through
    	    /// GetSchemaType, and list variants have members separate from their element types.
    	    /// </summary>
    	    kNode = 0,
            kSubnodeList,
    	    kSubNode,
    	    kInt,
    	    kIntList,
    	    kBoolean,
    	    kString,
    	    kStringList,
    	    kDouble,
    	    kDoubleList
    	};
    	
    	//--Member Data -------------------------------------------
        protected static Hashtable  ms_schemaCache = new Hashtable();
        private static MetaSchemaResolver ms_schemaResolver = null;

	    string 		    m_name = string.Empty;
	    
	    string          m_description = string.Empty;
	    
	    string          m_help = string.Empty;
	    
	    /// <summary>
	    /// Choices returns this list itself, so callers add to and edit it in place.
	    /// </summary>
	    ArrayList       m_choices = new ArrayList();
		
		//--Protected Constructor--------------------------------
		protected Schema()
		{
		}
		
		//--Properties -----------------------------------------
        public ArrayList Choices 
        {
            get{ return m_choices; }
        }

	    public string PropertyName
	    {
	        get { return m_name; }
	        set { m_name = value; }
	    }

	    public string Description
	    {
	        get { return m_description; }
	        set { m_description = value; }
	    }

	    public string Help
	    {
	        get { return m_help; }
	        set { m_help = value; }
	    }

		//--Public Static Methods ---------------------------------
        /////////////////////////////////////////////////////////////////////////////
        // SetMetaSchemaResolver
        /////////////////////////////////////////////////////////////////////////////
        public static void SetMetaSchemaResolver(MetaSchemaResolver i_resolver)
        {
            // Replacing the resolver does not clear ms_schemaCache, so types already loaded keep
            // their earlier schema.
            lock(typeof(Schema))
            {
                ms_schemaResolver = i_resolver;
            }
        }
        
        /////////////////////////////////////////////////////////////////////////////
        // GetMetaSchemaNode
        /////////////////////////////////////////////////////////////////////////////
        public static SchemaNode GetMetaSchemaNode(string i_type)
        {
            lock(typeof(Schema))
            {
                // A cache hit returns without calling the resolver. On a miss, the resolver's text
                // is parsed by SchemaParser and stored, while null or empty text throws before
                // anything is cached.
                SchemaNode      t_retVal = (SchemaNode) ms_schemaCache[i_type];
                if (t_retVal == null)
                {
                    if (ms_schemaResolver == null)
                    {
                        throw new System.InvalidOperationException("Meta-schema resolver is not set.");
                    }
                    string t_schema = ms_schemaResolver(i_type);
                    if (t_schema == null || t_schema.Length == 0)
                    {
	                    throw new System.InvalidOperationException("Unable to resolve schema : " + i_type);
        	        }

                    SchemaParser    t_parser = new SchemaParser();
                    
                    t_retVal = t_parser.LoadSchemaString(t_schema);
                    ms_schemaCache[i_type] = t_retVal;
                }
                
                return t_retVal;
            }
        }
        
        /////////////////////////////////////////////////////////////////////////////
        // GetSchema - 'i_path' should be of the form <schema type>.<node name 1>.<node name 2>. ... .<node name n>.<property name>
        /////////////////////////////////////////////////////////////////////////////
        public static Schema GetMetaSchema(string i_path)
        {
            Schema          t_schema = null;

            // For "net.iface.mtu", "net" selects the root node, each middle name such as "iface"
            // must name a SchemaNode, and the last name "mtu" is looked up in the final node.
            string[]        t_names = i_path.Split(".".ToCharArray());

            if (t_names.Length > 0)
            {
                SchemaNode t_schemaNode = GetMetaSchemaNode(t_names[0]);
                // If a middle name is absent or names a schema that is not a node, t_schemaNode
                // becomes null, the loop stops and the method returns null.
                for (int t_current = 1; t_current < t_names.Length - 1 && t_schemaNode != null; t_current++)
                {
	                Schema t_node = (Schema) t_schemaNode.GetFullPropertyMap()[t_names[t_current]];
                    t_schemaNode = null;
                    if (t_node is SchemaNode)
                    {
                        t_schemaNode = (SchemaNode)t_node;
                    }
                }

                if (t_schemaNode != null)
                {
                    t_schema = (Schema) t_schemaNode.GetFullPropertyMap()[t_names[t_names.Length - 1]];
                }
            }
            
            return t_schema;
        }

        /////////////////////////////////////////////////////////////////////////////
        // ValidateValue
        /////////////////////////////////////////////////////////////////////////////
        public static void ValidateValue(string i_path, object i_value)
        {
            Schema      t_schema = GetMetaSchema(i_path);
            // An unresolved path validates nothing and throws nothing.
            if (t_schema != null)
            {
                t_schema.Validate(i_value);
            }
        }
        
        //-- GetValidationError -----------------------------------------------------
        public static string GetValidationError(string i_path, object i_value)
        {
            try
            {
                // Any exception is caught, including resolver and lookup failures as well as
                // ValidationException, and its message is returned. An empty string means the
                // value is valid.
                ValidateValue(i_path, i_value);
            }
            catch(Exception t_exception)
            {
                return t_exception.Message;
            }
            return string.Empty;            
        }
		
		//--Abstract Methods --------------------------------------
		/////////////////////////////////////////////////////////////////////////////
		// GetSchemaType
		/////////////////////////////////////////////////////////////////////////////
        public abstract Schema.eType GetSchemaType(); 

		/////////////////////////////////////////////////////////////////////////////
		// Validate
		/////////////////////////////////////////////////////////////////////////////
		public abstract void Validate(object i_value);
	}
}
