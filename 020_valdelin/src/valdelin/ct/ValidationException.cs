using System;

namespace valdelin.ct
{
    /// <summary>
    /// A subclass of ServerException that can be thrown when multiple pre-conditions need/can to be
    /// verified.
    /// </summary>
    public class ValidationException: ServerException
    {
        public ValidationException()
        {
            // Only this constructor sets a default text; Add later overwrites it with the text of
            // the latest message.
            m_text = "Validation Error";
        }

        public ValidationException( string i_id, params object[] i_args )
            : base( i_id, i_args )
        {
        }

        /// <summary>
        /// Returns true if there are no validation messages in this objecy
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            // Callers can collect messages and throw only when this is false.
            return m_statusInfo.Count == 0;
        }

        /// <summary>
        /// Support for logging construction of this object. Intended more for unit tests
        /// </summary>
        static public bool logValidationConstructions
        {
            get { return ms_logValidationConstructions; }
            set { ms_logValidationConstructions = value; }
        }
        /// <summary>
        /// Static, so the setting is shared by every instance in the process.
        /// </summary>
        static bool ms_logValidationConstructions = false;

        public void Add( string i_origin, string i_id, params object[] i_args )
        {
            // Messages added without a severity are recorded as kError.
            Add( ServerException.eSeverity.kError, i_origin, i_id, i_args );
        }

        //------------------------------ Add --------------------------------------
        /// <summary>
        /// Adds validation messages to this instance.
        /// </summary>
        /// <param name="i_id">Message ID as found in messages.txt</param>
        /// <param name="i_args">Arguments as necessary for the msg format specified by the ID</param>
        public void Add( ServerException.eSeverity i_severity, string i_origin, string i_id, params object[] i_args )
        {
            // m_text always ends up holding the text of the most recently added message, while
            // every message is kept in m_statusInfo.
            m_text = MessageDB.GetErrorMessage( i_id );
            m_text = expandMessageText( m_text, i_args );

            // Each message is stamped with the local time at which it was added.
            ServerException.Status s = new ServerException.Status( i_id, i_severity, i_origin, DateTime.Now, m_text, i_args );
            m_statusInfo.Add( s );
        }
    }
}
