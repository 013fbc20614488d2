/*
 * List form of SchemaInt. The length bounds live in a private SchemaList exposed only through
 * explicit ISchemaList members. Validate applies them before running each element through the
 * inherited integer range check.
 */
namespace valdelin.scs
{
	public class SchemaIntList : SchemaInt, ISchemaList
	{
	    //--Member Data -------------------------------------------
	    SchemaList          m_schemaList = new SchemaList();
		
		//--Overrides ---------------------------------------------
        public override Schema.eType GetSchemaType() { return Schema.eType.kIntList; }
        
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
		    // This must run before the cast below, since it throws for null and for non-IList
		    // values. The first bad element stops the loop with that element's error.
		    m_schemaList.Validate(PropertyName, i_value);
            System.Collections.IList    t_list = (System.Collections.IList)i_value;
            foreach(object t_object in t_list)
            {
                base.Validate(t_object);
            }
		}
	} // end of class SchemaIntList
}
