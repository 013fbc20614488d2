/*
 * A separate ClientException subtype adding no state; its two constructors pass text, optionally
 * with an id, straight to the base.
 */
namespace valdelin.clcs
{
    public class VersionException : ClientException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public VersionException(string i_text)
            : base(i_text)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public VersionException(string i_id, string i_text)
            : base(i_id, i_text)
        {
        }
    }
}
