/*
 * List form of SchemaString. Validate checks list length through its private SchemaList, which is
 * settable only via explicit ISchemaList members. It then applies the inherited length and pattern
 * rules to the ToString text of every element.
 */
namespace valdelin.scs
{	
	public class SchemaStringList : SchemaString, ISchemaList
	{
	    //--Member Data -------------------------------------------
	    SchemaList          m_schemaList = new SchemaList();
		
		//--Overrides ---------------------------------------------
        public override Schema.eType GetSchemaType() { return Schema.eType.kStringList; }
        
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
		    m_schemaList.Validate(PropertyName, i_value);
            System.Collections.IList    t_list = (System.Collections.IList)i_value;
            // Each element is checked on its own, so MinLength and MaxLength limit element lengths
            // while list length comes from SchemaList. A null element throws "Null value.".
            foreach(object t_object in t_list)
            {
                base.Validate(t_object);
            }
		}
	} // end of class SchemaStringList
}
