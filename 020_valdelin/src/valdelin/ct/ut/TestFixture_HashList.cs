/*
 * Checks that a HashList read through an integer position returns values in insertion order, not
 * key order. The string keys are not alphabetical and the integer keys not ascending, yet the
 * expected "123" and "3421" follow the Add calls. Clear must empty the list so the second pass
 * starts fresh.
 */
using System;

using NUnit.Framework;

using valdelin.ct;
using valdelin.ct.EventSystem;

namespace valdelin.ct.ut
{
	[NUnit.Framework.TestFixture]
	public class TestFixture_HashList
	{
    [NUnit.Framework.Test()]
    public void Test_Basic()
    {
      HashList hlist = new HashList();
      hlist.Add("ZZZ First", 1);
      hlist.Add("FOO Second", 2);
      hlist.Add("BARRRRRRRRRR Third", 3);
      String actual = "";
      String expected = "123";
      String msg = "???";
      for (int i = 0; i < hlist.Count; i++)
      {
        actual += hlist[i];
      }
      NUnit.Framework.Assert.AreEqual(expected, actual, msg);
      hlist.Clear();
      expected = "3421";
      actual = "";
      // Integer keys: numeric key order would give "4312", so "3421" confirms positions follow the
      // Add calls.
      hlist.Add(9999, 3);
      hlist.Add(7777, 4);
      hlist.Add(666666, 2);
      hlist.Add(55555, 1);
      for (int i = 0; i < hlist.Count; i++)
      {
        actual += hlist[i];
      }
      NUnit.Framework.Assert.AreEqual(expected, actual, msg);
    }

  }

}
