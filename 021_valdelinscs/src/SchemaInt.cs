/*
 * Schema for an integer property with inclusive bounds. Validate rejects null and converts the
 * value to long through Convert.ChangeType, wrapping any conversion error as ValidationException.
 * It then checks the result against Min and Max, which default to the full long range.
 */
using System;

namespace valdelin.scs
{	
	public class SchemaInt : Schema
	{
	    //--Member Data -------------------------------------------
	    long                m_min = Int64.MinValue;
	    long                m_max = Int64.MaxValue;
	    long                m_default = 0;
		
		//--Overrides ---------------------------------------------
        public override Schema.eType GetSchemaType() { return Schema.eType.kInt; }
        
        //--Properties --------------------------------------------
        public long Min
        {
            get { return m_min; }
            set { m_min = value; }
        }
        
        public long Max
        {
            get { return m_max; }
            set { m_max = value; }
        }
        
        public long Default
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
            
            long     t_realValue;
            try
            {
                // A fractional double is rounded rather than rejected, so 2.5 becomes 2 and 3.5
                // becomes 4 before the range check. A numeric string outside the long range throws
                // and is reported as invalid.
                t_realValue = (long) Convert.ChangeType(i_value, typeof(long));
            }
            catch(Exception t_exception)
            {
                throw new Schema.ValidationException(PropertyName,t_exception.Message);
            }
            
            // With Min 1 and Max 100, 1 and 100 pass, while 0 and 101 fail.
            if (t_realValue < m_min)
            {
                throw new Schema.ValidationException(PropertyName,"Value less than " + m_min);
            }

            if (t_realValue > m_max)
            {
                throw new Schema.ValidationException(PropertyName,"Value greater than " + m_max);
            }
		}
	} // end of class SchemaInt
}
