/*
 * Verify checks a condition and, when it is false, throws an AssertException carrying the caller's
 * stack trace; the other overloads forward into the string overload.
 */
using System.Diagnostics;

namespace valdelin.ct
{
    public class Assert
    {

        public class AssertException: ServerException
        {
            internal AssertException( StackTrace i_trace, string i_id, params object[] i_args )
                : base( i_trace, i_id, i_args )
            {
            }
        }

        public static void Verify( bool i_assertion )
        {
            Assert.Verify( i_assertion, "" );
        }

        public static void Verify( bool i_assertion, string i_fmt, params object[] args )
        {
            if ( !i_assertion )
            {
                // The message is formatted only after a failed check, so passing checks never pay
                // for string.Format.
                Assert.Verify( i_assertion, string.Format( i_fmt, args ) );
            }
        }

        public static void Verify( bool i_assertion, string i_additionalText )
        {
            if ( !i_assertion )
            {
                // Skipping one frame leaves out this method, so the trace starts at its caller,
                // which may be another Verify overload.
                StackTrace stack = new StackTrace( 1, true );
                // Always uses the message id "Valdelin.VerificationError", with the caller's text
                // as its only argument.
                throw new AssertException( stack, "Valdelin.VerificationError", i_additionalText );
            }
        }
    }
}
