/*
 * Exposes a persistent plugin object derived from GlobalPlugin whose only setting is an ordered
 * list of Route child objects. init builds the list once under the key routes, and the routes
 * getter calls _Prefetch and returns that same list. Route_List wraps the untyped base list so
 * callers can add, find and index Route objects without casting.
 */
using System;using System.Collections;using System.Text;
namespace valdelin.clcs {
public class RoutesPlugin : GlobalPlugin {
  
  public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"RoutesPlugin\" baseType=\"GlobalPlugin\">\n  <help>Stackelement plugin through which users can configure routes on ports</help>\n  <PropertyNodeList nodeType=\"Route\">\n    <name>routes</name>\n    <description>The route data</description>\n  </PropertyNodeList>\n</Node>\n";
  
  internal static bool ms_serverInstantiate = false;
  internal static int ms_serverClassVersion = 1;
  
  public static RoutesPlugin _Create(ITransactionContext i_context) {
     return (RoutesPlugin)i_context.CreateNewObject(typeof(RoutesPlugin));
  }
  public static RoutesPlugin _Create(ITransactionContext i_context, long i_objectId) {
     return (RoutesPlugin)i_context.CreateOrGetObject(typeof(RoutesPlugin),i_objectId);
  }
  
  public const string k_routes = "routes";
  internal Route_List m_routes = null;
  
  protected RoutesPlugin(ITransactionContext i_context, long i_objectId) : base(i_context,i_objectId) {
     init();
  }
  private void init() {
     m_routes =  new Route_List(k_routes, this);
  }
  
  /// <summary>
  /// The property has no setter. Callers change the routes through the list's methods rather than
  /// by replacing the list.
  /// </summary>
  public Route_List routes {
     get {
     	   _Prefetch();
     	   return m_routes;
     }
  }
  
  public override string _Schema {
     get {
     	 return _Metaschema;
     }
  }
  /// <summary>
  /// A typed view over PropertySubNodeList that is fixed to the Route element type. Its new members
  /// hide the base members only when the static type is Route_List, and its indexer and ToArray
  /// cast whatever the base returns.
  /// </summary>
  public class Route_List : PropertySubNodeList {
     public Route_List(string i_name, ClientObjectBase i_container)
       : base(i_name, i_container, typeof(Route), false, false) {
     }
     
     public new Route this[int i_index] { 
        get {
           return (Route)base[i_index];
        }
        set {
           base[i_index] = value;
        }
     }
     
     public new Route[] ToArray () {
        return (Route[])base.ToArray(typeof(Route));
     }
     
     public void Insert(int i_index, Route i_value) {
        base.Insert(i_index, i_value);
     }

     public int Add(Route i_value) {
        return base.Add(i_value);
     }
     
     public bool Contains(Route i_value) {
        return base.Contains(i_value);
     }
     
     public int IndexOf(Route i_value) {
        return base.IndexOf(i_value);
     }
     
     public void Remove(Route i_value) {
        base.Remove(i_value);
     }
     
     /// <summary>
     /// Goes through the typed indexer, so it returns the same Route as this[i_index].
     /// </summary>
     public new Route Get(int i_index) {
        return this[i_index];
     }
  }
}
}
