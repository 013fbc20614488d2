/*
 * Declares the Route schema and the observable properties behind it. The XML text is parsed once
 * into a static schema node. Each instance builds one property wrapper per field from that node's
 * property map, seeded with the same defaults the XML lists. Every setter follows one sequence:
 * return if unchanged, fire the Changing event, store the value, then hand the Changed event to
 * the current execution context. Remote methods are looked up in a static table copied from the
 * base class, and _classInfo describes the concrete Route type for package registration.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
#pragma warning disable 1591 // ignore warnings about documentation

namespace valdelin.tscs {
    public abstract class RouteSkeleton : valdelin.ct.XProtocolObject {
        /// <summary>
        /// The XML lists five string properties and one integer property. protocol and targetType
        /// carry choice lists, and mask carries a dotted-quad regex and an obsolete note.
        /// prefixLength declares a range of 1 to 128, wider than the 32 that Route.Verifier allows
        /// for IPv4. The defaults here are repeated in the constructor, so a change to one must be
        /// made in the other.
        /// </summary>
        public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            <Node nodeType=""Route"" baseType="""">
                <help>Route class represents a route</help>
                <PropertyString>
                    <name>protocol</name>
                    <default>IPv4</default>
                    <choices>
            			<choice value=""IPv4"" name=""IPv4"" />
            			<choice value=""IPv6"" name=""IPv6"" />
            		</choices>
            		<description>Protocol family for which the route is configured.</description>
                </PropertyString>
                <PropertyString>
                    <name>targetType</name>
                    <default>net</default>
                    <choices>
            			<choice value=""net"" name=""net"" />
            			<choice value=""host"" name=""host"" />
            		</choices>
            		<description>net: the target is a network; host: the target is a host.</description>
                </PropertyString>
                <PropertyString>
                    <name>destinationIp</name>
                    <default>10.10.0.0</default>
            		<regexDescription>It is not a correct IP address.</regexDescription>
                    <description>The destination network or host.</description>
                    <help><![CDATA[The destination network or host. 
                    User can provide IP addresses in dotted decimal or host/network names.]]></help>
                </PropertyString>
                <PropertyString>
                    <name>gateway</name>
                    <default>10.10.10.1</default>
            		<regexDescription>It is not a correct IP address.</regexDescription>
                    <description>Route packets via a gateway.</description>
                    <help><![CDATA[Route packets via a gateway.  NOTE: The specified gateway must be reachable first. This usually means that you have to set up a static route
                    to the gateway beforehand. If you specify the address of one of your local interfaces, it will be used to  decide  about  the  interface  to
                    which the packets should be routed to. This is a BSDism compatibility hack.]]></help>
                </PropertyString>
                <PropertyString>
                    <name>mask</name>
                    <default>255.255.255.0</default>
            		<regex>\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b</regex>
            		<regexDescription>It is not a correct IP mask.</regexDescription>
                    <description>When adding a network route, the netmask to be used.</description>
                    <obsolete>Please use prefix instead.</obsolete>
                </PropertyString>
                <PropertyInt>
                    <name>prefixLength</name>
                    <default>24</default>
                    <min>1</min>
                    <max>128</max>
                    <description>This is the network prefix length when the target is a network.</description>
                </PropertyInt>
            </Node>
        ";

        /// <summary>
        /// Parsed once per type with the base skeleton's schema as the parent node; every instance
        /// reads its property map from this shared object.
        /// </summary>
        public static readonly valdelin.scs.SchemaNode ms_metaSchema = new valdelin.scs.SchemaNode( kMetaSchema
            , valdelin.ct.XProtocolObjectSkeleton.ms_metaSchema );

        /// <summary>
        /// Hides the base class's table of the same name, so lookups in this class use the copy
        /// made by the static constructor.
        /// </summary>
        protected static readonly Hashtable ms_Methods = null;

        /// <summary>
        /// Declared without a wrapper field, unlike the other properties, so the subclass must
        /// supply both accessors; Route keeps the value in prefixLength.
        /// </summary>
        [System.ObsoleteAttribute("Please use prefix instead.",false)]
        [valdelin.ct.SerializableProperty]
        public abstract string mask {
            get;
            set;
        }

        /// <summary>
        /// Hashtable.Clone makes a shallow copy: a new table that shares the base entries. Adding
        /// methods to it therefore does not change the base table.
        /// </summary>
        static RouteSkeleton() { ms_Methods = (Hashtable) valdelin.ct.XProtocolObjectSkeleton.ms_Methods.Clone();
            
        }
        /// <summary>
        /// Synchronized add and remove lock on this object, so concurrent subscriptions and
        /// removals are serialized and do not lose handlers.
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventProtocolChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_onProtocolChanging += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_onProtocolChanging -= value; }
        }
        /// <summary>
        /// Null while nobody subscribes; the protocol setter tests it before raising the event.
        /// </summary>
        private valdelin.ct.ValueChangeHandler m_onProtocolChanging;

        /// <summary>
        /// Handlers run only after the new value is stored, and they are dispatched through
        /// ExecContext.ProcessEvent rather than invoked directly.
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventProtocolChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_onProtocolChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_onProtocolChanged -= value; }
        }
        private valdelin.ct.ValueChangeHandler m_onProtocolChanged;

        /// <summary>
        /// Same Changing and Changed pair for targetType, with the same locking and ordering as the
        /// protocol events.
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventTargetTypeChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_onTargetTypeChanging += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_onTargetTypeChanging -= value; }
        }
        private valdelin.ct.ValueChangeHandler m_onTargetTypeChanging;

        public event valdelin.ct.ValueChangeHandler EventTargetTypeChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_onTargetTypeChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_onTargetTypeChanged -= value; }
        }
        private valdelin.ct.ValueChangeHandler m_onTargetTypeChanged;

        /// <summary>
        /// Same pair for destinationIp; Changing handlers receive the raw string before it is
        /// stored.
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventDestinationIpChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_onDestinationIpChanging += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_onDestinationIpChanging -= value; }
        }
        private valdelin.ct.ValueChangeHandler m_onDestinationIpChanging;

        public event valdelin.ct.ValueChangeHandler EventDestinationIpChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_onDestinationIpChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_onDestinationIpChanged -= value; }
        }
        private valdelin.ct.ValueChangeHandler m_onDestinationIpChanged;

        /// <summary>
        /// Same pair for gateway, raised by the gateway setter in the same order.
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventGatewayChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_onGatewayChanging += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_onGatewayChanging -= value; }
        }
        private valdelin.ct.ValueChangeHandler m_onGatewayChanging;

        public event valdelin.ct.ValueChangeHandler EventGatewayChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_onGatewayChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_onGatewayChanged -= value; }
        }
        private valdelin.ct.ValueChangeHandler m_onGatewayChanged;

        /// <summary>
        /// Same pair for prefixLength; the event values are the boxed old and new lengths.
        /// </summary>
        public event valdelin.ct.ValueChangeHandler EventPrefixLengthChanging
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_onPrefixLengthChanging += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_onPrefixLengthChanging -= value; }
        }
        private valdelin.ct.ValueChangeHandler m_onPrefixLengthChanging;

        public event valdelin.ct.ValueChangeHandler EventPrefixLengthChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { m_onPrefixLengthChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { m_onPrefixLengthChanged -= value; }
        }
        private valdelin.ct.ValueChangeHandler m_onPrefixLengthChanged;

        /// <summary>
        /// Wrappers that hold the actual values. They stay null until the constructor runs, and
        /// every property accessor reads and writes through them.
        /// </summary>
        protected valdelin.ct.PropertyString m_protocol = null;
        protected valdelin.ct.PropertyString m_targetType = null;
        protected valdelin.ct.PropertyString m_destinationIp = null;
        protected valdelin.ct.PropertyString m_gateway = null;
        protected valdelin.ct.PropertyInt m_prefixLength = null;


        /// <summary>
        /// Each wrapper receives its default value, its schema entry looked up by property name,
        /// and this object as owner. A name missing from the map yields a null schema entry,
        /// because the SortedList indexer returns null for an absent key.
        /// </summary>
        public RouteSkeleton() {
            System.Collections.SortedList props = ms_metaSchema.GetPropertyMap();
            m_protocol = new valdelin.ct.PropertyString( "IPv4",( valdelin.scs.Schema ) props[ "protocol" ], this );
            m_targetType = new valdelin.ct.PropertyString( "net",( valdelin.scs.Schema ) props[ "targetType" ], this );
            m_destinationIp = new valdelin.ct.PropertyString( "10.10.0.0",( valdelin.scs.Schema ) props[ "destinationIp" ], this );
            m_gateway = new valdelin.ct.PropertyString( "10.10.10.1",( valdelin.scs.Schema ) props[ "gateway" ], this );
            m_prefixLength = new valdelin.ct.PropertyInt( 24,( valdelin.scs.Schema ) props[ "prefixLength" ], this );
        }

        /// <summary>
        /// Releases the base first and then each wrapper; once m_disposed is set, a further call
        /// does nothing.
        /// </summary>
        public override void Dispose() {
            if ( !m_disposed ) {
                base.Dispose();
                m_protocol.Dispose();
                m_targetType.Dispose();
                m_destinationIp.Dispose();
                m_gateway.Dispose();
                m_prefixLength.Dispose();
            }
        }

        /// <summary>
        /// Every instance reports the one static schema node.
        /// </summary>
        public override valdelin.scs.SchemaNode schema {
            get { return ms_metaSchema; }
        }

        [valdelin.ct.SerializableProperty]
        public string protocol {
            get {
                return this.m_protocol.v;
            }
            // Setting a value equal to the current one returns early, so no event fires. Both
            // events carry the wrapper's name together with the old and new values, for example
            // old "IPv4" and new "IPv6".
            set {
                object oldValue = this.m_protocol.v;
                if ( object.Equals( oldValue, value ) ) {
                    return ;
                }
                // The Changing event is skipped when the current context disables events, but the
                // Changed event below is handed to ProcessEvent either way. A Changing handler
                // that throws stops the setter here, so the old value stays in place.
                if ( this.m_onProtocolChanging != null
                 && !valdelin.ct.ExecContext.CurrentContext.DisableEvents ) {
                    m_onProtocolChanging( this, new valdelin.ct.ValueChangeEvent( this.m_protocol.Name, oldValue, value ) );
                }
                this.m_protocol.v = value;
                if ( this.m_onProtocolChanged != null ) {
                    valdelin.ct.ExecContext.CurrentContext.ProcessEvent( this.m_onProtocolChanged, this, new valdelin.ct.ValueChangeEvent( this.m_protocol.Name, oldValue, value ) );
                }
            }
        }

        [valdelin.ct.SerializableProperty]
        public string targetType {
            get {
                return this.m_targetType.v;
            }
            // Same sequence as the protocol setter: no-op on an equal value, Changing before the
            // store, Changed through the execution context after it.
            set {
                object oldValue = this.m_targetType.v;
                if ( object.Equals( oldValue, value ) ) {
                    return ;
                }
                if ( this.m_onTargetTypeChanging != null
                 && !valdelin.ct.ExecContext.CurrentContext.DisableEvents ) {
                    m_onTargetTypeChanging( this, new valdelin.ct.ValueChangeEvent( this.m_targetType.Name, oldValue, value ) );
                }
                this.m_targetType.v = value;
                if ( this.m_onTargetTypeChanged != null ) {
                    valdelin.ct.ExecContext.CurrentContext.ProcessEvent( this.m_onTargetTypeChanged, this, new valdelin.ct.ValueChangeEvent( this.m_targetType.Name, oldValue, value ) );
                }
            }
        }

        [valdelin.ct.SerializableProperty]
        public string destinationIp {
            get {
                return this.m_destinationIp.v;
            }
            // Same sequence; the string is stored without any address check here, and checking it
            // is left to the handlers and to Route.Verifier.
            set {
                object oldValue = this.m_destinationIp.v;
                if ( object.Equals( oldValue, value ) ) {
                    return ;
                }
                if ( this.m_onDestinationIpChanging != null
                 && !valdelin.ct.ExecContext.CurrentContext.DisableEvents ) {
                    m_onDestinationIpChanging( this, new valdelin.ct.ValueChangeEvent( this.m_destinationIp.Name, oldValue, value ) );
                }
                this.m_destinationIp.v = value;
                if ( this.m_onDestinationIpChanged != null ) {
                    valdelin.ct.ExecContext.CurrentContext.ProcessEvent( this.m_onDestinationIpChanged, this, new valdelin.ct.ValueChangeEvent( this.m_destinationIp.Name, oldValue, value ) );
                }
            }
        }

        [valdelin.ct.SerializableProperty]
        public string gateway {
            get {
                return this.m_gateway.v;
            }
            // Same sequence as destinationIp, with the gateway events.
            set {
                object oldValue = this.m_gateway.v;
                if ( object.Equals( oldValue, value ) ) {
                    return ;
                }
                if ( this.m_onGatewayChanging != null
                 && !valdelin.ct.ExecContext.CurrentContext.DisableEvents ) {
                    m_onGatewayChanging( this, new valdelin.ct.ValueChangeEvent( this.m_gateway.Name, oldValue, value ) );
                }
                this.m_gateway.v = value;
                if ( this.m_onGatewayChanged != null ) {
                    valdelin.ct.ExecContext.CurrentContext.ProcessEvent( this.m_onGatewayChanged, this, new valdelin.ct.ValueChangeEvent( this.m_gateway.Name, oldValue, value ) );
                }
            }
        }

        [valdelin.ct.SerializableProperty]
        public long prefixLength {
            get {
                return this.m_prefixLength.v;
            }
            // Same sequence. Any long is stored without a range check here; Route.Verifier
            // enforces 1 to 32 or 1 to 128 for network routes.
            set {
                object oldValue = this.m_prefixLength.v;
                if ( object.Equals( oldValue, value ) ) {
                    return ;
                }
                if ( this.m_onPrefixLengthChanging != null
                 && !valdelin.ct.ExecContext.CurrentContext.DisableEvents ) {
                    m_onPrefixLengthChanging( this, new valdelin.ct.ValueChangeEvent( this.m_prefixLength.Name, oldValue, value ) );
                }
                this.m_prefixLength.v = value;
                if ( this.m_onPrefixLengthChanged != null ) {
                    valdelin.ct.ExecContext.CurrentContext.ProcessEvent( this.m_onPrefixLengthChanged, this, new valdelin.ct.ValueChangeEvent( this.m_prefixLength.Name, oldValue, value ) );
                }
            }
        }

        /// <summary>
        /// Looks up a remote method by fingerprint in the copied table. An unknown fingerprint
        /// gives null, because the Hashtable indexer returns null for a missing key.
        /// </summary>
        public static valdelin.ct.XRemoteMethod GetRemoteMethodStatic( string i_fingerprint ) {
            return ( valdelin.ct.XRemoteMethod ) ms_Methods[ i_fingerprint ];
        }
        /// <summary>
        /// Instance form of the same lookup, answering from the same static table.
        /// </summary>
        public override valdelin.ct.XRemoteMethod GetRemoteMethod( string i_fingerprint ) {
            return ( valdelin.ct.XRemoteMethod ) ms_Methods[ i_fingerprint ];
        }

        /// <summary>
        /// Adds no matching of its own and returns the base result.
        /// </summary>
        public override bool EventMatcher( valdelin.ct.XmlRequestContext i_context ) {
            return base.EventMatcher( i_context );
        }

        /// <summary>
        /// Builds a new description on each read. It combines the parent class info, the concrete
        /// type Route, the type name "Route" at version 1, and a one-entry version list naming the
        /// same type and version.
        /// </summary>
        public static valdelin.ct.PackageManager.ClassInfo _classInfo {
            get {
                ArrayList versions = new ArrayList();
                versions.Add( new valdelin.ct.PackageManager.UserDefinedTypeVersion( "Route", 1, false ) );
                return new valdelin.ct.PackageManager.ClassInfo( valdelin.ct.XProtocolObjectSkeleton._classInfo
                                                    , typeof( Route )
                                                    , "Route", 1, false, versions, "" );
            }
        }
    } // class RouteSkeleton

#pragma warning restore 1591 // stop ignoring warnings about documentation
}
