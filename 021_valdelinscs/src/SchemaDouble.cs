/*
 * Schema for a floating-point property with inclusive bounds. Validate rejects null and converts
 * the value to double with Convert.ChangeType, wrapping any conversion error as
 * ValidationException. It then compares the result with Min and Max. Both bounds default to the
 * full finite double range, so an unset schema is limited only by conversion.
 */
using System;

namespace valdelin.scs
{	
	public class SchemaDouble : Schema
	{
	    //--Member Data -------------------------------------------
	    double                m_min = - Double.MaxValue;
	    double                m_max = Double.MaxValue;
	    double                m_default = 0;
		
		//--Overrides ---------------------------------------------
        public override Schema.eType GetSchemaType() { return Schema.eType.kDouble; }
        
        //--Properties --------------------------------------------
        public double Min
        {
            get { return m_min; }
            set { m_min = value; }
        }
        
        public double Max
        {
            get { return m_max; }
            set { m_max = value; }
        }
        
        public double Default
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
            
            double     t_realValue;
            try
            {
                // String input is parsed with the current culture.
                t_realValue = (double) Convert.ChangeType(i_value, typeof(double));
            }
            catch(Exception t_exception)
            {
                throw new Schema.ValidationException(PropertyName,t_exception.Message);
            }
            
            // With Min 0 and Max 10, both 0 and 10 pass and 10.5 fails. A NaN value fails neither
            // comparison, so it passes.
            if (t_realValue < m_min)
            {
                throw new Schema.ValidationException(PropertyName,"Value less than " + m_min);
            }

            if (t_realValue > m_max)
            {
                throw new Schema.ValidationException(PropertyName,"Value greater than " + m_max);
            }
		}
	} // end of class SchemaDouble
}
