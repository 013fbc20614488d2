// Description: This is the test class for the StackElement Plugin

using System;
using valdelin.ct;
using valdelin.scs;

namespace valdelin.tscs
{
/// <summary>
/// Abstract plugin base with no properties of its own. Its schema adds only a help text on top of
/// StackElementPlugin's, and its method table starts as a copy of the parent's.
/// </summary>
public abstract class DodUnitTestPluginSkeleton : StackElementPlugin
{
    public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8"" ?> 
            <Node nodeType=""DodUnitTestPlugin"" baseType=""StackElementPlugin"">
                <help>Class to help unit test the DOD functionality </help>
            </Node>
        ";
  static public readonly SchemaNode ms_metaSchema;

  static DodUnitTestPluginSkeleton() 
    {
    // Reading StackElementPluginSkeleton.ms_metaSchema makes that class finish its static setup
    // before this schema is built on it.
    ms_metaSchema = new SchemaNode ( kMetaSchema, StackElementPluginSkeleton.ms_metaSchema );

    ms_Methods = null;
 // Shallow copy, so changing which keys this class's table holds leaves the parent's table as it
 // was.
 ms_Methods    = (System.Collections.Hashtable) StackElementPluginSkeleton.ms_Methods.Clone ( );

     }
     protected static readonly System.Collections.Hashtable ms_Methods;

     //
     // Call the init functions, just like in the constructor
     //
     public DodUnitTestPluginSkeleton()
     { 
       System.Collections.SortedList _propMap = ms_metaSchema.GetPropertyMap();
     }

     public override void Dispose ( )
     {
       // Any exception raised while disposing, including one from base.Dispose, is caught here.
       // Its message is written to the console and the exception does not reach the caller.
       try
       {
         if (!m_disposed) 
         {
           base.Dispose ( );
         }
       }
       catch (Exception e) { Console.WriteLine("DodUnitTestPlugin.Dispose(): " + e.Message); }
     }

     /// <summary>
     /// Retrieve the schema that describes the node type overrides.
     /// </summary>
     override public SchemaNode schema 
     {
       get 
       {
         return ms_metaSchema;
       }
     }

public static XRemoteMethod GetRemoteMethodStatic (string i_fingerprint) 
{
    // Returns null for a fingerprint that is not in the table.
    return (XRemoteMethod) ms_Methods [i_fingerprint];
}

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
    udts.Add( new PackageManager.UserDefinedTypeVersion ( "DodUnitTestPlugin", 1 , false) );

      return new PackageManager.ClassInfo ( StackElementPluginSkeleton._classInfo, typeof ( DodUnitTestPlugin ), "DodUnitTestPlugin", 1, false, udts, "")  ;
    }
}

}//eo DodUnitTestPluginSkeleton

}//eons valdelin.tscs
