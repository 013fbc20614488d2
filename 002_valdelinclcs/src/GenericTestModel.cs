using System;

namespace valdelin.clcs
{
/// <summary>Client-side binding for "GenericTestModel" schema type.</summary>
public class GenericTestModel: Test
{
	/// <summary>Static routine used by ITransactionContext methods to create a new object instance</summary>
	public static GenericTestModel _Create(ITransactionContext i_context)
	{
		// The context creates the object, so the constructor stays protected and callers use
		// _Create.
		return (GenericTestModel) i_context.CreateNewObject (typeof(GenericTestModel));
	}
	/// <summary>Static routine used by ITransactionContext methods to retrieve an existing object instance</summary>
	public static GenericTestModel _Create(ITransactionContext i_context, long i_objectId)
	{
		// This returns the existing proxy for i_objectId if the context already has one, otherwise
		// it creates one.
		return (GenericTestModel) i_context.CreateOrGetObject (typeof(GenericTestModel), i_objectId);
	}
	/// <summary>
	/// List of PortGroup objects held by a test.
	/// </summary>
	public class PortGroup_List : PropertySubNodeList
	{
		/// <summary>Construct the list for the named property of a container</summary>
		public PortGroup_List (string i_name, ClientObjectBase i_container)
			: base (i_name, i_container, typeof(PortGroup), false, false)
		{
		}
		/// <summary>Subscript operator to access contained items within container</summary>
		public new PortGroup this [int i_index]
		{
			get { return (PortGroup) base [i_index]; }
			set { base [i_index] = value; }
		}
		/// <summary>Return a array of items suitable for iteration</summary>
		public PortGroup [] ToArray()
		{
			// The typed ToArray asks the base for an array of the element type, so the cast to
			// PortGroup[] holds.
			return (PortGroup []) ToArray (typeof(PortGroup));
		}
		/// <summary>Insert a value in a list</summary>
		public void Insert (int i_index, PortGroup i_value)
		{
			base.Insert (i_index, i_value);
		}
		/// <summary>Add a value to a list</summary>
		public int Add (PortGroup i_value)
		{
			// The explicit upcast selects the base Add(ClientObjectBase) instead of recursing into
			// this overload.
			return base.Add (i_value);
		}
		/// <summary>Check whether a value is in a list</summary>
		public bool Contains (PortGroup i_value)
		{
			return base.Contains (i_value);
		}
		/// <summary>Get the position of a value in a list</summary>
		public int IndexOf (PortGroup i_value)
		{
			return base.IndexOf (i_value);
		}
		/// <summary>Remove a value from a list</summary>
		public void Remove (PortGroup i_value)
		{
			base.Remove (i_value);
		}
		/// <summary>Get the nth item from the list</summary>
		public PortGroup Get (int i_index)
		{
			// Goes through the typed indexer, so a wrong-typed item throws InvalidCastException
			// here.
			return this [i_index];
		}
	}
	/// <summary>
	/// List of GenericStatSource objects held by a test.
	/// </summary>
	public class GenericStatSource_List : PropertySubNodeList
	{
		/// <summary>Construct the list for the named property of a container</summary>
		public GenericStatSource_List (string i_name, ClientObjectBase i_container)
			: base (i_name, i_container, typeof(GenericStatSource), true, false)
		{
		}
		/// <summary>Subscript operator to access contained items within container</summary>
		public new GenericStatSource this [int i_index]
		{
			get { return (GenericStatSource) base [i_index]; }
			set { base [i_index] = value; }
		}
		/// <summary>Return a array of items suitable for iteration</summary>
		public GenericStatSource [] ToArray()
		{
			return (GenericStatSource []) ToArray (typeof(GenericStatSource));
		}
		/// <summary>Insert a value in a list</summary>
		public void Insert (int i_index, GenericStatSource i_value)
		{
			base.Insert (i_index, i_value);
		}
		/// <summary>Add a value to a list</summary>
		public int Add (GenericStatSource i_value)
		{
			return base.Add (i_value);
		}
		/// <summary>Check whether a value is in a list</summary>
		public bool Contains (GenericStatSource i_value)
		{
			return base.Contains (i_value);
		}
		/// <summary>Get the position of a value in a list</summary>
		public int IndexOf (GenericStatSource i_value)
		{
			return base.IndexOf (i_value);
		}
		/// <summary>Remove a value from a list</summary>
		public void Remove (GenericStatSource i_value)
		{
			base.Remove (i_value);
		}
		/// <summary>Get the nth item from the list</summary>
		public GenericStatSource Get (int i_index)
		{
			return this [i_index];
		}
	}
	/// <summary>
	/// List of ActivityModelInstance objects held by a test.
	/// </summary>
	public class ActivityModelInstance_List : PropertySubNodeList
	{
		/// <summary>Construct the list for the named property of a container</summary>
		public ActivityModelInstance_List (string i_name, ClientObjectBase i_container)
			: base (i_name, i_container, typeof(ActivityModelInstance), false, false)
		{
		}
		/// <summary>Subscript operator to access contained items within container</summary>
		public new ActivityModelInstance this [int i_index]
		{
			get { return (ActivityModelInstance) base [i_index]; }
			set { base [i_index] = value; }
		}
		/// <summary>Return a array of items suitable for iteration</summary>
		public ActivityModelInstance [] ToArray()
		{
			return (ActivityModelInstance []) ToArray (typeof(ActivityModelInstance));
		}
		/// <summary>Insert a value in a list</summary>
		public void Insert (int i_index, ActivityModelInstance i_value)
		{
			base.Insert (i_index, i_value);
		}
		/// <summary>Add a value to a list</summary>
		public int Add (ActivityModelInstance i_value)
		{
			return base.Add (i_value);
		}
		/// <summary>Check whether a value is in a list</summary>
		public bool Contains (ActivityModelInstance i_value)
		{
			return base.Contains (i_value);
		}
		/// <summary>Get the position of a value in a list</summary>
		public int IndexOf (ActivityModelInstance i_value)
		{
			return base.IndexOf (i_value);
		}
		/// <summary>Remove a value from a list</summary>
		public void Remove (ActivityModelInstance i_value)
		{
			base.Remove (i_value);
		}
		/// <summary>Get the nth item from the list</summary>
		public ActivityModelInstance Get (int i_index)
		{
			return this [i_index];
		}
	}
	/// <summary>
	/// A StringVector is an unordered list of strings.
	/// </summary>
	public class StringVector : UdtList
	{
		/// <summary>Subscript operator to access contained items within container</summary>
		public string this [int i_index] 
		{
			get { return (string) InnerList [i_index];  }
			set { InnerList [i_index] = value; }
		}
		/// <summary>Add a value to a list</summary>
		public new int Add (string i_value)
		{
			// new hides the base Add with a string-only version. A call through a UdtList
			// reference still reaches the base method.
			return base.InnerList.Add (i_value);
		}
		/// <summary>Insert a value in a list</summary>
		public void Insert (int i_index, string i_value)
		{
			InnerList.Insert (i_index, i_value);
		}
		/// <summary>Get the nth item from the UdtList</summary>
		public string Get (int i_index)
		{
			return (string) InnerList [i_index];
		}
		/// <summary>Return a array of items suitable for iteration</summary>
		public string [] ToArray()
		{
			// Copies into a typed string array. A non-string item stored through InnerList would
			// make this throw.
			return (string[]) InnerList.ToArray (typeof (string));
		}
		/// <summary>Copy list elements to array</summary>
		public void CopyTo (string [] i_array)
		{
			InnerList.CopyTo (i_array);
		}
		/// <summary>Copy list elements to array</summary>
		public void CopyTo (string [] i_array, int i_start)
		{
			InnerList.CopyTo (i_array, i_start);
		}
		/// <summary>Copy list elements to array</summary>
		public void CopyTo (int i_from, string [] i_array, int i_start, int i_count)
		{
			InnerList.CopyTo (i_from, i_array, i_start, i_count);
		}
		/// <summary>Add set of items to a list</summary>
		public void AddRange (string [] i_array)
		{
			InnerList.AddRange (i_array);
		}
		/// <summary>Insert a set of items to a list</summary>
		public void InsertRange (int i_index, string [] i_array)
		{
			InnerList.InsertRange (i_index, i_array);
		}
		/// <summary>
		/// UdtList uses ElementType to know the items are strings when it serialises or converts
		/// the list.
		/// </summary>
		public override Type ElementType
		{
			get { return typeof(string); }
		}
	}
	/// <summary>The general states that a test can pass though during it's lifetime.
	/// </summary>
	public enum eEventType
	{
		/// <summary>
		/// Values 0 to 11 are implicit and must stay in the same order as the schema Choices.
		/// </summary>
		kFsmEnteredStateUnconfigured,
		kFsmEnteredStateRebootPorts,
		kFsmEnteredStateTakeOwnership,
		kFsmEnteredStateReset,
		kFsmEnteredStateDodPackagesLoadStack,
		kFsmEnteredStateDodPackagesUnloadStack,
		kFsmEnteredStateConfigured,
		kFsmEnteredStateConfigStack,
		kFsmEnteredStatePostConfigStack,
		kFsmEnteredStateDeconfigStack,
		kFsmEnteredStateReleaseOwnership,
		kFsmEnteredStateOther,
		/// <summary>
		/// Value 12 is skipped, so the explicit 13 keeps the following members at 13, 14 and 15, in
		/// step with the Choice values in the metaschema. The numeric values cross the wire, so
		/// members must not be reordered.
		/// </summary>
		kFsmEnteredRunStateGratArp = 13,
		kFsmEnteredRunStateWaitLinkUp,
		kFsmEnteredRunStateConfigured
	};
	/// <summary>The event information that is delivered with test model SystemEvents.
	/// </summary>
	public class EventData : UdtStruct
	{
		/// <summary>
		/// The version number associated with this data type.
		/// </summary>
		public const int kVersion = 1;
		/// <summary>
		/// The version of this struct that the server side reports. kVersion is what this client
		/// was built against.
		/// </summary>
		internal static int ms_serverClassVersion = 1;
		/// <summary>
		/// The default is the first state, value 0.
		/// </summary>
		eEventType m_eventType = eEventType.kFsmEnteredStateUnconfigured;
		/// <summary>The type of event being delivered, e.g., 'kFsmEnteredStateDeconfigStack'
		/// </summary>
		public eEventType eventType
		{
			get { return m_eventType; }
			set { m_eventType = value; }
		}
	}
	/// <summary>The data block used to deliver general system events generated by this test.
	/// </summary>
	public delegate void SystemEventHandler (EventData i_eventData, ClientException i_exception);

	/// <summary>This structure holds information about a test.
	/// </summary>
	public class TestInfo : UdtStruct
	{
		/// <summary>
		/// The version number associated with this data type.
		/// </summary>
		public const int kVersion = 1;
		internal static int ms_serverClassVersion = 1;
		/// <summary>
		/// The fields start as empty strings rather than null, matching the default="" members in
		/// the schema.
		/// </summary>
		string m_appName = string.Empty;
		string m_userName = string.Empty;
		string m_sessionName = string.Empty;
		/// <summary>Name of the test.
		/// </summary>
		public string appName {get{return m_appName;} set {m_appName = value;}}
		/// <summary>The username associated with the test.
		/// </summary>
		public string userName {get{return m_userName;} set {m_userName = value;}}
		/// <summary>The username associated with the test.
		/// </summary>
		public string sessionName {get{return m_sessionName;} set {m_sessionName = value;}}
	}
	/// <summary>Each Smart Config Action will have a behavior modifer that can be
    /// one of the following (enumerative) values:
    /// 
    /// kActionBehaviorSmart -
    /// 
    ///     ( the default value )  conditionally perform the action. Action
    ///     is not performed if it's determined to be redundant
    /// 
    /// kActionBehaviorAlways -
    /// 
    ///     Always perform  the action , regardless
    ///     of previous configuration actions
    /// 
    /// kActionBehaviorNever -
    /// 
    ///     Never perform the action, regardless of previous configuration
    ///     actions.
    /// 
    /// </summary>
	public enum eActionBehavior
	{
		/// <summary>
		/// The numeric values 10, 20 and 30 are what is sent to the server. They must match the
		/// metaschema Choices.
		/// </summary>
		kActionBehaviorSmart = 10,
		kActionBehaviorAlways = 20,
		kActionBehaviorNever = 30
	};
	/// <summary>
    /// kActionTakeOwnership -
    /// 
    /// kActionConfigurePhysical -
    /// 
    ///     The act of  setting of  the physical/layer1 attributes on
    ///     the card specific portions of a TestServer HardwarePlugin
    ///     for each card associated with a portGroup. This is done
    ///     via HardwareManager.
    /// 
    /// kActionApplicationDOD -
    /// 
    ///     The Act of  loading/starting/stopping/unloading Application
    ///     Defined remote Dod Packages for a particular portGroup in
    ///     a TestServer portGroupList. This is done via HardwareManager.
    /// 
    /// kActionApplicationDODUnload -
    /// 
    ///     The Act of unloading Application
    ///     Defined remote Dod Packages for a particular portGroup in
    ///     a TestServer portGroupList. This is done via HardwareManager.
    ///     (note  only never acutally does anything)
    /// 
    /// kActionConfigureStack -
    /// 
    ///     The act of processing  StackElementPlugin attributes into
    ///     portcpu Layer  plugin instructions that are applied to each
    ///     port in a portGroup. This is done via InterfaceManager.
    /// 
    /// </summary>
	public enum eAction
	{
		/// <summary>
		/// These values are sent as-is and must match the eAction Choices in the metaschema.
		/// </summary>
		kActionTakeOwnership = 100,
		kActionConfigurePhysical = 200,
		kActionApplicationDOD = 300,
		kActionApplicationDODUnload = 310,
		kActionConfigureStack = 400
	};
	/// <summary>
	/// Static definition of metaschema used to construct this object and convert it to xml form.
	/// </summary>
	public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""GenericTestModel"" baseType=""Test"">
  <help>
  Top level object which describes an valdelin test configuration.  This
  includes elements such as such as portcpu network stack configurations,
  ixlevik chassis/port allocations, etc.
  </help>
  <PropertyBoolean>
    <name>rebootPortsBeforeConfigure</name>
    <default>false</default>
    <description>
    Reboot ports prior to configuring a test when true
    </description>
    <help><![CDATA[
        Reboot ports prior to configuring a test when true.
        This can take a while depending on the test configuration.
    ]]></help>
  </PropertyBoolean>
  <PropertyInt>
    <name>testDuration</name>
    <default>10000</default>
    <help>This is the expected test duration which is set by the application.</help>
  </PropertyInt>
  <PropertyBoolean>
    <name>checkLinkState</name>
    <default>false</default>
    <description>Check link state when configuring a test.</description>
    <help><![CDATA[
    Check link state during the test configuration process.
    If the link state is down, an exception is thrown and
    configuration process is cancelled.
    ]]></help>
  </PropertyBoolean>
  <PropertyNodeList nodeType=""PortGroup"">
    <name>portGroupList</name>
    <help>
    Contains the list of all the PortGroups associated with this test.
    </help>
  </PropertyNodeList>
  <PropertyNode nodeType=""ChassisConfig"">
    <name>chassisConfig</name>
    <help>Contains all the ixlevik hardware chassis
    resources that have been allocated for use with a test.
    </help>
  </PropertyNode>
  <PropertyNodeList nodeType=""GenericStatSource"" polymorphic=""1"">
    <name>statSourcesList</name>
    <help>Describes all the statistic sources available in this test.
    </help>
  </PropertyNodeList>
  <PropertyNodeList nodeType=""ActivityModelInstance"">
    <name>activityModels</name>
    <help>The list of activity models associated with this test.
    See ActivityModelInstance for more info.
    </help>
  </PropertyNodeList>
  <List name=""StringVector"" type=""string"" />
  <Method2 name=""ImportItsConfig"">
    <help>
        Import an .its configuration file generated by the ixlevik 'Applifier'
        application into this test configuration.
        </help>
    <Argument name=""itsLines"" direction=""in"" type=""string"">
      <help>The .its file data to be imported
          </help>
    </Argument>
    <Argument name=""warningMessages"" direction=""out"" type=""GenericTestModel.StringVector"">
      <help>List of warnings that occured during the importing process.
          </help>
    </Argument>
  </Method2>
  <Method2 name=""GetPluginList"">
    <help>Returns a list of plugin names depending on the
        directories in data/stackelementplugins.
        </help>
    <Argument name=""pluginList"" direction=""out"" type=""GenericTestModel.StringVector"">
      <help>StringVector that has the names of the plugins</help>
    </Argument>
  </Method2>
  <Method2 name=""TestConfigure"" returnType=""delayed"">
    <help>Take the test server through the configuration phase of a test.
      </help>
  </Method2>
  <Method2 name=""TestDeconfigure"" returnType=""delayed"">
    <help>Take the test server through the de-configuration phase of a test.
      </help>
  </Method2>
  <Method2 name=""TestStart"">
    <help>Starts a test, once it's been configured
      </help>
  </Method2>
  <Method2 name=""TestStop"">
    <help>Stops a test which has been started via the 'TestStart' method
      </help>
  </Method2>
  <Enum name=""eEventType"">
    <help>The general states that a test can pass though
        during it's lifetime.
        </help>
    <Choices>
      <Choice symbol=""kFsmEnteredStateUnconfigured"" value=""0"" />
      <Choice symbol=""kFsmEnteredStateRebootPorts"" value=""1"" />
      <Choice symbol=""kFsmEnteredStateTakeOwnership"" value=""2"" />
      <Choice symbol=""kFsmEnteredStateReset"" value=""3"" />
      <Choice symbol=""kFsmEnteredStateDodPackagesLoadStack"" value=""4"" />
      <Choice symbol=""kFsmEnteredStateDodPackagesUnloadStack"" value=""5"" />
      <Choice symbol=""kFsmEnteredStateConfigured"" value=""6"" />
      <Choice symbol=""kFsmEnteredStateConfigStack"" value=""7"" />
      <Choice symbol=""kFsmEnteredStatePostConfigStack"" value=""8"" />
      <Choice symbol=""kFsmEnteredStateDeconfigStack"" value=""9"" />
      <Choice symbol=""kFsmEnteredStateReleaseOwnership"" value=""10"" />
      <Choice symbol=""kFsmEnteredStateOther"" value=""11"" />
      <Choice symbol=""kFsmEnteredRunStateGratArp"" value=""13"" />
      <Choice symbol=""kFsmEnteredRunStateWaitLinkUp"" value=""14"" />
      <Choice symbol=""kFsmEnteredRunStateConfigured"" value=""15"" />
    </Choices>
  </Enum>
  <Struct name=""EventData"" version=""1"">
    <help>The event information that is delivered with test model
      SystemEvents.
      </help>
    <Member name=""eventType"" type=""GenericTestModel.eEventType"" version=""1"">
      <help>The type of event being delivered, e.g.,
        'kFsmEnteredStateDeconfigStack'
        </help>
    </Member>
  </Struct>
  <Event name=""SystemEvent"">
    <help>The data block used to deliver general system events generated
      by this test.
      </help>
    <Argument name=""eventData"" type=""GenericTestModel.EventData"">
      <help>See EventData description in GenericTestModel
          </help>
    </Argument>
  </Event>
  <Struct name=""TestInfo"" version=""1"">
    <help>This structure holds information about a test.
        </help>
    <Member name=""appName"" type=""string"" default="""" version=""1"">
      <help>Name of the test.
            </help>
    </Member>
    <Member name=""userName"" type=""string"" default="""" version=""1"">
      <help>The username associated with the test.
            </help>
    </Member>
    <Member name=""sessionName"" type=""string"" default="""" version=""1"">
      <help>The username associated with the test.
            </help>
    </Member>
  </Struct>
  <Method2 name=""GetTestInfo"">
    <help>Get general information Associated with the test.
      </help>
    <Argument name=""testInfo"" direction=""out"" type=""GenericTestModel.TestInfo"">
      <help>The return area for the information collected by this method.
        See TestInfo definition in this object for more info.
        </help>
    </Argument>
  </Method2>
  <Method2 name=""CreatePortWatch"">
    <help>Returns a new PortWatch instance</help>
    <Argument name=""newPortWatch"" direction=""out"" type=""PortWatch"">
      <help>
         Output parameter containing the requested 'PortWatch' object.
         See the 'PortWatch' object for more info.
         </help>
    </Argument>
  </Method2>
  <Method2 name=""CreateChassisWatch"">
    <help>
			Returns a new PortWatch instance that will watch for HwManager/IxServer down/up events.
			The PortWatch.EventList is ignored, on this watch only events of type kLink will be sent.
			The PortWatch.portList must contain port unique Ids as chassis;0;0 for HwManager state events,
			or chassis;-1;-1 for IxServer state events, or both.
       </help>
    <Argument name=""newChassisWatch"" direction=""out"" type=""PortWatch"">
      <help>
         Output parameter containing the requested 'PortWatch' object.
         See the 'PortWatch' object for more info.
         </help>
    </Argument>
  </Method2>
  <!--  Action Behavior related stuff -->
  <Enum name=""eActionBehavior"">
    <help>
        Each Smart Config Action will have a behavior modifer
        that can be one of the following (enumerative) values:

        kActionBehaviorSmart -

            ( the default value )  conditionally perform the action. Action
            is not performed if it's determined to be redundant

        kActionBehaviorAlways -

            Always perform  the action , regardless
            of previous configuration actions

        kActionBehaviorNever -

            Never perform the action, regardless of previous configuration
            actions.

        </help>
    <Choices>
      <Choice symbol=""kActionBehaviorSmart"" value=""10"" />
      <Choice symbol=""kActionBehaviorAlways"" value=""20"" />
      <Choice symbol=""kActionBehaviorNever"" value=""30"" />
    </Choices>
  </Enum>
  <Enum name=""eAction"">
    <help>

        kActionTakeOwnership -

        kActionConfigurePhysical -

            The act of  setting of  the physical/layer1 attributes on
            the card specific portions of a TestServer HardwarePlugin
            for each card associated with a portGroup. This is done
            via HardwareManager.

        kActionApplicationDOD -

            The Act of  loading/starting/stopping/unloading Application
            Defined remote Dod Packages for a particular portGroup in
            a TestServer portGroupList. This is done via HardwareManager.

        kActionApplicationDODUnload -

            The Act of unloading Application
            Defined remote Dod Packages for a particular portGroup in
            a TestServer portGroupList. This is done via HardwareManager.
            (note  only never acutally does anything)

        kActionConfigureStack -

            The act of processing  StackElementPlugin attributes into
            portcpu Layer  plugin instructions that are applied to each
            port in a portGroup. This is done via InterfaceManager.

        </help>
    <Choices>
      <Choice symbol=""kActionTakeOwnership"" value=""100"" />
      <Choice symbol=""kActionConfigurePhysical"" value=""200"" />
      <Choice symbol=""kActionApplicationDOD"" value=""300"" />
      <Choice symbol=""kActionApplicationDODUnload"" value=""310"" />
      <Choice symbol=""kActionConfigureStack"" value=""400"" />
    </Choices>
  </Enum>
  <Method2 name=""GetActionBehavior"">
    <help>Get the behavior associated with the supplied (test) action</help>
    <Argument name=""action"" direction=""in"" type=""GenericTestModel.eAction"">
      <help>Action to get the behavior for</help>
    </Argument>
    <Argument name=""behavior"" direction=""out"" type=""GenericTestModel.eActionBehavior"">
      <help>The type of behavior associated with the action</help>
    </Argument>
  </Method2>
  <Method2 name=""SetActionBehavior"">
    <help>Set the behavior associated with for a test action</help>
    <Argument name=""action"" direction=""in"" type=""GenericTestModel.eActionBehavior"">
      <help>Action to apply behavior to</help>
    </Argument>
    <Argument name=""behavior"" direction=""in"" type=""GenericTestModel.eActionBehavior"">
      <help>Behavior to apply to action</help>
    </Argument>
  </Method2>
  <Method2 name=""SetActionBehaviorForAllActions"">
    <help>Set an action behavior type for all actions in the test</help>
    <Argument name=""behavior"" direction=""in"" type=""GenericTestModel.eActionBehavior"">
      <help>Behavior to apply to all actions to</help>
    </Argument>
  </Method2>
  <!--  =========================================================  -->
</Node>
";

	/// <summary>override to insert factory schema into document</summary>
	public override string _Schema
	{
		// Hands the metaschema text to the base class, which uses it to build this object and
		// convert it to XML.
		get { return _Metaschema; }
	}
	/// <summary>
	/// false: these objects are created through ITransactionContext, not directly by the server.
	/// </summary>
	internal static bool ms_serverInstantiate = false;
	internal static int ms_serverClassVersion = 1;
	internal PropertyBool m_rebootPortsBeforeConfigure = null;
	/// <summary>
    /// Reboot ports prior to configuring a test when true.
    /// This can take a while depending on the test configuration.
	/// </summary>
    public const string k_rebootPortsBeforeConfigure = "rebootPortsBeforeConfigure";
	/// <summary>
    /// Reboot ports prior to configuring a test when true
	/// </summary>
    public bool rebootPortsBeforeConfigure
	{
		get 
		{ 
			// _Prefetch runs before every access, so the holder is loaded from the server before
			// it is read or written.
			_Prefetch();
			return m_rebootPortsBeforeConfigure.Value; 
		}
		set 
		{ 
			// Setting also prefetches first, so the write applies to a loaded property.
			_Prefetch();
			m_rebootPortsBeforeConfigure.Value = value; 
		}
	}
	internal PropertyInt m_testDuration = null;
	/// <summary>
    /// This is the expected test duration which is set by the application.
	/// </summary>
    public const string k_testDuration = "testDuration";
	/// <summary>
    /// 
	/// </summary>
    public long testDuration
	{
		get 
		{ 
			_Prefetch();
			return m_testDuration.Value; 
		}
		set 
		{ 
			_Prefetch();
			m_testDuration.Value = value; 
		}
	}
	internal PropertyBool m_checkLinkState = null;
	/// <summary>
    /// Check link state during the test configuration process.
    /// If the link state is down, an exception is thrown and
    /// configuration process is cancelled.
	/// </summary>
    public const string k_checkLinkState = "checkLinkState";
	/// <summary>
    /// Check link state when configuring a test.
	/// </summary>
    public bool checkLinkState
	{
		get 
		{ 
			_Prefetch();
			return m_checkLinkState.Value; 
		}
		set 
		{ 
			_Prefetch();
			m_checkLinkState.Value = value; 
		}
	}
	internal PortGroup_List m_portGroupList = null;
	/// <summary>
    /// Contains the list of all the PortGroups associated with this test.
	/// </summary>
    public const string k_portGroupList = "portGroupList";
	/// <summary>
    /// 
	/// </summary>
    public PortGroup_List portGroupList
	{
		// The list object itself never changes after init. Only its contents come from the server.
		get { _Prefetch();
		return m_portGroupList; }
	}
	internal PropertySubNode m_chassisConfig = null;
	/// <summary>
    /// Contains all the ixlevik hardware chassis
    /// resources that have been allocated for use with a test.
	/// </summary>
    public const string k_chassisConfig = "chassisConfig";
	/// <summary>
    /// 
	/// </summary>
    public ChassisConfig chassisConfig
	{
		get
		{
			_Prefetch();
			// The cast assumes the sub-node holds a ChassisConfig, which is the type passed to its
			// PropertySubNode in init.
			return (ChassisConfig) m_chassisConfig.Value;
		}
	}
	internal GenericStatSource_List m_statSourcesList = null;
	/// <summary>
    /// Describes all the statistic sources available in this test.
	/// </summary>
    public const string k_statSourcesList = "statSourcesList";
	/// <summary>
    /// 
	/// </summary>
    public GenericStatSource_List statSourcesList
	{
		get { _Prefetch();
		return m_statSourcesList; }
	}
	internal ActivityModelInstance_List m_activityModels = null;
	/// <summary>
    /// The list of activity models associated with this test.
    /// See ActivityModelInstance for more info.
	/// </summary>
    public const string k_activityModels = "activityModels";
	/// <summary>
    /// 
	/// </summary>
    public ActivityModelInstance_List activityModels
	{
		get { _Prefetch();
		return m_activityModels; }
	}
    /// <summary>
    /// Import an .its configuration file generated by the ixlevik 'Applifier'
    /// application into this test configuration
    /// </summary>
    public void ImportItsConfig(string i_itsLines, StringVector o_warningMessages, ArgumentsCallback i_callBack)
    {

        // Every remote call follows the same order: create the request for this object, set the
        // callback, Begin, AddMethod, add args in schema order, End, then queue.
        IXProtocolRequest protocolRequest = _Context.CreateProtocolRequest(this);
        protocolRequest.Callback = i_callBack;
        protocolRequest.BeginRequest ();
        protocolRequest.AddMethod("ImportItsConfig");
        // Arguments are matched by position, so they must follow the Argument order of
        // ImportItsConfig in the metaschema.
        protocolRequest.AddStringArg (i_itsLines, eArgumentDirection.kIn);
        // An out argument is sent as a placeholder typed StringVector. The filled value arrives in
        // the callback, not in this object.
        protocolRequest.AddArg (o_warningMessages, typeof(StringVector), eArgumentDirection.kOut);
        protocolRequest.EndRequest ();
        // The second argument is true only when a callback was supplied. With a null callback the
        // request is queued with nothing to receive its reply.
        _Context.QueueRequest(protocolRequest, (i_callBack != null), false);
    } 
    // Delayed OUT and INOUT parameter overload for 'ImportItsConfig'
    public void ImportItsConfig(string i_itsLines, ref StringVector o_warningMessages)
    {
        // This blocks the calling thread until the server replies. Calling it from the thread that
        // delivers callbacks would never return.
        GenericCallback callback = new GenericCallback();
        ImportItsConfig (i_itsLines, o_warningMessages, callback.Callback);
        callback.WaitOne ();
        // callback[0] is the first out argument of the reply. The caller's reference is replaced,
        // so the object passed in may not be the one returned.
        o_warningMessages = (StringVector) callback[0];
    } // Delayed OUT and INOUT parameter overload for 'ImportItsConfig'
    /// <summary>
    /// Starts the call without waiting. Pass o_sync later to the GenericCallback overload to wait
    /// and collect the result.
    /// </summary>
    public void ImportItsConfig(out GenericCallback o_sync, string i_itsLines, StringVector o_warningMessages)
    {
        o_sync = new GenericCallback();
        ImportItsConfig (i_itsLines, o_warningMessages, o_sync.Callback);
    }
    /// <summary>
    /// This must receive the GenericCallback produced by the out overload of the same method, or it
    /// waits on a call that never completes.
    /// </summary>
    public void ImportItsConfig(GenericCallback i_sync, ref StringVector o_warningMessages)
    {
        i_sync.WaitOne();
        o_warningMessages = (StringVector) i_sync[0];
    }
    /// <summary>
    /// Returns a list of plugin names depending on the
    /// directories in data/stackelementplugins.
    /// </summary>
    public void GetPluginList(StringVector o_pluginList, ArgumentsCallback i_callBack)
    {

        // Same request order as every other method. There is one out argument and no inputs.
        IXProtocolRequest protocolRequest = _Context.CreateProtocolRequest(this);
        protocolRequest.Callback = i_callBack;
        protocolRequest.BeginRequest ();
        protocolRequest.AddMethod("GetPluginList");
        protocolRequest.AddArg (o_pluginList, typeof(StringVector), eArgumentDirection.kOut);
        protocolRequest.EndRequest ();
        _Context.QueueRequest(protocolRequest, (i_callBack != null), false);
    } 
    // Delayed OUT and INOUT parameter overload for 'GetPluginList'
    public void GetPluginList(ref StringVector o_pluginList)
    {
        GenericCallback callback = new GenericCallback();
        GetPluginList (o_pluginList, callback.Callback);
        callback.WaitOne ();
        // The reply's first value replaces o_pluginList.
        o_pluginList = (StringVector) callback[0];
    } // Delayed OUT and INOUT parameter overload for 'GetPluginList'
    public void GetPluginList(out GenericCallback o_sync, StringVector o_pluginList)
    {
        o_sync = new GenericCallback();
        GetPluginList (o_pluginList, o_sync.Callback);
    }
    public void GetPluginList(GenericCallback i_sync, ref StringVector o_pluginList)
    {
        i_sync.WaitOne();
        o_pluginList = (StringVector) i_sync[0];
    }
    /// <summary>
    /// Take the test server through the configuration phase of a test.
    /// </summary>
    public void TestConfigure(ArgumentsCallback i_callBack)
    {

        // No arguments. The schema marks TestConfigure as returnType="delayed", so completion is
        // reported through the callback.
        IXProtocolRequest protocolRequest = _Context.CreateProtocolRequest(this);
        protocolRequest.Callback = i_callBack;
        protocolRequest.BeginRequest ();
        protocolRequest.AddMethod("TestConfigure");
        protocolRequest.EndRequest ();
        _Context.QueueRequest(protocolRequest, (i_callBack != null), false);
    } 
    // This is a blocking version of a delayed call.
    public void TestConfigure()
    {
        // Blocks until configuration finishes on the server, which may take a while when
        // rebootPortsBeforeConfigure is true.
        GenericCallback callback = new GenericCallback();
        TestConfigure (callback.Callback);
        callback.WaitOne ();
    } // Delayed OUT and INOUT parameter overload for 'TestConfigure'
    /// <summary>
    /// Start the call with this overload and finish it with TestConfigure(GenericCallback).
    /// </summary>
    public void TestConfigure(out GenericCallback o_sync)
    {
        o_sync = new GenericCallback();
        TestConfigure (o_sync.Callback);
    }
    public void TestConfigure(GenericCallback i_sync)
    {
        i_sync.WaitOne();
    }
    /// <summary>
    /// Take the test server through the de-configuration phase of a test.
    /// </summary>
    public void TestDeconfigure(ArgumentsCallback i_callBack)
    {

        // Also delayed in the schema. Completion comes through the callback.
        IXProtocolRequest protocolRequest = _Context.CreateProtocolRequest(this);
        protocolRequest.Callback = i_callBack;
        protocolRequest.BeginRequest ();
        protocolRequest.AddMethod("TestDeconfigure");
        protocolRequest.EndRequest ();
        _Context.QueueRequest(protocolRequest, (i_callBack != null), false);
    } 
    // This is a blocking version of a delayed call.
    public void TestDeconfigure()
    {
        GenericCallback callback = new GenericCallback();
        TestDeconfigure (callback.Callback);
        callback.WaitOne ();
    } // Delayed OUT and INOUT parameter overload for 'TestDeconfigure'
    public void TestDeconfigure(out GenericCallback o_sync)
    {
        o_sync = new GenericCallback();
        TestDeconfigure (o_sync.Callback);
    }
    public void TestDeconfigure(GenericCallback i_sync)
    {
        i_sync.WaitOne();
    }
    /// <summary>
    /// Starts a test, once it's been configured
    /// </summary>
    public void TestStart(ArgumentsCallback i_callBack)
    {

        // TestStart carries no arguments. The schema help says it is meant for an already
        // configured test.
        IXProtocolRequest protocolRequest = _Context.CreateProtocolRequest(this);
        protocolRequest.Callback = i_callBack;
        protocolRequest.BeginRequest ();
        protocolRequest.AddMethod("TestStart");
        protocolRequest.EndRequest ();
        _Context.QueueRequest(protocolRequest, (i_callBack != null), false);
    } 
    // This is a blocking version of a delayed call.
    public void TestStart()
    {
        // Blocks until the server acknowledges the start.
        GenericCallback callback = new GenericCallback();
        TestStart (callback.Callback);
        callback.WaitOne ();
    } // Delayed OUT and INOUT parameter overload for 'TestStart'
    public void TestStart(out GenericCallback o_sync)
    {
        o_sync = new GenericCallback();
        TestStart (o_sync.Callback);
    }
    public void TestStart(GenericCallback i_sync)
    {
        i_sync.WaitOne();
    }
    /// <summary>
    /// Stops a test which has been started via the 'TestStart' method
    /// </summary>
    public void TestStop(ArgumentsCallback i_callBack)
    {

        // The schema help ties TestStop to a test started with TestStart.
        IXProtocolRequest protocolRequest = _Context.CreateProtocolRequest(this);
        protocolRequest.Callback = i_callBack;
        protocolRequest.BeginRequest ();
        protocolRequest.AddMethod("TestStop");
        protocolRequest.EndRequest ();
        _Context.QueueRequest(protocolRequest, (i_callBack != null), false);
    } 
    // This is a blocking version of a delayed call.
    public void TestStop()
    {
        GenericCallback callback = new GenericCallback();
        TestStop (callback.Callback);
        callback.WaitOne ();
    } // Delayed OUT and INOUT parameter overload for 'TestStop'
    public void TestStop(out GenericCallback o_sync)
    {
        o_sync = new GenericCallback();
        TestStop (o_sync.Callback);
    }
    public void TestStop(GenericCallback i_sync)
    {
        i_sync.WaitOne();
    }
    private SystemEventHandler m_SystemEvent = null;

    /// <summary>
    ///  Construct the client-side instance of the GenericTestModel schema type
    /// </summary>
    protected GenericTestModel (ITransactionContext i_context, long i_objectId)
	: base (i_context, i_objectId)
	{
		// The property holders are built here, after the base constructor. Any base-class code
		// that reads them during construction sees null.
		init();
	}

    /// <summary>
    ///  Create the property holders with their schema defaults
    /// </summary>
    private void init()
    {
        // These defaults (false, 10000, false) repeat the <default> values in the metaschema.
        // Change both places together.
        m_rebootPortsBeforeConfigure = new PropertyBool (false, k_rebootPortsBeforeConfigure, this, false);
        // testDuration defaults to 10000. The public property is a long backed by a PropertyInt.
        m_testDuration = new PropertyInt (10000, k_testDuration, this, false);
        m_checkLinkState = new PropertyBool (false, k_checkLinkState, this, false);
        m_portGroupList = new PortGroup_List (k_portGroupList, this);
        // chassisConfig is a single sub-node, cast to ChassisConfig by its getter.
        m_chassisConfig = new PropertySubNode (k_chassisConfig, this, typeof(ChassisConfig), false, false);
        // The list names here are the property names used in the metaschema. A mismatch would
        // detach the list from the server property.
        m_statSourcesList = new GenericStatSource_List (k_statSourcesList, this);
        m_activityModels = new ActivityModelInstance_List (k_activityModels, this);
    }


    private void _SystemEventInvoker(object [] i_args, ClientException i_exception)
    {
        SystemEventHandler handlerCopy;
        GenericTestModel objSync = this;
        // Copy the handler under the same lock that RegisterSystemEvent uses, then call it outside
        // the lock. A handler that calls RegisterSystemEvent will not deadlock, and a concurrent
        // unregister cannot null the field between the check and the call.
        lock ( objSync )
        {
            handlerCopy = m_SystemEvent;
        }
        // i_args[0] is the single EventData argument declared by AddEventArg at registration. A
        // handler registered after an event was queued may still receive that event.
        if (handlerCopy != null) handlerCopy((EventData)i_args[0], i_exception);
    } 
    /// <summary>
    /// The data block used to deliver general system events generated
    /// by this test
    /// </summary>
    public void RegisterSystemEvent(SystemEventHandler i_handler)
    {
        bool isFirstRequest = false;
        bool isLastRequest = false;
        lock ( this )
        {
            // Server traffic happens only on a transition. Going from no handler to a handler
            // sends a registration, and going from a handler to null sends a deregistration.
            // Swapping one non-null handler for another sends nothing, because _SystemEventInvoker
            // reads m_SystemEvent on every event.
            isFirstRequest = (m_SystemEvent == null && i_handler != null);
            // Passing null when nothing is registered is a no-op, and so is registering the same
            // handler twice.
            isLastRequest = (m_SystemEvent != null && i_handler == null);
            // Only one handler is held at a time. A new registration replaces the previous one
            // rather than chaining it.
            m_SystemEvent = i_handler;
        }

        // The flags are computed inside the lock but the request is sent after it is released. Two
        // racing calls may therefore queue register and deregister requests in either order.
        if (isFirstRequest)
        {
            // create the request to register for events
            IXProtocolRequest registerProtocolRequest = m_context.CreateProtocolRequest(this);
            // The request must be built as Begin, then AddEvent, then its argument types, then
            // EndRequest. The event name must match the "SystemEvent" Event in the metaschema.
            registerProtocolRequest.BeginEventRegistrationRequest();
            registerProtocolRequest.AddEvent("SystemEvent");
            // The argument type list must match the order in which _SystemEventInvoker reads
            // i_args.
            registerProtocolRequest.AddEventArg(typeof(EventData));
            registerProtocolRequest.EndRequest();
            // send it to the datastore,
            registerProtocolRequest.Callback = new ArgumentsCallback(_SystemEventInvoker);
            m_context.QueueEventRequest(registerProtocolRequest);
        }
        else if (isLastRequest)
        {
            // create the request to deregister for events
            IXProtocolRequest unRegisterProtocolRequest = m_context.CreateProtocolRequest(this);
            // Deregistration names only the event and carries no argument types.
            unRegisterProtocolRequest.BeginEventDeregistrationRequest();
            unRegisterProtocolRequest.AddEvent("SystemEvent");
            unRegisterProtocolRequest.EndRequest();
            m_context.QueueEventCancel(unRegisterProtocolRequest);
        }
    }
    /// <summary>
    /// Get general information Associated with the test.
    /// </summary>
    public void GetTestInfo(TestInfo o_testInfo, ArgumentsCallback i_callBack)
    {

        IXProtocolRequest protocolRequest = _Context.CreateProtocolRequest(this);
        protocolRequest.Callback = i_callBack;
        protocolRequest.BeginRequest ();
        protocolRequest.AddMethod("GetTestInfo");
        // o_testInfo is only a typed placeholder. The populated TestInfo arrives as callback[0].
        protocolRequest.AddArg (o_testInfo, typeof(TestInfo), eArgumentDirection.kOut);
        protocolRequest.EndRequest ();
        _Context.QueueRequest(protocolRequest, (i_callBack != null), false);
    } 
    // Delayed OUT and INOUT parameter overload for 'GetTestInfo'
    public void GetTestInfo(ref TestInfo o_testInfo)
    {
        GenericCallback callback = new GenericCallback();
        GetTestInfo (o_testInfo, callback.Callback);
        callback.WaitOne ();
        // The reference is replaced with the TestInfo from the reply.
        o_testInfo = (TestInfo) callback[0];
    } // Delayed OUT and INOUT parameter overload for 'GetTestInfo'
    public void GetTestInfo(out GenericCallback o_sync, TestInfo o_testInfo)
    {
        o_sync = new GenericCallback();
        GetTestInfo (o_testInfo, o_sync.Callback);
    }
    public void GetTestInfo(GenericCallback i_sync, ref TestInfo o_testInfo)
    {
        i_sync.WaitOne();
        o_testInfo = (TestInfo) i_sync[0];
    }
    /// <summary>
    /// Returns a new PortWatch instance
    /// </summary>
    public void CreatePortWatch(PortWatch o_newPortWatch, ArgumentsCallback i_callBack)
    {

        IXProtocolRequest protocolRequest = _Context.CreateProtocolRequest(this);
        protocolRequest.Callback = i_callBack;
        protocolRequest.BeginRequest ();
        protocolRequest.AddMethod("CreatePortWatch");
        // The new PortWatch comes back in the reply. The object passed here only fixes the
        // argument type.
        protocolRequest.AddArg (o_newPortWatch, typeof(PortWatch), eArgumentDirection.kOut);
        protocolRequest.EndRequest ();
        _Context.QueueRequest(protocolRequest, (i_callBack != null), false);
    } 
    // Delayed OUT and INOUT parameter overload for 'CreatePortWatch'
    public void CreatePortWatch(ref PortWatch o_newPortWatch)
    {
        GenericCallback callback = new GenericCallback();
        CreatePortWatch (o_newPortWatch, callback.Callback);
        callback.WaitOne ();
        // The caller ends up holding the PortWatch built from the reply.
        o_newPortWatch = (PortWatch) callback[0];
    } // Delayed OUT and INOUT parameter overload for 'CreatePortWatch'
    public void CreatePortWatch(out GenericCallback o_sync, PortWatch o_newPortWatch)
    {
        o_sync = new GenericCallback();
        CreatePortWatch (o_newPortWatch, o_sync.Callback);
    }
    public void CreatePortWatch(GenericCallback i_sync, ref PortWatch o_newPortWatch)
    {
        i_sync.WaitOne();
        o_newPortWatch = (PortWatch) i_sync[0];
    }
    /// <summary>
    /// 
    /// Returns a new PortWatch instance that will watch for HwManager/IxServer down/up events.
    /// The PortWatch.EventList is ignored, on this watch only events of type kLink will be sent.
    /// The PortWatch.portList must contain port unique Ids as chassis;0;0 for HwManager state events,
    /// or chassis;-1;-1 for IxServer state events, or both.
    /// </summary>
    public void CreateChassisWatch(PortWatch o_newChassisWatch, ArgumentsCallback i_callBack)
    {

        IXProtocolRequest protocolRequest = _Context.CreateProtocolRequest(this);
        protocolRequest.Callback = i_callBack;
        protocolRequest.BeginRequest ();
        protocolRequest.AddMethod("CreateChassisWatch");
        // A chassis watch is returned as a PortWatch. Per its schema help, only port ids of the
        // form chassis;0;0 and chassis;-1;-1 are meaningful.
        protocolRequest.AddArg (o_newChassisWatch, typeof(PortWatch), eArgumentDirection.kOut);
        protocolRequest.EndRequest ();
        _Context.QueueRequest(protocolRequest, (i_callBack != null), false);
    } 
    // Delayed OUT and INOUT parameter overload for 'CreateChassisWatch'
    public void CreateChassisWatch(ref PortWatch o_newChassisWatch)
    {
        GenericCallback callback = new GenericCallback();
        CreateChassisWatch (o_newChassisWatch, callback.Callback);
        callback.WaitOne ();
        o_newChassisWatch = (PortWatch) callback[0];
    } // Delayed OUT and INOUT parameter overload for 'CreateChassisWatch'
    public void CreateChassisWatch(out GenericCallback o_sync, PortWatch o_newChassisWatch)
    {
        o_sync = new GenericCallback();
        CreateChassisWatch (o_newChassisWatch, o_sync.Callback);
    }
    public void CreateChassisWatch(GenericCallback i_sync, ref PortWatch o_newChassisWatch)
    {
        i_sync.WaitOne();
        o_newChassisWatch = (PortWatch) i_sync[0];
    }
    /// <summary>
    /// Get the behavior associated with the supplied (test) action
    /// </summary>
    public void GetActionBehavior(eAction i_action, eActionBehavior o_behavior, ArgumentsCallback i_callBack)
    {

        IXProtocolRequest protocolRequest = _Context.CreateProtocolRequest(this);
        protocolRequest.Callback = i_callBack;
        protocolRequest.BeginRequest ();
        protocolRequest.AddMethod("GetActionBehavior");
        // The input action goes first, then the out behaviour, in the schema's Argument order.
        protocolRequest.AddArg (i_action, typeof(eAction), eArgumentDirection.kIn);
        protocolRequest.AddArg (o_behavior, typeof(eActionBehavior), eArgumentDirection.kOut);
        protocolRequest.EndRequest ();
        _Context.QueueRequest(protocolRequest, (i_callBack != null), false);
    } 
    // Delayed OUT and INOUT parameter overload for 'GetActionBehavior'
    public void GetActionBehavior(eAction i_action, ref eActionBehavior o_behavior)
    {
        GenericCallback callback = new GenericCallback();
        GetActionBehavior (i_action, o_behavior, callback.Callback);
        callback.WaitOne ();
        // The behaviour is an enum value taken from callback[0] and cast to eActionBehavior.
        o_behavior = (eActionBehavior) callback[0];
    } // Delayed OUT and INOUT parameter overload for 'GetActionBehavior'
    public void GetActionBehavior(out GenericCallback o_sync, eAction i_action, eActionBehavior o_behavior)
    {
        o_sync = new GenericCallback();
        GetActionBehavior (i_action, o_behavior, o_sync.Callback);
    }
    /// <summary>
    /// Pairs with the out-sync overload above and reads the behaviour once the reply arrives.
    /// </summary>
    public void GetActionBehavior(GenericCallback i_sync, ref eActionBehavior o_behavior)
    {
        i_sync.WaitOne();
        o_behavior = (eActionBehavior) i_sync[0];
    }
    /// <summary>
    /// Set the behavior associated with for a test action
    /// </summary>
    public void SetActionBehavior(eActionBehavior i_action, eActionBehavior i_behavior, ArgumentsCallback i_callBack)
    {

        IXProtocolRequest protocolRequest = _Context.CreateProtocolRequest(this);
        protocolRequest.Callback = i_callBack;
        protocolRequest.BeginRequest ();
        protocolRequest.AddMethod("SetActionBehavior");
        // Both arguments are sent typed as eActionBehavior, in the order the method receives them.
        protocolRequest.AddArg (i_action, typeof(eActionBehavior), eArgumentDirection.kIn);
        protocolRequest.AddArg (i_behavior, typeof(eActionBehavior), eArgumentDirection.kIn);
        protocolRequest.EndRequest ();
        _Context.QueueRequest(protocolRequest, (i_callBack != null), false);
    } 
    // This is a blocking version of a delayed call.
    public void SetActionBehavior(eActionBehavior i_action, eActionBehavior i_behavior)
    {
        // Blocks until the server acknowledges the new behaviour.
        GenericCallback callback = new GenericCallback();
        SetActionBehavior (i_action, i_behavior, callback.Callback);
        callback.WaitOne ();
    } // Delayed OUT and INOUT parameter overload for 'SetActionBehavior'
    public void SetActionBehavior(out GenericCallback o_sync, eActionBehavior i_action, eActionBehavior i_behavior)
    {
        o_sync = new GenericCallback();
        SetActionBehavior (i_action, i_behavior, o_sync.Callback);
    }
    /// <summary>
    /// There are no out values, so this only waits for the call started by the out-sync overload.
    /// </summary>
    public void SetActionBehavior(GenericCallback i_sync)
    {
        i_sync.WaitOne();
    }
    /// <summary>
    /// Set an action behavior type for all actions in the test
    /// </summary>
    public void SetActionBehaviorForAllActions(eActionBehavior i_behavior, ArgumentsCallback i_callBack)
    {

        IXProtocolRequest protocolRequest = _Context.CreateProtocolRequest(this);
        protocolRequest.Callback = i_callBack;
        protocolRequest.BeginRequest ();
        protocolRequest.AddMethod("SetActionBehaviorForAllActions");
        // A single behaviour value is applied to every action on the server side.
        protocolRequest.AddArg (i_behavior, typeof(eActionBehavior), eArgumentDirection.kIn);
        protocolRequest.EndRequest ();
        _Context.QueueRequest(protocolRequest, (i_callBack != null), false);
    } 
    // This is a blocking version of a delayed call.
    public void SetActionBehaviorForAllActions(eActionBehavior i_behavior)
    {
        // Blocks until the server applies the behaviour to all actions.
        GenericCallback callback = new GenericCallback();
        SetActionBehaviorForAllActions (i_behavior, callback.Callback);
        callback.WaitOne ();
    } // Delayed OUT and INOUT parameter overload for 'SetActionBehaviorForAllActions'
    public void SetActionBehaviorForAllActions(out GenericCallback o_sync, eActionBehavior i_behavior)
    {
        o_sync = new GenericCallback();
        SetActionBehaviorForAllActions (i_behavior, o_sync.Callback);
    }
    public void SetActionBehaviorForAllActions(GenericCallback i_sync)
    {
        i_sync.WaitOne();
    }
}
// End of class GenericTestModel
}
// End of namespace valdelin.clcs
