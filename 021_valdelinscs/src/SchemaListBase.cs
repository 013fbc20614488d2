/*
 * Holds the list-length rules shared by the list schemas. ISchemaList lets callers set minimum and
 * maximum lengths on any list schema, and each list schema forwards them to a SchemaList it owns.
 * SchemaList.Validate checks that a value is a non-null IList with a count inside the inclusive
 * bounds. Element checks are left to the caller.
 */
using System;

namespace valdelin.scs
{	
	public interface ISchemaList
	{
        int MinListLength
        {
            set;
            get;
        }
        
        int MaxListLength
        {
            set;
            get;
        }
    }

	/////////////////////////////////////////////////////////////////////////////
	// Schema List
	/////////////////////////////////////////////////////////////////////////////
	public class SchemaList
	{
	    //--Member Data -------------------------------------------
	    int                 m_minListLength = 0;
	    /// <summary>
	    /// Together with the minimum of 0, this default accepts a list of any length. Nothing keeps
	    /// Min at or below Max; if Min exceeds Max, every list fails.
	    /// </summary>
	    int                 m_maxListLength = int.MaxValue;
        
        //--Properties --------------------------------------------
        public int MinListLength
        {
            get { return m_minListLength; }
            set { m_minListLength = value; }
        }
        
        public int MaxListLength
        {
            get { return m_maxListLength; }
            set { m_maxListLength = value; }
        }
        
        //--Schema Validation Methods------------------------------
		/////////////////////////////////////////////////////////////////////////////
		// Validate
		/////////////////////////////////////////////////////////////////////////////
		internal void Validate(string i_name, object i_value)
		{
            if (i_value == null)
            {
                throw new Schema.ValidationException(i_name,"Null value.");
            }
            if (!(i_value is System.Collections.IList))
            {
                throw new Schema.ValidationException(i_name,"Value is not list.");
            }
            System.Collections.IList    t_list = (System.Collections.IList)i_value;
            
            // With bounds 1 and 3, an empty list fails this check and a list of four fails the
            // next.
            if (t_list.Count < m_minListLength)
            {
                throw new Schema.ValidationException(i_name,"Length less than " + m_minListLength);
            }

            if (t_list.Count > m_maxListLength)
            {
                throw new Schema.ValidationException(i_name,"Length greater than " + m_maxListLength);
            }
		}
	} // end of class SchemaList
}
