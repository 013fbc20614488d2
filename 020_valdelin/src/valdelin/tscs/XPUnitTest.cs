/*
 * Implements the unit-test node's behaviour by overriding the skeleton's _impl hooks. The getter
 * hooks copy stringVar, intVar, boolVar or doubleVar into their out parameters, and the string
 * setter assigns stringVar. The event hooks raise MySimpleEvent or MyEvent. The obsolete
 * properties forward to private helpers that read private fields, and two of those helpers build
 * their backing object lazily on the first read.
 */
using System;
using System.Collections;
using valdelin.ct;
using valdelin.scs;


namespace valdelin.tscs
{
///  <summary>
///  This object is instantiated directly, or derived from and potentally
///  overridden (<see cref="attributes.IsCpp"/>) to implement the object
///  in native C++.  The implementations of all methods and events
///  in the generated class are forwarded to this object.
///  The generated class for unit test
///  </summary>
///  <remarks>
///  Not yet documented
///  </remarks>
///  <seealso cref="XPUnitTestSkeleton"/>
public class XPUnitTest: XPUnitTestSkeleton
    {

        protected override void GetTestString_impl (out string v)
        {
            v = stringVar;
        }

        protected override void SetTestString_impl (string v)
        {
            stringVar = v;
        }

        protected override void GetTestInt_impl (out Int64 v)
        {
            v = intVar;
        }

        protected override void GetTestBool_impl (out bool v)
        {
            v = boolVar;
        }

        protected override void GetTestDouble_impl (out double v)
        {
            v = doubleVar;
        }

        protected override void TestSimpleEvent_impl (string i_aString)
        {
            MySimpleEvent.Invoke(i_aString);
        }

        protected override void TestEventNoArgs_impl()
        {
            eUnitTestEnum e = eUnitTestEnum.kSymbol1;

            // Fires MyEvent with fixed sample values in parameter order: 0, 1, 2 and 3 for the
            // integer widths, false, 9.9, a fixed string, a ten-byte array whose bytes are all
            // zero, kSymbol1, and a newly constructed struct and list.
            MyEvent.Invoke(0, 1, 2, 3, false, 9.9, "Rocky and Bullwinkle", new Byte[10], e, new UnitTestStruct(), new UnitTestList());
        }   
    
        ///  <summary>
        ///  Test event firing action <c>TestEvent</c>
        ///  </summary>
        protected override void TestEvent_impl (sbyte anInt8, short anInt16, int anInt32, long anInt64, bool aBool, double aDouble, string aString, Byte[] anOctets, eUnitTestEnum anEnum, UnitTestStruct aStruct, UnitTestList aList)
        {
            // Passes every argument through unchanged and in the same order, so listeners receive
            // exactly what the caller supplied.
            MyEvent.Invoke(anInt8, anInt16, anInt32, anInt64, aBool, aDouble, aString, anOctets, anEnum, aStruct, aList);
        }

    private bool m_boolValueInternal = false;
    /// <summary>
    /// Starts as the empty string, so obsoleteString reads return "" rather than null until a value
    /// is set.
    /// </summary>
    private string _realString = "";

    private bool get_boolVar_impl ()
    {
        return m_boolValueInternal;
    }


    private void set_boolVar_impl (bool i_value)
    {
        m_boolValueInternal = i_value;
    }

    private string get_obsoleteString_impl ()
    {
        return _realString;
    }


    private void set_obsoleteString_impl (string i_value)
    {
        _realString = i_value;
    }

    private PropertyStringList get_obsoleteStringList_impl ()
    {
        return stringListBehindObsoleteStringList;
    }


    /// <summary>
    /// Both caches stay null until their getter first runs.
    /// </summary>
    private MAIXPUnitTestOList m_subNodeListObs = null;
    private XPUnitTestO m_subNodeBehindObsoleteNode = null;

    private MAIXPUnitTestOList get_obsoleteSubNodeList_impl ()
    {
        // The list is built only on the first call. Later calls return the same instance, so items
        // added to it persist.
        if (m_subNodeListObs == null)
        {
            // The metaschema's property map is keyed by property name. The "obsoleteSubNodeList"
            // entry is cast to Schema to describe the new list, and this node is passed along with
            // it.
            SortedList sl = ms_metaSchema.GetPropertyMap();
            m_subNodeListObs = new MAIXPUnitTestOList((Schema)sl["obsoleteSubNodeList"], this);
        }
        return m_subNodeListObs;
    }


    private XPUnitTestO get_obsoleteSubNode_impl ()
    {
        // Creates a default XPUnitTestO on the first read. If null is stored through
        // set_obsoleteSubNode_impl, the next read creates a fresh node instead of returning null.
        if (m_subNodeBehindObsoleteNode == null)
        {
            m_subNodeBehindObsoleteNode = new XPUnitTestO();
        }
        return m_subNodeBehindObsoleteNode;
    }


    private void set_obsoleteSubNode_impl (XPUnitTestO value)
    {
        m_subNodeBehindObsoleteNode = value;
    }

    #region Properties

  ///  <summary>
  ///  <c>XPUnitTest.obsoleteStringList</c> property
  ///  </summary>
  [ SerializableProperty () ]
  [ System.Obsolete ("obsolete string list", false) ]
  public override PropertyStringList obsoleteStringList
  {
    get {
        return get_obsoleteStringList_impl ();
    }
  }

  ///  <summary>
  ///  <c>XPUnitTest.obsoleteString</c> property
  ///  </summary>
  [ SerializableProperty () ]
  [ System.Obsolete ("obsolete string", false) ]
  public override string obsoleteString
  {
    get {
        return get_obsoleteString_impl ();
    }
    set {
        set_obsoleteString_impl (value);
    }
  }

  ///  <summary>
  ///  <c>XPUnitTest.obsoleteSubNode</c> property
  ///  </summary>
  [ SerializableProperty () ]
  [ System.Obsolete ("obsolete node", false) ]
  public override XPUnitTestO obsoleteSubNode
  {
    get {
        return get_obsoleteSubNode_impl ();
    }
  }

  ///  <summary>
  ///  <c>XPUnitTest.obsoleteSubNodeList</c> property
  ///  </summary>
  [ SerializableProperty () ]
  [ System.Obsolete ("obsolete PropertyNode of type XPUnitTestO", false) ]
  public override MAIXPUnitTestOList obsoleteSubNodeList
  {
    get {
        return get_obsoleteSubNodeList_impl ();
    }
  }

    #endregion Properties
}
}
