/*
 * Wraps a single list-valued property, serviceExtensions, that holds ServiceExtension objects. The
 * constructor's init builds the list once, naming it with k_serviceExtensions and binding it to
 * this object as its container. Reads go through the serviceExtensions getter, which calls
 * _Prefetch first and then hands back that same list instance. The nested ServiceExtension_List
 * puts typed casts over the untyped PropertySubNodeList members. The schema string marks the list
 * polymorphic.
 */
using System;
using System.Collections.Generic;

namespace valdelin.clcs
{
/// <summary>
/// Access to the service extensions list
/// </summary>
public class ServiceExtensionsWrapper : XProtocolObject
{
	public const string k_serviceExtensions = "serviceExtensions";
		
	public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"ServiceExtensionsWrapper\" baseType=\"\">\n  <help>Access to the service extensions list</help>\n  <PropertyNodeList nodeType=\"ServiceExtension\" polymorphic=\"1\">\n    <name>serviceExtensions</name>\n    <help>Service Extensions to TestServer for access to features outside of the Test classes, such as StatViewer ViewTemplates</help>\n  </PropertyNodeList>\n</Node>\n";
	public static ServiceExtensionsWrapper _Create(ITransactionContext i_context)
	{
		return (ServiceExtensionsWrapper)(i_context.CreateNewObject(typeof(ServiceExtensionsWrapper)));
	}
	public static ServiceExtensionsWrapper _Create(ITransactionContext i_context, long i_objectId)
	{
		return (ServiceExtensionsWrapper)(i_context.CreateOrGetObject(typeof(ServiceExtensionsWrapper), i_objectId));
	}

	/// <summary>
	/// Null only until the constructor runs init, so the public getter returns a non-null list.
	/// </summary>
	internal ServiceExtension_List m_serviceExtensions = null;
	protected ServiceExtensionsWrapper(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId) {
		init();
	}
	private void init()
		{
			m_serviceExtensions = new ServiceExtension_List(k_serviceExtensions, this);
		}
	/// <summary>
	/// Service Extensions to TestServer for access to features outside of the Test classes, such as StatViewer ViewTemplates
	/// </summary>
	public ServiceExtension_List serviceExtensions
		{
			// There is no setter, so callers change the list in place. _Prefetch runs on every
			// read before the list is returned.
			get { 
				_Prefetch();
				return m_serviceExtensions; }
		}
	

	public override string _Schema { get {
		return _Metaschema;
	}}
	internal static Boolean ms_serverInstantiate = false;
	internal static int ms_serverClassVersion = 1;
		public class ServiceExtension_List : PropertySubNodeList
		{
			public ServiceExtension_List(string i_name, ClientObjectBase i_container) : base(i_name, i_container, typeof(ServiceExtension), true, false) {
			}
			/// <summary>
			/// The getter casts the base element, so an element that is not a ServiceExtension
			/// throws InvalidCastException.
			/// </summary>
			public new ServiceExtension this[int i_index] {
				get {
					return (ServiceExtension)base[i_index]; }
				set {
					base[i_index] = value; }
			}
			/// <summary>
			/// The base call is handed the element type to build the array, and the result is then
			/// cast to the typed array.
			/// </summary>
			public new ServiceExtension[] ToArray() {
				return (ServiceExtension[])ToArray(typeof(ServiceExtension)); }
			public void Insert(int i_index, ServiceExtension i_value) {
				base.Insert(i_index, i_value); }
			public int Add(ServiceExtension i_value) {
				return base.Add(i_value); }
			public bool Contains(ServiceExtension i_value) {
				return base.Contains(i_value); }
			public int IndexOf(ServiceExtension i_value) {
				return base.IndexOf(i_value); }
			public void Remove(ServiceExtension i_value) {
				base.Remove(i_value); }
			/// <summary>
			/// Goes through the typed indexer, so it returns and casts exactly as this[i_index]
			/// does.
			/// </summary>
			public new ServiceExtension Get(int i_index) {
				return this[i_index]; }
		}
		
	
}
}
