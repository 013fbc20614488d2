/*
 * Holds one typed configuration value parsed from text: a plain string, a MAC address, a string
 * array or an integer. The val setter converts incoming text by the type fixed at construction and
 * stores each kind in its own field.
 */
using System;
namespace valdelin.tscs.its
{
    public class Variable
    {
        public enum eType
        {
            kString,
            kMacAddress,
            kStringArray,
            kInt
        }

        private eType m_type; 
        private string m_value;
        private int m_intValue;
        private string [] m_stringListValue;

        public Variable(eType i_type, string i_default)
        {
            m_type = i_type;
            m_value = i_default;
        }

        public Variable(int i_default)
        {
            m_type = eType.kInt;
            m_intValue = i_default;
        }

        /// <summary>
        /// The getter returns only the string field. For kStringArray it reports the construction
        /// default, and for a variable built with the int constructor it returns null; read those
        /// through stringListVal and intVal.
        /// </summary>
        public string val
        {
            get { return m_value; }
            set 
            {
                // The literal '{}' is ignored, so the previous value is kept.
                if(value != "{}")
                {
                    switch(m_type)
                    {
                        case eType.kString:
                        {
                            m_value = value;
                            break;
                        }
                        case eType.kMacAddress:
                        {
                            m_value = value;
                            m_value = m_value.Trim(new char[] {'{', '}'});
                            // Braces are stripped from the ends and spaces become colons, so '{00
                            // 11 22 33 44 55}' becomes '00:11:22:33:44:55'.
                            m_value = m_value.Replace(' ', ':');
                            break;
                        }
                        case eType.kStringArray:
                        {
                            string str = value;

                            str = str.Trim(new char[] {'{', '}'});
                            // Splitting on both comma and space yields empty items between them:
                            // '{a, b}' gives 'a', '' and 'b'.
                            m_stringListValue = str.Split(new char[] {',', ' '});
                            break;
                        }
                        case eType.kInt:
                        {
                            try
                            {
                                m_intValue = Convert.ToInt32(value);
                            }
                            catch(FormatException)
                            {
                                throw new valdelin.ct.ServerException("Variable cannot be converted to Int32. Value: '{0}'",
                                    value);
                            }
                            break;
                        }
                    }
                }
            }
        }

        public int intVal
        {
            get
            {
                return m_intValue;
            }
        }

        public string [] stringListVal
        {
            get { return m_stringListValue; }
        }
    }
}
