// Description:  Unit Test class for verifying C++ CORBA functionality

using System;
using valdelin.ct;

namespace valdelin.tscs
{

/// <summary>
/// Skeleton for NodeTestA with a single string property, stringVarA. The schema allows it 0 to 20
/// characters and sets its default to "default string".
/// </summary>
public abstract class NodeTestASkeleton : XProtocolObject
{
    public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""NodeTestA"" baseType=""XProtocolObject"">
                <help>
                    NodeTestA is to test CORBA access to TestServer.
                </help>
                <PropertyString>
                    <name>stringVarA</name>
                    <minLength>0</minLength>
                    <maxLength>20</maxLength>
                    <default>default string</default>
                    <description>this is a test string</description>
                    <help>this is a lengthier help text</help>
                </PropertyString>
            </Node>
             
        ";

  public static readonly valdelin.scs.SchemaNode ms_metaSchema;

  static NodeTestASkeleton() 
    {
    // Reading XProtocolObjectSkeleton.ms_metaSchema makes that class finish its static setup
    // before this schema is built on it.
    ms_metaSchema = new valdelin.scs.SchemaNode ( kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema );

    ms_Methods = null;
 // This shallow copy gives NodeTestA its own key set while sharing the parent's method objects.
 ms_Methods    = (System.Collections.Hashtable) XProtocolObjectSkeleton.ms_Methods.Clone ( );

     }
     protected static readonly System.Collections.Hashtable ms_Methods;

     protected PropertyString m_stringVarA = null;

     //
     // Call the init functions, just like in the constructor
     //
     public NodeTestASkeleton()
     {
       System.Collections.SortedList _propMap = ms_metaSchema.GetPropertyMap();
       // The key must match the schema's <name>, and the literal must match its <default>; both
       // are kept in step by hand.
       m_stringVarA = new PropertyString ("default string", (valdelin.scs.Schema)_propMap["stringVarA"], this);          
       }

     /// <summary>
     /// Runs only while m_disposed is false. The base is disposed before m_stringVarA.
     /// </summary>
     public override void Dispose ( )
     {
         if (!m_disposed) 
         {
           base.Dispose ( );
           m_stringVarA.Dispose();
         }
     }

     /// <summary>
     /// Retrieve the schema that describes the node type overrides.
     /// </summary>
     override public valdelin.scs.SchemaNode schema 
     {
       get 
       {
         return ms_metaSchema;
       }
     }

     //
     // Attribute accessors
     //
     [SerializableProperty]
     public string stringVarA 
     {
       get
       {
         return m_stringVarA.v;
       }
       set
       {
         object _oldValue = m_stringVarA.v;

         // Strings compare by content. Writing "default string" over "default string" returns here
         // with no store and no events.
         if ( object.Equals (_oldValue, value))
           return;

         // Changing handlers still see the old value through the getter. A handler that throws
         // stops the store, and the raise is skipped while DisableEvents is set.
         if (EventStringVarAChanging != null  && ! ExecContext.CurrentContext.DisableEvents ) 
           EventStringVarAChanging ( this, new ValueChangeEvent ( m_stringVarA.Name, _oldValue, value ));

         m_stringVarA.v = value;

         // DisableEvents is not checked on this path; Changed goes through the current context's
         // ProcessEvent.
         if ( EventStringVarAChanged != null ) 
           ExecContext.CurrentContext.ProcessEvent ( EventStringVarAChanged, this, 
                                                     new ValueChangeEvent ( m_stringVarA.Name, _oldValue, value ));
       }
     }

	//
     // Event declaractions
     //
     public event ValueChangeHandler EventStringVarAChanging;

     //
     // Event declaractions
     //
     public event ValueChangeHandler EventStringVarAChanged;
public static XRemoteMethod GetRemoteMethodStatic (string i_fingerprint) 
{
    return (XRemoteMethod) ms_Methods [i_fingerprint];
}

/// <summary>
/// Reads the same table as GetRemoteMethodStatic; an unknown fingerprint gives null.
/// </summary>
override public XRemoteMethod GetRemoteMethod (string i_fingerprint) 
{
    return (XRemoteMethod) ms_Methods [i_fingerprint];
}

override public bool EventMatcher (XmlRequestContext i_context) 
  {
    bool _result = base.EventMatcher (i_context);
    return _result;
  }
/*
 * Takes the place of public static PackageManager.ClassInfo _classInfo;
 */ 
public static PackageManager.ClassInfo _classInfo 
{
  get 
    {
    System.Collections.ArrayList udts = new System.Collections.ArrayList();
    udts.Add( new PackageManager.UserDefinedTypeVersion ( "NodeTestA", 1 , false) );

      // typeof(NodeTestA) refers to the concrete class below, not this abstract skeleton. The name
      // "NodeTestA" and version 1 match the entry in udts.
      return new PackageManager.ClassInfo ( XProtocolObjectSkeleton._classInfo, typeof ( NodeTestA ), "NodeTestA", 1, false, udts, "")  ;
    }
}

}//eo NodeTestASkeleton

/// <summary>
/// Concrete class that the skeleton's _classInfo registers; Echo is its only addition.
/// </summary>
public class NodeTestA: NodeTestASkeleton
{

  //
  // Test method returns argument string unchanged
  //
  public string Echo ( string i_arg )
  {
    // Returns the same reference it was given, so null in gives null out.
    return i_arg;
  }

}

}//eons valdelin.tscs
