// Stands in for Middsol.CORBA.portable.ApplicationException of the Middsol ORB: a user exception
// in a reply; the stub reads it with the exception's helper from getInputStream.
namespace Middsol.CORBA.portable
{
    public class ApplicationException : System.Exception
    {
        private string m_id;
        private InputStream m_input;

        public ApplicationException(string id, InputStream input) : base(id)
        {
            m_id = id;
            m_input = input;
        }

        public string getId()
        {
            return m_id;
        }

        /// <summary>
        /// Positioned at the exception's start, its repository id, as the helpers' read expects.
        /// </summary>
        public InputStream getInputStream()
        {
            return m_input;
        }
    }
}
