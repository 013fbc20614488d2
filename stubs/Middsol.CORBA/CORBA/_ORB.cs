// Stands in for Middsol.CORBA._ORB of the Middsol ORB: gives the one ORB of the process.
namespace Middsol.CORBA
{
    public class _ORB
    {
        private static Middsol.CORBA.ORB ms_orb = new Middsol.CORBA.ORB();

        public static Middsol.CORBA.ORB ORB()
        {
            return ms_orb;
        }
    }
}
