/*
 * A ClientException subtype adding no state, so catch blocks can single it out; its constructors
 * forward text, optionally with an id, to the base.
 */
namespace valdelin.clcs
{
    public class CommunicationException : ClientException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CommunicationException(string i_text)
            : base(i_text)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CommunicationException(string i_id, string i_text)
            : base(i_id, i_text)
        {
        }
    }
}
