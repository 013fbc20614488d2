using System;
using valdelin.clcs;
namespace valdelin.clcs {
// ActivityConfig: This class implements the client-side interface
//      for objects of type "ActivityConfig".
//
// ********************** WARNING ***********************
// This file is machine-generated.  Do not edit manually
//                or your changes will be lost.
// ******************************************************
//

// Sub-class definitions    /*{*/

public class ActivityConfig
  : XProtocolObject {

// ActivityObjective data structure:
//
public class ActivityObjective : UdtStruct {

    public const int kVersion = 1;

    public string type {
        get { return m_type; }
        set { m_type = value; } }

    public string units {
        get { return m_units; }
        set { m_units = value; } }

    public double minLoad {
        get { return m_minLoad; }
        set { m_minLoad = value; } }

    public double maxLoad {
        get { return m_maxLoad; }
        set { m_maxLoad = value; } }

    // **** Data members               /*{*/

    internal static int ms_serverClassVersion = 1;

    string m_type = String.Empty;
    string m_units = String.Empty;
    double m_minLoad = 0;
    double m_maxLoad = 0;
    // **** End of member declarations /*}*/
 }

// Vector of ActivityObjectives:
//
public class ActivityObjectiveVector : UdtList {
    // Standard vector constructor
    public ActivityObjectiveVector()
    {}

    // Indexed data element
    public ActivityObjective this [int i_index]{
        get { return (ActivityObjective)InnerList[i_index]; }
        set { InnerList[i_index] = value; }
    }

    // Add an element
    public int Add(ActivityObjective i_value) {
        return InnerList.Add(i_value);
    }

    // Insert an element at a certain position
    public void Insert(int i_index, ActivityObjective i_value) {
        InnerList.Insert(i_index, i_value);
    }

    // Get an indexed element
    public ActivityObjective Get(int i_index) {
        return (ActivityObjective)InnerList[i_index];
    }

    // Make a shallow copy of the elements as an array
    public ActivityObjective[] ToArray() {
        return (ActivityObjective[]) InnerList.ToArray(
            typeof(ActivityObjective));
    }

    // Copy all elements into a shallow copy of the elements in an
    //  existing array
    public void CopyTo(ActivityObjective[] i_array) {
        InnerList.CopyTo(i_array);
    }
    // Copy all elements starting at the given position
    //  in the existing array
    public void CopyTo(ActivityObjective[] i_array, int i_start) {
        InnerList.CopyTo(i_array, i_start);
    }
    // Copy a range of elements starting from the given
    //  position in this vector into the existing
    //  array, at the given start position.
    public void CopyTo(int i_from,
                    ActivityObjective[] i_array, int i_start, int i_count) {
        InnerList.CopyTo(i_from, i_array, i_start, i_count);
    }
    public void AddRange(ActivityObjective[] i_array) {
        InnerList.AddRange(i_array);
    }

    public void InsertRange(int i_index, ActivityObjective[] i_array) {
        InnerList.InsertRange(i_index, i_array);
    }

    public override Type ElementType {
        get { return typeof(ActivityObjective); }
    }
}

// Complete activity data structure:
//
public class Activity : UdtStruct {

    public const int kVersion = 1;

    public string name {
        get { return m_name; }
        set { m_name = value; } }

    public eActivityType type {
        get { return m_type; }
        set { m_type = value; } }

    public string protocol {
        get { return m_protocol; }
        set { m_protocol = value; } }

    public string adapterId {
        get { return m_adapterId; }
        set { m_adapterId = value; } }

    public bool supportsIterations {
        get { return m_supportsIterations; }
        set { m_supportsIterations = value; } }

    public bool supportsRandom {
        get { return m_supportsRandom; }
        set { m_supportsRandom = value; } }

    public bool supportsPendingUsers {
        get { return m_supportsPendingUsers; }
        set { m_supportsPendingUsers = value; } }

    public int minInterval {
        get { return m_minInterval; }
        set { m_minInterval = value; } }

    public ActivityObjectiveVector objectives {
        get { return m_objectives; }
        set { m_objectives = value; } }

    // **** Data members               /*{*/

    internal static int ms_serverClassVersion = 1;

    string m_name = String.Empty;
    eActivityType m_type = eActivityType.kTypeClient;
    string m_protocol = String.Empty;
    string m_adapterId = String.Empty;
    bool m_supportsIterations = false;
    bool m_supportsRandom = false;
    bool m_supportsPendingUsers = false;
    int m_minInterval = 0;
    ActivityObjectiveVector m_objectives = new ActivityObjectiveVector();
    // **** End of member declarations /*}*/
 }

// Vector of Activities:
//
public class ActivityVector : UdtList {
    // Standard vector constructor
    public ActivityVector()
    {}

    // Indexed data element
    public Activity this [int i_index]{
        get { return (Activity)InnerList[i_index]; }
        set { InnerList[i_index] = value; }
    }

    // Add an element
    public int Add(Activity i_value) {
        return InnerList.Add(i_value);
    }

    // Insert an element at a certain position
    public void Insert(int i_index, Activity i_value) {
        InnerList.Insert(i_index, i_value);
    }

    // Get an indexed element
    public Activity Get(int i_index) {
        return (Activity)InnerList[i_index];
    }

    // Make a shallow copy of the elements as an array
    public Activity[] ToArray() {
        return (Activity[]) InnerList.ToArray(
            typeof(Activity));
    }

    // Copy all elements into a shallow copy of the elements in an
    //  existing array
    public void CopyTo(Activity[] i_array) {
        InnerList.CopyTo(i_array);
    }
    // Copy all elements starting at the given position
    //  in the existing array
    public void CopyTo(Activity[] i_array, int i_start) {
        InnerList.CopyTo(i_array, i_start);
    }
    // Copy a range of elements starting from the given
    //  position in this vector into the existing
    //  array, at the given start position.
    public void CopyTo(int i_from,
                    Activity[] i_array, int i_start, int i_count) {
        InnerList.CopyTo(i_from, i_array, i_start, i_count);
    }
    public void AddRange(Activity[] i_array) {
        InnerList.AddRange(i_array);
    }

    public void InsertRange(int i_index, Activity[] i_array) {
        InnerList.InsertRange(i_index, i_array);
    }

    public override Type ElementType {
        get { return typeof(Activity); }
    }
}

// Grouping of multiple activities withing a single structure
// for specific selection:
//
public class ActivityModel : UdtStruct {

    public const int kVersion = 1;

    public string name {
        get { return m_name; }
        set { m_name = value; } }

    public eActivityType type {
        get { return m_type; }
        set { m_type = value; } }

    public ActivityVector activities {
        get { return m_activities; }
        set { m_activities = value; } }

    // **** Data members               /*{*/

    internal static int ms_serverClassVersion = 1;

    string m_name = String.Empty;
    eActivityType m_type = eActivityType.kTypeClient;
    ActivityVector m_activities = new ActivityVector();
    // **** End of member declarations /*}*/
 }

//
// Vector of ActivityModel
public class ActivityModelVector : UdtList {
    // Standard vector constructor
    public ActivityModelVector()
    {}

    // Indexed data element
    public ActivityModel this [int i_index]{
        get { return (ActivityModel)InnerList[i_index]; }
        set { InnerList[i_index] = value; }
    }

    // Add an element
    public int Add(ActivityModel i_value) {
        return InnerList.Add(i_value);
    }

    // Insert an element at a certain position
    public void Insert(int i_index, ActivityModel i_value) {
        InnerList.Insert(i_index, i_value);
    }

    // Get an indexed element
    public ActivityModel Get(int i_index) {
        return (ActivityModel)InnerList[i_index];
    }

    // Make a shallow copy of the elements as an array
    public ActivityModel[] ToArray() {
        return (ActivityModel[]) InnerList.ToArray(
            typeof(ActivityModel));
    }

    // Copy all elements into a shallow copy of the elements in an
    //  existing array
    public void CopyTo(ActivityModel[] i_array) {
        InnerList.CopyTo(i_array);
    }
    // Copy all elements starting at the given position
    //  in the existing array
    public void CopyTo(ActivityModel[] i_array, int i_start) {
        InnerList.CopyTo(i_array, i_start);
    }
    // Copy a range of elements starting from the given
    //  position in this vector into the existing
    //  array, at the given start position.
    public void CopyTo(int i_from,
                    ActivityModel[] i_array, int i_start, int i_count) {
        InnerList.CopyTo(i_from, i_array, i_start, i_count);
    }
    public void AddRange(ActivityModel[] i_array) {
        InnerList.AddRange(i_array);
    }

    public void InsertRange(int i_index, ActivityModel[] i_array) {
        InnerList.InsertRange(i_index, i_array);
    }

    public override Type ElementType {
        get { return typeof(ActivityModel); }
    }
}
// Enumeration declarations        /*{*/
public enum eActivityType {
    kTypeClient,    // Client based application protocol
    kTypeServer,    // Server based appication protocol
};
// End enumeration declarations   /*}*/

// This array contains the metaschema data
public const string _Metaschema =
"<?xml version=\"1.0\" encoding=\"utf-16\"?>\n"
+ "<Node nodeType=\"ActivityConfig\" baseType=\"XProtocolObject\">\n"
+ "  <Struct name=\"ActivityObjective\" "
+ "version=\"1\">\n"
+ "    <Member name=\"type\" type=\"string\" version=\"1\" />\n"
+ "    <Member name=\"units\" type=\"string\" version=\"1\" "
+ "/>\n"
+ "    <Member name=\"minLoad\" type=\"double\" "
+ "version=\"1\" />\n"
+ "    <Member name=\"maxLoad\" type=\"double\" "
+ "version=\"1\" />\n"
+ "  </Struct>\n"
+ "  <List name=\"ActivityObjectiveVector\""
+ " type=\"ActivityConfig.ActivityObjective\" "
+ "version=\"1\" />\n"
+ "  <Enum name=\"eActivityType\">\n"
+ "    <Choices>\n"
+ "      <Choice symbol=\"kTypeClient\" value=\"0\" />\n"
+ "      <Choice symbol=\"kTypeServer\" value=\"1\" />\n"
+ "    </Choices>\n"
+ "  </Enum>\n"
+ "  <Struct name=\"Activity\" version=\"1\">\n"
+ "    <Member name=\"name\" type=\"string\" version=\"1\""
+ " />\n"
+ "    <Member name=\"type\" type=\"ActivityConfig."
+ "eActivityType\" version=\"1\" />\n"
+ "    <Member name=\"protocol\" type=\"string\" "
+ "version=\"1\" />\n"
+ "    <Member name=\"adapterId\" type=\"string\" "
+ "version=\"1\" />\n"
+ "    <Member name=\"supportsIterations\" "
+ "type=\"bool\" version=\"1\" />\n"
+ "    <Member name=\"supportsRandom\" type=\"bool\" "
+ "version=\"1\" />\n"
+ "    <Member name=\"supportsPendingUsers\" "
+ "type=\"bool\" version=\"1\" />\n"
+ "    <Member name=\"minInterval\" type=\"int32\" "
+ "version=\"1\" />\n"
+ "    <Member name=\"objectives\" type=\"ActivityConfig"
+ ".ActivityObjectiveVector\" version=\"1\" />\n"
+ "  </Struct>\n"
+ "  <List name=\"ActivityVector\" "
+ "type=\"ActivityConfig.Activity\" version=\"1\" "
+ "/>\n"
+ "  <Struct name=\"ActivityModel\" version=\"1\">\n"
+ "    <Member name=\"name\" type=\"string\" version=\"1\""
+ " />\n"
+ "    <Member name=\"type\" type=\"ActivityConfig."
+ "eActivityType\" version=\"1\" />\n"
+ "    <Member name=\"activities\" type=\"ActivityConfig."
+ "ActivityVector\" version=\"1\" />\n"
+ "  </Struct>\n"
+ "  <List name=\"ActivityModelVector\" "
+ "type=\"ActivityConfig.ActivityModel\" "
+ "version=\"1\" />\n"
+ "</Node>\n"
;
    internal static bool ms_serverInstantiate = false;
    internal static int ms_serverClassVersion = 1;

// Constructor:/*{*/
// Obtain a new ActivityConfig object.
//
public static ActivityConfig _Create(ITransactionContext i_context) {
    return (ActivityConfig)
        i_context.CreateNewObject(typeof(ActivityConfig));
}

// Obtain a reference to a previously existing ActivityConfig object.
//
public static ActivityConfig _Create(ITransactionContext i_context, long i_objectId) {
    return (ActivityConfig)
        i_context.CreateOrGetObject(typeof(ActivityConfig), i_objectId);
}

// Internal constructor (for framework use only)
protected ActivityConfig(ITransactionContext i_context, long i_objectId) :
 base(i_context, i_objectId)
{ init();}
// Internal initializer (for framework use only)
private void init() {
}

// Interface properties:/*{*/
public override string _Schema { get { return _Metaschema; } }

}}
