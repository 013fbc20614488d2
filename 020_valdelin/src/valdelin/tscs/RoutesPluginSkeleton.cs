/*
 * Declares the RoutesPlugin schema, whose single property is a list of Route nodes, together with
 * the typed list that holds them. The static schema node and the method table copied from
 * GlobalPluginSkeleton are shared by all instances. Each instance builds its list from the
 * schema's "routes" entry and disposes of it after the base.
 */
using System;
using System.Collections;
using valdelin.ct;
using static valdelin.ct.PackageManager;
using valdelin.scs;
#pragma warning disable 1591 // ignore warnings about documentation

namespace valdelin.tscs
{
    public abstract class RoutesPluginSkeleton : valdelin.ct.GlobalPlugin
    {
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8"" ?> 
            <Node nodeType=""RoutesPlugin"" baseType=""GlobalPlugin"">
                <help>Stackelement plugin through which users can configure routes on ports</help>
            	<PropertyNodeList nodeType=""Route"">
            		<name>routes</name>
            		<description>The route data</description>
            	</PropertyNodeList>
            </Node>
        ";

        public static readonly SchemaNode ms_metaSchema =
                new SchemaNode(kMetaSchema,
                               GlobalPluginSkeleton.ms_metaSchema);

        protected static readonly Hashtable ms_Methods = null;

        /// <summary>
        /// Created in the constructor and exposed read-only through routes, so callers change its
        /// contents rather than replacing it.
        /// </summary>
        protected MAIRouteList m_routes = null;

        static RoutesPluginSkeleton()
        {
            // Shallow copy of the base table, so entries added for this class stay out of the base
            // table.
            ms_Methods = (Hashtable) GlobalPluginSkeleton.ms_Methods.Clone();
        }

        public RoutesPluginSkeleton()
        {
            SortedList props = ms_metaSchema.GetPropertyMap();
            m_routes = new MAIRouteList((Schema) props["routes"], this);
        }

        /// <summary>
        /// Does nothing once m_disposed is set; otherwise the base is released before the route
        /// list.
        /// </summary>
        public override void Dispose()
        {
            if (!m_disposed)
            {
                base.Dispose();
                m_routes.Dispose();
            }
        }

        public override SchemaNode schema
        {
            get { return ms_metaSchema; }
        }

        [SerializableProperty]
        public MAIRouteList routes
        {
            get { return m_routes; }
        }

        public static valdelin.ct.XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
        {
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

        /// <summary>
        /// Rebuilt on each read, pairing parent info from GlobalPluginSkeleton with the concrete
        /// RoutesPlugin type at version 1.
        /// </summary>
        public static valdelin.ct.PackageManager.ClassInfo _classInfo
        {
            get
            {
                ArrayList versions = new ArrayList();
                versions.Add(new UserDefinedTypeVersion("RoutesPlugin", 1, false));
                return new ClassInfo(GlobalPluginSkeleton._classInfo,
                                        typeof(RoutesPlugin),
                                        "RoutesPlugin",
                                        1, false, versions, "");
            }
        }

        /// <summary>
        /// Typed facade over PropertyObjectList with element type Route. Each member forwards to
        /// the base and only narrows the parameter or result to Route.
        /// </summary>
        public class MAIRouteList : PropertyObjectList
        {
            public MAIRouteList(Schema i_schema, ServerObjectBase i_parent)
                : base(i_schema, typeof(Route), false, i_parent)
            {
            }

            /// <summary>
            /// Hides the base indexer; the getter casts the element, so one that is not a Route
            /// throws InvalidCastException.
            /// </summary>
            public new Route this[int i_index]
            {
                get { return (Route)base[i_index]; }
                set { base[i_index] = value; }
            }

            public void Insert(int i_index, Route i_value)
            {
                base.Insert(i_index, i_value);
            }

            public int Add(Route i_value)
            {
                return base.Add(i_value);
            }

            public bool Contains(Route i_value)
            {
                return base.Contains(i_value);
            }

            public int IndexOf(Route i_value)
            {
                return base.IndexOf(i_value);
            }

            public void Remove(Route i_value)
            {
                base.Remove(i_value);
            }
        }
    } // class RoutesPluginSkeleton
}
#pragma warning restore 1591 // stop ignoring warnings about documentation
