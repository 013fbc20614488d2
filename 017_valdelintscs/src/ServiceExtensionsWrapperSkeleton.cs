/*
 * Exposes a protocol object that holds one schema-described list of ServiceExtension items. The
 * static constructor parses the embedded XML into a schema node chained to the base skeleton's
 * schema, and copies the base method table. Each instance then takes the "serviceExtensions" entry
 * from that schema's property map to build its typed list. Remote method lookups by fingerprint
 * read the shared copied table.
 */
#pragma warning disable 1591

namespace valdelin.tscs
{
    using System;
    using System.Collections;
    using valdelin.ct;
    using valdelin.scs;

    /// <summary>
    /// Access to the service extensions list
    /// </summary>
    public abstract class ServiceExtensionsWrapperSkeleton : valdelin.ct.XProtocolObject
    {
		/// <summary>
		/// Declares the node type and a polymorphic list property named serviceExtensions; the
		/// constructor looks the property up by exactly that name.
		/// </summary>
		public const string kMetaSchema = "\r\n            <?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n            \r\n            <Node nodeType=\"ServiceExtensionsWrapper\" baseType=\"\">\r\n                <help>Access to the service extensions list</help>\r\n                <PropertyNodeList nodeType=\"ServiceExtension\" polymorphic=\"1\">\r\n                    <name>serviceExtensions</name>\r\n                    <help>Service Extensions to TestServer for access to features outside of the Test classes, such as StatViewer ViewTemplates</help>\r\n                </PropertyNodeList>\r\n            </Node>\r\n        ";

public static readonly valdelin.scs.SchemaNode ms_metaSchema;
protected static readonly System.Collections.Hashtable ms_Methods;

static ServiceExtensionsWrapperSkeleton()
{
ms_metaSchema = new valdelin.scs.SchemaNode(kMetaSchema, valdelin.ct.XProtocolObjectSkeleton.ms_metaSchema);

ms_Methods = null;
// Cloning gives this class its own table, so entries added to it do not change the base skeleton's
// table.
ms_Methods = (System.Collections.Hashtable)valdelin.ct.XProtocolObjectSkeleton.ms_Methods.Clone();

}

protected ServiceExtensionsWrapperSkeleton.MAIServiceExtensionList m_serviceExtensions = null;

public ServiceExtensionsWrapperSkeleton()
{
System.Collections.SortedList map = ms_metaSchema.GetPropertyMap();
// If the key did not match the schema, the SortedList indexer would return null and the list would
// get a null schema.
m_serviceExtensions = new ServiceExtensionsWrapperSkeleton.MAIServiceExtensionList((valdelin.scs.Schema)map["serviceExtensions"], this);
}

public override void Dispose()
{
// Only a call made while m_disposed is false disposes anything; the base object is disposed before
// the list.
if (!m_disposed)
{
base.Dispose();

m_serviceExtensions.Dispose();
}
}

public override valdelin.scs.SchemaNode schema
{
get
{
return ms_metaSchema;
}
}

[SerializableProperty()]
public ServiceExtensionsWrapperSkeleton.MAIServiceExtensionList serviceExtensions
{
get
{
return m_serviceExtensions;
}
}

public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
{
// An unknown fingerprint gives null, since the Hashtable indexer returns null for missing keys and
// casting null succeeds.
return (XRemoteMethod)ms_Methods[i_fingerprint];
}

public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
{
return (XRemoteMethod)ms_Methods[i_fingerprint];
}

public override bool EventMatcher(XmlRequestContext i_context)
{
return base.EventMatcher(i_context);
}

public static valdelin.ct.PackageManager.ClassInfo _classInfo {
    get {
        System.Collections.ArrayList v = new System.Collections.ArrayList();
        v.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("ServiceExtensionsWrapper", 1, false));
        // A new ClassInfo is built on every read, registering version 1 of
        // ServiceExtensionsWrapper and chaining to the base class info.
        return new valdelin.ct.PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(ServiceExtensionsWrapper), "ServiceExtensionsWrapper", 1, false, v, "");
    }
}

public class MAIServiceExtensionList : valdelin.ct.PropertyObjectList
{
public MAIServiceExtensionList(valdelin.scs.Schema i_schema, valdelin.ct.ServerObjectBase i_parent) 
    : base(i_schema, typeof(ServiceExtension), true, i_parent) {}


public new ServiceExtension this[int i_index] 
{
// The cast throws InvalidCastException if the base list holds an item that is not a
// ServiceExtension.
get {   return (ServiceExtension)base[i_index];  }
set { base[i_index] = value; }
}


public void Insert(int i_index, ServiceExtension i_value)
{
base.Insert(i_index, i_value);
}

public int Add(ServiceExtension i_value)
{
return base.Add(i_value);
}

public new bool Contains(ServiceExtension i_value)
{
return base.Contains(i_value);
}

public new int IndexOf(ServiceExtension i_value)
{
return base.IndexOf(i_value);
}

public void Remove(ServiceExtension i_value)
{
base.Remove(i_value);
}

}  // end of ServiceExtensionsWrapperSkeleton.MAIServiceExtensionList
}  // end of ServiceExtensionsWrapperSkeleton
}  // end of namespace

#pragma warning restore 1591
