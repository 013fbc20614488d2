/*
 * Schema for a boolean property. Validate accepts a value when Convert.ChangeType can turn it into
 * bool and otherwise throws ValidationException carrying the conversion error. Default is stored
 * but not read by Validate.
 */
using System;

namespace valdelin.scs
{	
	public class SchemaBoolean : Schema
	{
	    //--Member Data -------------------------------------------
	    bool                m_default = false;
		
		//--Overrides ---------------------------------------------
        public override Schema.eType GetSchemaType() { return Schema.eType.kBoolean; }
        
        //--Properties --------------------------------------------
        public bool Default
        {
            get { return m_default; }
            set { m_default = value; }
        }
        
		/////////////////////////////////////////////////////////////////////////////
		// Validate
		/////////////////////////////////////////////////////////////////////////////
		public override void Validate(object i_value)
		{
            if (i_value == null)
            {
                throw new Schema.ValidationException(PropertyName,"Null value.");
            }
            
            try
            {
                // The converted result is discarded; only whether conversion throws matters. So
                // "true", "False", 1 and 0 pass, while "yes" fails.
                Convert.ChangeType(i_value, typeof(bool));
            }
            catch(Exception t_exception)
            {
                throw new Schema.ValidationException(PropertyName,t_exception.Message);
            }
		}
	} // end of class SchemaBoolean
}
