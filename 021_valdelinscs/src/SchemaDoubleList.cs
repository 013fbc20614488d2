/*
 * List form of SchemaDouble. Validate first checks that the value is a non-null IList whose count
 * is within the bounds held in its own SchemaList. It then validates each element against the
 * inherited Min and Max rules. The length bounds are reachable only through ISchemaList.
 */
namespace valdelin.scs
{	
	public class SchemaDoubleList : SchemaDouble, ISchemaList
	{
	    //--Member Data -------------------------------------------
	    SchemaList          m_schemaList = new SchemaList();
		
		//--Overrides ---------------------------------------------
        public override Schema.eType GetSchemaType() { return Schema.eType.kDoubleList; }
        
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
            // This cast cannot fail, because SchemaList.Validate has already thrown for null or
            // non-IList values. An empty list within the bounds passes.
            System.Collections.IList    t_list = (System.Collections.IList)i_value;
            foreach(object t_object in t_list)
            {
                base.Validate(t_object);
            }
		}
	} // end of class SchemaDoubleList
}
