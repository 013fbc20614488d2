/*
 * Defines an Ethernet ELM card plugin whose two settings, negotiateMasterSlave and
 * negotiationType, are declared in an embedded XML meta schema. The static constructor parses that
 * schema with the CardPlugin schema as its base and copies the parent's remote-method table. Each
 * instance then builds its property holders by looking up the schema's property map by name. The
 * setters ignore unchanged values, raise a Changing event directly, store the value, and then hand
 * a Changed event to the current execution context. The concrete EthernetELMPlugin only adds its
 * layer-1 type name.
 */
#region Using Directives

using valdelin.ct;
using valdelin.IChassisConfigPackage;
using valdelin.scs;
using log4net;
using System;
using System.Collections;


#endregion

namespace valdelin.tscs
{
   #region EthernetELMPluginSkeleton

   // code for EthernetELM Plugin skeleton class
   //
   // property variations supported:  FieldPairs = n, fields per pair = 0:
   //        boolean negotiateMasterSlave;
   //		  string negotiationType;

   public abstract class EthernetELMPluginSkeleton : CardPlugin
   {
      // meta_schema for differentiated properties of this class
      public new const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""EthernetELMPlugin"" baseType=""CardPlugin"">	
            	<PropertyBoolean>
                    <name>negotiateMasterSlave</name>
                    <description>Enable the negotiation if true, disable if false.</description>
                </PropertyBoolean>
                <PropertyString>
            		<name>negotiationType</name>
            		<description>Type of negotiation.</description>
            		<default>master</default>
                    <choices>
                    	<choice value=""master"" name=""Master"" />
                    	<choice value=""slave"" name=""Slave"" />
                    </choices>
                </PropertyString>
                <help>Plugin to set Ethernet ELM specific settings in Ethernet ELM type ports.</help>
            </Node>
            
        ";

      /// <summary>
      /// Built once for the class and shared by every instance through the schema property.
      /// </summary>
      public static readonly SchemaNode ms_metaSchema;
      /// <summary>
      /// The new modifier hides the base table, so lookups made through this class use its own
      /// copy.
      /// </summary>
      protected new static readonly Hashtable ms_Methods;
      static EthernetELMPluginSkeleton()
      {
         ms_metaSchema = new SchemaNode( kMetaSchema, CardPluginSkeleton.ms_metaSchema );
         // the methods ...
         ms_Methods = null;
         // Cloning gives this class its own table, so entries added here leave
         // CardPluginSkeleton's table unchanged; the clone is shallow, so the method objects
         // themselves are shared.
         ms_Methods = (Hashtable) CardPluginSkeleton.ms_Methods.Clone();
      }

      protected valdelin.ct.PropertyBool m_negotiateMasterSlave = null;
      protected valdelin.ct.PropertyString m_negotiationType = null;

      public EthernetELMPluginSkeleton()
         : base()
      {
         // The keys must match the name elements in kMetaSchema; a mismatched name would give the
         // property holder a null Schema.
         SortedList l_propertyMap = ms_metaSchema.GetPropertyMap();

         m_negotiateMasterSlave = new valdelin.ct.PropertyBool( (Schema) l_propertyMap[ "negotiateMasterSlave" ], this );
         // The initial value "master" matches the default declared in the schema.
         m_negotiationType = new valdelin.ct.PropertyString( "master", (Schema) l_propertyMap[ "negotiationType" ], this );
      }

      public override void Dispose()
      {
         // Base cleanup runs before the two property holders are disposed.
         if (!m_disposed)
         {
            // do required cleanup
            base.Dispose();
            this.m_negotiateMasterSlave.Dispose();
            this.m_negotiationType.Dispose();

         }
      }

      public override SchemaNode schema
      {
         get
         {
            return ms_metaSchema;
         }
      }               

      // events
      public event ValueChangeHandler EventNegotiateMasterSlaveChanging = null;
      public event ValueChangeHandler EventNegotiateMasterSlaveChanged = null;
      public event ValueChangeHandler EventNegotiationTypeChanging = null;
      public event ValueChangeHandler EventNegotiationTypeChanged = null;

      //--------------------------------------------------------
      // Schema methods
      //--------------------------------------------------------

      [SerializableProperty]
      public     bool negotiateMasterSlave   
      {
         get{   return m_negotiateMasterSlave.v;        }
         set{  
            // The old value is boxed so that object.Equals can compare it, so assigning the
            // current value raises no events at all.
            object l_oldValue = m_negotiateMasterSlave.v;
            if( object.Equals( l_oldValue, value ) )
               return;
 
            // Changing is raised synchronously and before the store, so handlers still see the old
            // value in place; it is skipped when the current context disables events.
            if( EventNegotiateMasterSlaveChanging != null && !ExecContext.CurrentContext.DisableEvents )
               EventNegotiateMasterSlaveChanging( this, new ValueChangeEvent( m_negotiateMasterSlave.Name, l_oldValue, value ) );
            m_negotiateMasterSlave.v = value;
            // Changed is not checked against DisableEvents here; delivery is left to the context's
            // ProcessEvent.
            if( EventNegotiateMasterSlaveChanged != null )
               ExecContext.CurrentContext.ProcessEvent( EventNegotiateMasterSlaveChanged, this, new ValueChangeEvent( m_negotiateMasterSlave.Name, l_oldValue, value ) );
            }
      }
      [SerializableProperty]
      public     string negotiationType   
      {
         get{   return m_negotiationType.v;        }
         set{  
            // For strings object.Equals compares by content, so assigning an equal string is a
            // no-op, while going from null to "master" counts as a change.
            object l_oldValue = m_negotiationType.v;
            if( object.Equals( l_oldValue, value ) )
               return;
 
            if( EventNegotiationTypeChanging != null && !ExecContext.CurrentContext.DisableEvents )
               EventNegotiationTypeChanging( this, new ValueChangeEvent( m_negotiationType.Name, l_oldValue, value ) );
            m_negotiationType.v = value;
            if( EventNegotiationTypeChanged != null )
               ExecContext.CurrentContext.ProcessEvent( EventNegotiationTypeChanged, this, new ValueChangeEvent( m_negotiationType.Name, l_oldValue, value ) );
            }
      }
      

     //--------------------------------------------------------
      // RemoteMethodMapper methods
      //--------------------------------------------------------


      /// <summary>
      /// Look up a remote method by fingerprint.
      /// </summary>
      /// <param name="i_fingerprint">Fingerprint to look up.</param>
      /// <returns>The mapped remote method, if found; otherwise null.</returns>
      public static XRemoteMethod GetRemoteMethodStatic( string i_fingerprint )
      {
         // The Hashtable indexer returns null for an unknown fingerprint, so the cast yields null
         // rather than throwing.
         return (XRemoteMethod) ms_Methods[ i_fingerprint ];
      }

      /// <summary>
      /// Virtual wrapper for static method GetRemoteMethod.  Looks up a remote
      /// method by fingerprint.
      /// </summary>
      /// <param name="i_fingerprint">Fingerprint to lookup.</param>
      /// <returns>The mapped remote method, if found; otherwise null.</returns>
      public override XRemoteMethod GetRemoteMethod( string i_fingerprint )
      { // defined to support inheritance
         // Reads the same table as the static lookup, so a caller holding a base reference reaches
         // this class's methods through the virtual call.
         return (XRemoteMethod) ms_Methods[ i_fingerprint ];
      }

      //--------------------------------------------------------
      // EventMatchers
      //--------------------------------------------------------
      // Test whether the event summary created by this event matches
      // the PushSchema specified in request context.
      public override bool EventMatcher( XmlRequestContext i_context )
      {
         // Adds no matching of its own, so events match exactly as they do for the base plugin.
         return base.EventMatcher( i_context );
      }

      //--------------------------------------------------------
      // Class/introspection for Property_List()
      //--------------------------------------------------------
      public static PackageManager.ClassInfo _classInfo
      {
         get
         {
            // Every access builds a fresh list and ClassInfo rather than caching them.
            ArrayList supportedClasses = new ArrayList();
            supportedClasses.Add( new PackageManager.UserDefinedTypeVersion( "EthernetELMPlugin", 1, false ) );

            // Registers EthernetELMPlugin at version 1 and chains to the CardPlugin class info as
            // its parent.
            return new PackageManager.ClassInfo( CardPluginSkeleton._classInfo, typeof( EthernetELMPlugin ), "EthernetELMPlugin", 1, false, supportedClasses, "" );
         }
      }

   }   // class EthernetELMPluginSkeleton

  public class EthernetELMPlugin : EthernetELMPluginSkeleton
    {
     public override string GetLayer1Type()
     {
        // The layer-1 type name is resolved from the EthernetELMType enum value through
        // ChassisConfig.
        return ChassisConfig.GetLayer1TypeName( Layer1Type.EthernetELMType );
     }
    }
   #endregion  EthernetELMPluginSkeleton
}
