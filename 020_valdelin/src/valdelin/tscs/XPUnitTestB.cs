using valdelin.ct;
using valdelin.scs;


namespace valdelin.tscs
{
///  <summary>
///  This object is instantiated directly, or derived from and potentally
///  overridden (<see cref="attributes.IsCpp"/>) to implement the object
///  in native C++.  The implementations of all methods and events
///  in the generated class are forwarded to this object.
///  Derived from XPUnitTestB
///  </summary>
///  <remarks>
///  Not yet documented
///  </remarks>
///  <seealso cref="XPUnitTestBSkeleton"/>
public class XPUnitTestB : XPUnitTestBSkeleton
{
    ///  <summary>
    ///  <see cref="XPUnitTestBSkeleton.GetTestStringB_impl"/>
    ///  </summary>
    protected override void GetTestStringB_impl (out string v)
    {
        // Returns the current value of stringVarB, which starts as the schema default until it is
        // set.
        v = stringVarB;
    }
}
}
