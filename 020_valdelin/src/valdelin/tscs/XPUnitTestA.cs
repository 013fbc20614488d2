using System;
using valdelin.ct;
using valdelin.scs;




namespace valdelin.tscs
{
///  <summary>
///  This object is instantiated directly, or derived from and potentally
///  overridden (<see cref="attributes.IsCpp"/>) to implement the object
///  in native C++.  The implementations of all methods and events
///  in the generated class are forwarded to this object.
///  Derived from XPUnitTestA
///  </summary>
///  <remarks>
///  Not yet documented
///  </remarks>
///  <seealso cref="XPUnitTestASkeleton"/>
public class XPUnitTestA : XPUnitTestASkeleton
{
    ///  <summary>
    ///  <see cref="XPUnitTestASkeleton.XPUnitTestASkeleton"/>
    ///  </summary>
    public XPUnitTestA () : base()
    {
        EventBeforeAddReference += new ReferenceChangeHandler(beforeReferenceAdd);
        EventAfterAddReference += new ReferenceChangeHandler(afterReferenceAdd);
        EventBeforeReleaseReference += new ReferenceChangeHandler(beforeReferenceRemove);
        EventAfterReleaseReference += new ReferenceChangeHandler(afterReferenceRemove);
    }

    ///  <summary>
    ///  <see cref="XPUnitTestASkeleton.GetTestStringA_impl"/>
    ///  </summary>
    protected override void GetTestStringA_impl (out string v)
    {
        v = stringVar;
    }

    /// <summary>
    /// Logs before a reference to this node is added, naming the referring node type and property.
    /// </summary>
    private void beforeReferenceAdd (Object i_sender, ReferenceChangeEvent i_event)
    {
      Console.WriteLine("++Before {0} from {1}.{2}", this.GetType().Name, i_event.Referrer.GetType().Name, i_event.PropertyName);
    }

    /// <summary>
    /// After a reference is added this logs the event and then every reference this node now holds.
    /// </summary>
    private void afterReferenceAdd (Object i_sender, ReferenceChangeEvent i_event)
    {
        // The check runs only while RefCount is 1, so the extra node is made for the first
        // reference only and not again when more arrive.
        if (RefCount == 1 && i_event.Referrer is XPUnitTest && i_event.PropertyName == "polymorphicSubNode")
        {   // if this node is the polymorphic subnode of an XPUnitTest node, and has only one
            // reference (from the XPUnitTest parent), then create an XPUnitTestD node
            // and reference it from the secondReference property.
            XPUnitTest xput = (XPUnitTest) i_event.Referrer;
            XPUnitTestD xpd = new XPUnitTestD();
            // The new node is added to the parent's list before it is stored in secondReference,
            // so it already has one referrer when this node takes its own reference.
            xput.subNodeListD.Add(xpd);
            secondReference = xpd;
        }
        // The references are read after the possible change above, so the listing includes any
        // reference that step added.
        ReferenceInfo[] references = GetReferences();
        Console.WriteLine("++After  {0} from {1}.{2}", this.GetType().Name, i_event.Referrer.GetType().Name, i_event.PropertyName);

        foreach (ReferenceInfo i_value in references)
        {
            Console.WriteLine("Reference {0} from {1}.{2}", this.GetType().Name, i_value.Referrer.GetType().Name, i_value.PropertyName);
        }
    }

    private void beforeReferenceRemove (Object i_sender, ReferenceChangeEvent i_event)
    {
      Console.WriteLine("--Before {0} from {1}.{2}", this.GetType().Name, i_event.Referrer.GetType().Name, i_event.PropertyName);
    }

    private void afterReferenceRemove (Object i_sender, ReferenceChangeEvent i_event)
    {
        // Read after the release, so the listing leaves out the reference that was just removed.
        ReferenceInfo[] references = GetReferences();
        Console.WriteLine("--After {0} from {1}.{2}", this.GetType().Name, i_event.Referrer.GetType().Name, i_event.PropertyName);

        foreach (ReferenceInfo i_value in references)
        {
            Console.WriteLine("Reference {0} from {1}.{2}", this.GetType().Name, i_value.Referrer.GetType().Name, i_value.PropertyName);
        }
    }
}
}
