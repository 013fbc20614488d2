/*
 * A ClientException subtype; its constructors pass text and an optional id to the base, and one
 * constructor also records a trace string.
 */
namespace valdelin.clcs
{
	public class RemoteException : ClientException
	{
        /// <summary>
        /// Constructor
        /// </summary>
		public RemoteException(string i_text) :
			base(i_text)
		{
		}

        /// <summary>
        /// Constructor
        /// </summary>
        public RemoteException(string i_id, string i_text) :
            base(i_id, i_text)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public RemoteException(string i_id, string i_text, string i_trace) :
            base(i_id, i_text)
        {
            // The trace is assigned only after base(i_id, i_text) has run, and the base
            // constructor never receives it.
            m_trace = i_trace;
        }
	}
}
