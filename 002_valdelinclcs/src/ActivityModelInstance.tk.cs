using System;
using valdelin.clcs;
namespace valdelin.clcs {
// ActivityModelInstance: This class implements the client-side interface
//      for objects of type "ActivityModelInstance".
//
// ********************** WARNING ***********************
// This file is machine-generated.  Do not edit manually
//                or your changes will be lost.
// ******************************************************
//

public class ActivityModelInstance
  : XProtocolObject {

// Sub-class definitions    /*{*/

public class ActivityInstance_List : PropertySubNodeList {
    public ActivityInstance_List(string i_name,
            ClientObjectBase i_container)
      : base(i_name, i_container,
          typeof(ActivityInstance), false, false) { }
    public ActivityInstance this [int i_index]{
        get { return (ActivityInstance)base[i_index]; }
        set { base[i_index] = value; }
    }
    public ActivityInstance[] ToArray() {
        return (ActivityInstance[]) ToArray(typeof(ActivityInstance));
    }

    public void Insert(int i_index, ActivityInstance i_value) {
        base.Insert(i_index, i_value);
    }

    // Add a child to the end of the node list
    public int Add(ActivityInstance i_value) {
        return base.Add(i_value);
    }

    public bool Contains(ActivityInstance i_value) {
        return base.Contains(i_value);
    }

    public int IndexOf(ActivityInstance i_value) {
        return base.IndexOf(i_value);
    }

    public void Remove(ActivityInstance i_value) {
        base.Remove(i_value);
    }

    public ActivityInstance Get(int i_index) {
        return this[i_index];
    }
}

// Metaschema string: /*{*/
// This array contains the metaschema data
public const string _Metaschema =
"<?xml version=\"1.0\" encoding=\"utf-16\"?>\n"
+ "<Node nodeType=\"ActivityModelInstance\" baseType=\"XProtocolObject\">\n"
+ "  <help>\n"
+ "    Container that associates a list of traffic generating\n"
+ "    Activities with a PortGroup network configuration.\n"
+ "    </help>\n"
+ "  <PropertyString>\n"
+ "    <name>portGroupId</name>\n"
+ "    <help>The portGroup name to use for this test model</help>\n"
+ "  </PropertyString>\n"
+ "  <PropertyString>\n"
+ "    <name>activityModelId</name>\n"
+ "    <help>The activityModel name to use for this test model</help>\n"
+ "  </PropertyString>\n"
+ "  <PropertyNodeList nodeType=\"ActivityInstance\">\n"
+ "    <help>\n"
+ "        The list of traffic generating activities associated with this\n"
+ "        ActivityModel. See ActivityInstance object for more info.\n"
+ "        </help>\n"
+ "    <name>activities</name>\n"
+ "  </PropertyNodeList>\n"
+ "</Node>\n"
;
// Schema name strings
public const string k_portGroupId = "portGroupId";
public const string k_activityModelId = "activityModelId";
public const string k_activities = "activities";
// End metaschema string /*}*/

    internal static bool ms_serverInstantiate = false;
    internal static int ms_serverClassVersion = 1;

// Data members: /*{*/
    internal PropertyString m_portGroupId=null;
    internal PropertyString m_activityModelId=null;
    internal ActivityInstance_List m_activities=null;
// End data members /*}*/

// Constructor:/*{*/
// Obtain a new ActivityModelInstance object.
//
public static ActivityModelInstance _Create(ITransactionContext i_context) {
    return (ActivityModelInstance)
        i_context.CreateNewObject(typeof(ActivityModelInstance));
}

// Obtain a reference to a previously existing ActivityModelInstance object.
//
public static ActivityModelInstance _Create(ITransactionContext i_context, long i_objectId) {
    return (ActivityModelInstance)
        i_context.CreateOrGetObject(typeof(ActivityModelInstance), i_objectId);
}

// Internal constructor (for framework use only)
protected ActivityModelInstance(ITransactionContext i_context, long i_objectId) :
 base(i_context, i_objectId)
{ init();}
// Internal initializer (for framework use only)
private void init() {
    m_portGroupId = new PropertyString (k_portGroupId, this,     false);
    m_activityModelId = new PropertyString (k_activityModelId, this,     false);
    m_activities = new ActivityInstance_List(k_activities,
                    this);
}

// Interface properties:/*{*/
public string portGroupId {
    get {
        _Prefetch();
        return m_portGroupId.Value;
    }
    set {
        _Prefetch();
        m_portGroupId.Value = value; }
}

public string activityModelId {
    get {
        _Prefetch();
        return m_activityModelId.Value;
    }
    set {
        _Prefetch();
        m_activityModelId.Value = value; }
}

public ActivityInstance_List activities {
    get {
        _Prefetch();
        return m_activities; }
}

public override string _Schema { get { return _Metaschema; } }

}

}
