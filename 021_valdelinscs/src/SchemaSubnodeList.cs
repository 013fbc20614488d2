/*
 * List form of SchemaSubnode. Validate checks only that the value is a non-null IList whose count
 * lies within the bounds held in its private SchemaList, which are set through explicit
 * ISchemaList members.
 */
namespace valdelin.scs
{	
	public class SchemaSubnodeList : SchemaSubnode, ISchemaList
	{
	    //--Member Data -------------------------------------------
	    SchemaList          m_schemaList = new SchemaList();
		
		//--Overrides ---------------------------------------------
        public override Schema.eType GetSchemaType() { return Schema.eType.kSubnodeList; }
        
        //--Properties --------------------------------------------
        int ISchemaList.MinListLength
        {
            get { return m_schemaList.MinListLength; }
            set { m_schemaList.MinListLength = value; }
        }
        
        int ISchemaList.MaxListLength
        {
            get { return m_schemaList.MaxListLength; }
            set { m_schemaList.MaxListLength = value; }
        }
        
		/////////////////////////////////////////////////////////////////////////////
		// Validate
		/////////////////////////////////////////////////////////////////////////////
		public override void Validate(object i_value)
		{
		    // Elements are not inspected, since the inherited subnode Validate accepts anything.
		    // The reported type is kSubnodeList rather than kSubNode.
		    m_schemaList.Validate(PropertyName, i_value);
		}
	} // end of class SchemaSubnodeList
}
