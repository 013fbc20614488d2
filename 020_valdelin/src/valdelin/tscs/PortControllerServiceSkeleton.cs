/*
 * Registers PortControllerService with the remote-object layer. The static constructor parses the
 * XML meta-schema into a schema node based on XProtocolObjectSkeleton's schema and copies that
 * base's remote-method table. Both schema and method lookups read those shared statics. _classInfo
 * describes the class and its type version for the package manager.
 */
using System.Collections;
using valdelin.ct;
using valdelin.scs;
using valdelin.tscs;


namespace valdelin.tscs
{
public abstract class PortControllerServiceSkeleton :
            valdelin.ct.XProtocolObject
{
public const string kMetaSchema =
"\r\n" +
"            <?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" +
"            <Node nodeType=\"PortControllerService\" baseType=\"\">\r\n" +
"            </Node>\r\n" +
"        ";

public static readonly valdelin.scs.SchemaNode ms_metaSchema;
protected static readonly System.Collections.Hashtable ms_Methods;
static PortControllerServiceSkeleton()
{
    ms_metaSchema = new valdelin.scs.SchemaNode(kMetaSchema, valdelin.ct.XProtocolObjectSkeleton.ms_metaSchema);
    ms_Methods = null;
    // The base table is cloned, so entries added for this class do not appear in the base class's
    // table.
    ms_Methods = (System.Collections.Hashtable)valdelin.ct.XProtocolObjectSkeleton.ms_Methods.Clone();
}

public PortControllerServiceSkeleton()
{
    ms_metaSchema.GetPropertyMap();
}

public override void Dispose()
{
    // Once m_disposed is set, the base Dispose is not called again.
    if (!m_disposed)
    {
        base.Dispose();
    }
}

public override valdelin.scs.SchemaNode schema
{
    get { return ms_metaSchema; }
}

// Method dispatch table
public static valdelin.ct.XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
{
    // A fingerprint missing from the table yields null, because the Hashtable indexer returns null
    // for an absent key.
    return (valdelin.ct.XRemoteMethod) ms_Methods[i_fingerprint];
}

public override valdelin.ct.XRemoteMethod GetRemoteMethod(string i_fingerprint)
{
    return (valdelin.ct.XRemoteMethod) ms_Methods[i_fingerprint];
}

public override bool EventMatcher(valdelin.ct.XmlRequestContext i_context)
{
    return base.EventMatcher(i_context);
}


public static valdelin.ct.PackageManager.ClassInfo _classInfo
{
    // A new ClassInfo is built on every access. It lists one type version: PortControllerService,
    // version 1.
    get
    {
        // User-Defined Types
        System.Collections.ArrayList udtVersions = new System.Collections.ArrayList();
        udtVersions.Add(new valdelin.ct.PackageManager.UserDefinedTypeVersion("PortControllerService", 1, false));

        valdelin.ct.PackageManager.ClassInfo classInfo =
            new valdelin.ct.PackageManager.ClassInfo(
                    valdelin.ct.XProtocolObjectSkeleton._classInfo, 
                    typeof(valdelin.tscs.PortControllerService), "PortControllerService", 1, 
                    false, udtVersions, "" /*which server could create this*/);
        return classInfo;
    }
}

}
}
