/*
 * Schema for text properties. Validate rejects null, takes the value's ToString, and checks its
 * length against MinLength and MaxLength. When RegExpression is non-empty, it also requires the
 * whole string to match that pattern, reporting RegExpError as the message. Default is stored but
 * not read by Validate.
 */
using System.Text.RegularExpressions;

namespace valdelin.scs
{	
	public class SchemaString : Schema
	{
	    //--Member Data -------------------------------------------
	    int                 m_minLength = 0;
	    int                 m_maxLength = int.MaxValue;
	    string              m_regExpression = string.Empty;
	    string              m_regExpError = string.Empty;
	    /// <summary>
	    /// Unlike the other fields this starts null, so Default returns null until it is set.
	    /// </summary>
	    string              m_default;
		
		//--Overrides ---------------------------------------------
        public override Schema.eType GetSchemaType() { return Schema.eType.kString; }
        
        //--Properties --------------------------------------------
        public int MinLength
        {
            get { return m_minLength; }
            set { m_minLength = value; }
        }
        
        public int MaxLength
        {
            get { return m_maxLength; }
            set { m_maxLength = value; }
        }
        
        public string RegExpression
        {
            get { return m_regExpression; }
            set { m_regExpression = value; }
        }

        public string RegExpError
        {
            get { return m_regExpError; }
            set { m_regExpError = value; }
        }

        public string Default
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
            
            // Any object is accepted by converting it with ToString, so the number 42 is checked
            // as "42".
            string strValue = i_value.ToString();
            if (strValue.Length < m_minLength)
            {
                throw new Schema.ValidationException(PropertyName,"Length less than " + m_minLength);
            }

            if (strValue.Length > m_maxLength)
            {
                throw new Schema.ValidationException(PropertyName,"Length greater than " + m_maxLength);
            }
            
            if (RegExpression.Length != 0)
            {
                // Wrapping the pattern in \A(?: ... )\z anchors it at both ends, and alternation
                // inside the pattern cannot escape those anchors. So "ab" passes the pattern
                // "a|ab" only through the whole-string alternative. The regex is built on every
                // call.
                Match   t_matchResult = Regex.Match(strValue,"\\A(?:" + RegExpression + ")\\z");
                if (!t_matchResult.Success || t_matchResult.Length != strValue.Length)
                {
                    throw new Schema.ValidationException(PropertyName,RegExpError);
                }
            }
		}
	} // end of class SchemaString
}
