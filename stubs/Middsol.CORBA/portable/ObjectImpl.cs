// Stands in for Middsol.CORBA.portable.ObjectImpl of the Middsol ORB: the base of the generated
// stubs; its calls go to the Delegate that holds the target's address.
namespace Middsol.CORBA.portable
{
    public abstract class ObjectImpl : Middsol.CORBA.Object
    {
        private Delegate m_delegate;

        public abstract string[] _ids();

        public Delegate _get_delegate()
        {
            return m_delegate;
        }

        public void _set_delegate(Delegate d)
        {
            m_delegate = d;
        }

        public bool _is_a(string repositoryId)
        {
            return target().is_a(repositoryId);
        }

        public bool _is_equivalent(Middsol.CORBA.Object other)
        {
            ObjectImpl reference = other as ObjectImpl;
            return reference != null && reference._get_delegate() != null &&
                   target().equivalent(reference._get_delegate());
        }

        public OutputStream _request(string operation, bool responseExpected)
        {
            return target().request(operation, responseExpected);
        }

        public InputStream _invoke(OutputStream output)
        {
            return target().invoke(output);
        }

        /// <summary>
        /// Replies are plain buffers, so there is nothing to hand back.
        /// </summary>
        public void _releaseReply(InputStream input)
        {
        }

        private Delegate target()
        {
            if (m_delegate == null)
                throw new Middsol.CORBA.BAD_OPERATION("Object reference has no delegate");
            return m_delegate;
        }
    }
}
