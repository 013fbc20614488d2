/*
 * StatViewer is a client-side object holding a list of StatView nodes and a string property, plus
 * a ViewExists call that goes to the server. Instances come from the transaction context through
 * the _Create factories, and the constructor builds both property holders at once. The public
 * properties call _Prefetch before touching their backing field. ViewExists builds a protocol
 * request and queues it on the context. Its overloads either pass a caller's callback, block until
 * a GenericCallback fires, or split that wait into a start call and a finish call.
 */
using System;
namespace valdelin.clcs {
/// <summary>
/// List of stat views for a test
/// </summary>

public class StatViewer : StatConsumer {

    public const string k_statViewList = "statViewList";
    public const string k_windowPositions = "windowPositions";
    /// <summary>
    /// XML description of this node type, mirroring the enums, the two properties and the
    /// ViewExists method declared below; the _Schema override returns it.
    /// </summary>
    public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"StatViewer\" baseType=\"StatConsumer\">\n  <help>List of stat views for a test</help>\n  <Enum name=\"eMode\">\n    <help>Enumeration of the modes of the StatViewer GUI</help>\n    <Choices>\n      <Choice symbol=\"kModeDesign\" value=\"0\" />\n      <Choice symbol=\"kModeRun\" value=\"1\" />\n      <Choice symbol=\"kModeResult\" value=\"2\" />\n    </Choices>\n  </Enum>\n  <Enum name=\"eNotify\">\n    <help>Enumeration of notification types of the StatViewer GUI</help>\n    <Choices>\n      <Choice symbol=\"kViewDataChanged\" value=\"0\" />\n    </Choices>\n  </Enum>\n  <Enum name=\"eWindowState\">\n    <help>Deprecated</help>\n    <Choices>\n      <Choice symbol=\"kNormal\" value=\"0\" />\n      <Choice symbol=\"kMaximized\" value=\"1\" />\n      <Choice symbol=\"kMinimized\" value=\"2\" />\n    </Choices>\n  </Enum>\n  <PropertyNodeList nodeType=\"StatView\" polymorphic=\"0\">\n    <name>statViewList</name>\n    <maxListLength>500</maxListLength>\n    <help>List of stat views for a test</help>\n  </PropertyNodeList>\n  <PropertyString>\n    <name>windowPositions</name>\n    <description>global stat viewer window position</description>\n    <help>Deprecated</help>\n  </PropertyString>\n  <Method2 name=\"ViewExists\">\n    <help>Check if a view exists in the list for this test</help>\n    <Argument name=\"name\" direction=\"in\" type=\"string\">\n      <help>Name of the view to check for</help>\n    </Argument>\n    <Argument name=\"exists\" direction=\"out\" type=\"bool\">\n      <help>Result of the check</help>\n    </Argument>\n  </Method2>\n</Node>\n";
/// <summary>
/// Asks the context for a brand-new object, while the overload below creates one or returns the
/// existing object with the given id.
/// </summary>
public static StatViewer _Create(ITransactionContext i_context) {
return (StatViewer)i_context.CreateNewObject(typeof(StatViewer));
}
public static StatViewer _Create(ITransactionContext i_context, long i_objectId) {
return (StatViewer)i_context.CreateOrGetObject(typeof(StatViewer), i_objectId);
}
internal StatViewer.StatView_List m_statViewList = null;
internal PropertyString m_windowPositions = null;
protected StatViewer(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId) {
init();
}
private void init() {
// Each holder is keyed by its schema name constant, so these names must match the names in
// _Metaschema.
m_statViewList = new StatView_List(k_statViewList, this);
m_windowPositions = new PropertyString(k_windowPositions, this, false);
}
public enum eMode {
kModeDesign,
kModeRun,
kModeResult
}
public enum eNotify {
kViewDataChanged
}
public enum eWindowState {
kNormal,
kMaximized,
kMinimized
}
/// <summary>
/// StatView List
/// </summary>
public class StatView_List : PropertySubNodeList {

	/// <summary>
	/// StatView_List
	/// </summary>
	public StatView_List(string i_name, ClientObjectBase i_container) : base(i_name, i_container, typeof(StatView), false, false) { }
	/// <summary>
	/// Reads cast the base element to StatView, and writes pass the value through unchanged.
	/// </summary>
	public StatView this[int i_index] {
		get {
			return (StatView)base[i_index];
		}
		set {
			base[i_index] = value;
		}
	}
	public StatView[] ToArray() {
		return (StatView[])this.ToArray(typeof(StatView));
	}
	public void Insert(int i_index, StatView i_value) {
		base.Insert(i_index, i_value);
	}
	public int Add(StatView i_value) {
		return base.Add(i_value);
	}
	public bool Contains(StatView i_value) {
		return base.Contains(i_value);
	}
	public int IndexOf(StatView i_value) {
		return base.IndexOf(i_value);
	}
	public void Remove(StatView i_value) {
		base.Remove(i_value);
	}
	public StatView Get(int i_index) {
		return this[i_index];
	}

}
/// <summary>
/// List of stat views for a test
/// </summary>
public StatViewer.StatView_List statViewList {
	get {
		// _Prefetch runs before the field is returned, and the windowPositions accessors below
		// follow the same pattern for both get and set.
		_Prefetch();
		return m_statViewList;
	}
}
/// <summary>
/// windowPositions
/// </summary>
public string windowPositions {
	get {
		_Prefetch();
		return m_windowPositions.Value;
	}
	set {
		_Prefetch();
		m_windowPositions.Value = value;
	}
}
/// <summary>
/// Check if a view exists in the list for this test
/// </summary>
public void ViewExists(string i_name, bool o_exists, ArgumentsCallback i_callBack) {
	// The steps run in a fixed order: begin, method name, arguments in the order the schema
	// declares them, end, then queue.
	IXProtocolRequest request = this._Context.CreateProtocolRequest(this);
	request.Callback = i_callBack;
	request.BeginRequest();
	request.AddMethod("ViewExists");
	request.AddStringArg(i_name, eArgumentDirection.kIn);
	// o_exists goes in by value as an out-direction argument, so the result arrives through the
	// callback and never through this parameter.
	request.AddBoolArg(o_exists, eArgumentDirection.kOut);
	request.EndRequest();
	// The second flag is true only when a callback was supplied.
	this._Context.QueueRequest(request, i_callBack != null, false);
}
public void ViewExists(string i_name, ref bool o_exists) {
	// Blocks until the request's callback fires, then reads the first returned argument as the
	// bool result.
	GenericCallback sync = new GenericCallback();
	ViewExists(i_name, o_exists, sync.Callback);
	sync.WaitOne();
	o_exists = (bool)sync[0];
}
/// <summary>
/// Starts the request and hands back the GenericCallback, and the overload below later waits on it
/// and reads the result.
/// </summary>
public void ViewExists(out GenericCallback o_sync, string i_name, bool o_exists) {
	o_sync = new GenericCallback();
	ViewExists(i_name, o_exists, o_sync.Callback);
}
public void ViewExists(GenericCallback i_sync, ref bool o_exists) {
	i_sync.WaitOne();
	o_exists = (bool)i_sync[0];
}
/// <summary>
/// _Schema
/// </summary>
public override string _Schema {
	get {
		return _Metaschema;
	}
}
internal static bool ms_serverInstantiate = false;
internal static int ms_serverClassVersion = 1;
}
}
