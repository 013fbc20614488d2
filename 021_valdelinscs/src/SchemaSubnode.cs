/*
 * Schema for a property that holds a nested node. It records the node type name and a polymorphic
 * flag and reports kSubNode, but its Validate accepts every value, including null, without any
 * check.
 */
namespace valdelin.scs
{	
	public class SchemaSubnode : Schema
	{
	    //--Member Data -------------------------------------------
	    bool                m_polymorphic;
	    string              m_nodeType;
		
		//--Overrides ---------------------------------------------
        public override Schema.eType GetSchemaType() { return Schema.eType.kSubNode; }
        
        //--Properties --------------------------------------------
        public string NodeType
        {
            get { return m_nodeType; }
            set { m_nodeType = value; }
        }
        
        public bool polymorphic
        {
            get { return m_polymorphic; }
            set { m_polymorphic = value; }
        }
        
		/////////////////////////////////////////////////////////////////////////////
		// Validate
		/////////////////////////////////////////////////////////////////////////////
		public override void Validate(object i_value)
		{
		}
	} // end of class SchemaSubnode
}
