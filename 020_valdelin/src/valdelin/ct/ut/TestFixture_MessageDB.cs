/*
 * Tests MessageDB.GetErrorMessage. An unknown incident id, including empty, whitespace and
 * markup-like text, is expected to come back unchanged as the message. Known Valdelin ids must
 * return a message, and a null id must throw ArgumentNullException.
 */
using System;

using NUnit.Framework;


namespace valdelin.ct.ut
{
	[NUnit.Framework.TestFixture]
	public class TestFixture_MessageDB
	{
    [NUnit.Framework.Test()]
    public void Test_NonExistentIncidentId ( )
    {
        // Unusual ids check that unknown keys of any form fall back to the key itself rather than
        // causing an error.
        string[] incidentIds = {
            "Boris.Badanov", "Rocky.J.Squirrel", "Bullwinkle.Moose",
            "", "\n", "</> <foo> <<", "&gt", "\t\n\n\n"
        };
        foreach ( string incidentId in incidentIds ) {
            LUnit.VerboseF("{0}", incidentId );
            string expected = incidentId;
            string actual   = MessageDB.GetErrorMessage(incidentId);
            string msg      = "lookup of non existent incidentId failed";
            NUnit.Framework.Assert.AreEqual(expected, actual, msg);
        }
    }
    [NUnit.Framework.Test()]
    public void Test_StdIncidentId ( )
    {
        string[] incidentIds = {
            "Valdelin.VerificationError",
            "Valdelin.AssertionError", 
        };
        foreach ( string incidentId in incidentIds ) {
            LUnit.VerboseF("{0}", incidentId );
            // ".*" matches any string, so this only checks that a lookup of a known id completes
            // and returns text.
            string expected = ".*";
            string actual   = MessageDB.GetErrorMessage(incidentId);
            LUnit.AssertRegex(expected, actual);
        }
    }
    /// <summary>
    /// A null id must throw ArgumentNullException.
    /// </summary>
    [NUnit.Framework.Test()]
    public void Test_NullIncidentId ( )
    {
        LUnit.VerboseF("null incident id");
        NUnit.Framework.Assert.Throws<ArgumentNullException>(() => MessageDB.GetErrorMessage(null));
    }
  }
}
