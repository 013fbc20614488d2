// Stands in for Middsol.CORBA.Any of the Middsol ORB: a value tagged with its TypeCode, written
// and read back through the ORB's own streams.
namespace Middsol.CORBA
{
    public class Any
    {
        private TypeCode m_type;
        private Middsol.CORBA.portable.OutputStream m_value;

        public void type(TypeCode t)
        {
            m_type = t;
            m_value = null;
        }

        /// <summary>
        /// What is written to the returned stream becomes the value of this Any.
        /// </summary>
        public Middsol.CORBA.portable.OutputStream create_output_stream()
        {
            m_value = new Middsol.CORBA.portable.OutputStream();
            return m_value;
        }

        /// <summary>
        /// Reads the value from its start; an Any that holds no value raises BAD_OPERATION.
        /// </summary>
        public Middsol.CORBA.portable.InputStream create_input_stream()
        {
            if (m_value == null)
                throw new BAD_OPERATION("Any holds no value");
            return m_value.create_input_stream();
        }
    }
}
