// Stands in for Middsol.PortableServer.POA of the Middsol ORB: activates servants under object
// ids (ASCII object keys) in the ORB's table and gives their references.
using System.Text;

namespace Middsol.PortableServer
{
    public class POA
    {
        private Middsol.CORBA.ORB m_orb;

        internal POA(Middsol.CORBA.ORB orb)
        {
            m_orb = orb;
        }

        public byte[] activate_object(Servant servant)
        {
            return Encoding.ASCII.GetBytes(m_orb.activate(this, servant, null));
        }

        /// <summary>
        /// A fixed id gives a reference that can be written as a corbaloc string.
        /// </summary>
        public void activate_object_with_id(byte[] id, Servant servant)
        {
            m_orb.activate(this, servant, Encoding.ASCII.GetString(id));
        }

        public void deactivate_object(byte[] oid)
        {
            m_orb.deactivate(Encoding.ASCII.GetString(oid));
        }

        public Middsol.CORBA.Object servant_to_reference(Servant servant)
        {
            return m_orb.reference(this, servant);
        }
    }
}
