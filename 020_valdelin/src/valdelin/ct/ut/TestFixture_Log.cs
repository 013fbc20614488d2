using System;

using NUnit.Framework;

using valdelin.ct;

namespace valdelin.ct.ut
{
	[NUnit.Framework.TestFixture]
	public class TestFixture_Log
	{
    [NUnit.Framework.Test()]
    public void Test_AlwaysSendToConsoleProperty()
    {
        // This stand-alone test case exercises a bug that cause a crash
        // in the Log object when the property was changed inside of a
        // loop between subsequent writes.  The real purpose of the 
        // test is to exercise the property get and set functions.

        Log theLog = new Log();

        bool whatever = true;
        string anotherString = "log-text:";
        // Writes 3000 times and flips AlwaysSendToConsole after every write, so the property
        // changes between every pair of writes.
        for ( int counter = 0; counter < 3000; counter ++ ) {
          anotherString = String.Format(",{0}",counter);
          theLog.Write(anotherString);
          if ( whatever ) whatever = false; else whatever = true;
          theLog.AlwaysSendToConsole = whatever;
        }
    }
  }
}
