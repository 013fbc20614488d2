/*
 * Defines a test node type whose nine scalar properties and one child-node list are described
 * twice: once in the XML string _Metaschema, with limits and defaults, and once as typed property
 * objects that init builds. Instances come from the two static _Create methods, which ask an
 * ITransactionContext for a new object or for one with a given id; the protected constructor then
 * runs init. Every public accessor calls _Prefetch before it touches its backing object, and none
 * checks for null, so init has to have run before any accessor is used. _Schema hands the
 * metaschema to callers, and the nested NodeTestB_List gives the child list typed members.
 */
using System;

namespace valdelin.clcs
{
/// <summary>Provides Unit Test facility for Data Driven Form</summary>
public class DDGTest : DataDrivenFormBase
{
  // name constants
  public const string k_intVar1 = "intVar1";
  /// <summary>
  /// Each k_ constant is spelled the same as a &lt;name&gt; element in _Metaschema and is passed as
  /// the name of the matching property object in init, so a rename has to change the constant and
  /// the schema together.
  /// </summary>
  public const string k_intVar2 = "intVar2";
  public const string k_booleanVar1 = "booleanVar1";
  public const string k_booleanVar2 = "booleanVar2";
  public const string k_doubleVar1 = "doubleVar1";
  public const string k_doubleVar2 = "doubleVar2";
  public const string k_stringVar1 = "stringVar1";
  public const string k_stringVar2 = "stringVar2";
  public const string k_stringVar3 = "stringVar3";
  public const string k_list = "list";

  // metaschema
  public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"DDGTest\" baseType=\"DataDrivenFormBase\">\n" +
                                    "  <help>Provides Unit Test facility for Data Driven Form</help>\n" +
                                    "  <PropertyInt>\n" +
                                    "    <name>intVar1</name>\n" +
                                    "    <min>0</min>\n" +
                                    "    <max>900</max>\n" +
                                    "    <default>2</default>\n" +
                                    "    <description>this is a test int</description>\n" +
                                    "    <help>this is a lengthier help text for intVar1</help>\n" +
                                    "  </PropertyInt>\n" +
                                    "  <PropertyInt>\n" +
                                    "    <name>intVar2</name>\n" +
                                    "    <min>0</min>\n" +
                                    "    <max>900</max>\n" +
                                    "    <default>0</default>\n" +
                                    "    <description>this is a test int</description>\n" +
                                    "    <help>this is a lengthier help text intVar2</help>\n" +
                                    "  </PropertyInt>\n" +
                                    "  <PropertyBoolean>\n" +
                                    "    <name>booleanVar1</name>\n" +
                                    "    <default>0</default>\n" +
                                    "    <description>this is a test boolean</description>\n" +
                                    "    <help>this is a lengthier help text booleanVar1</help>\n" +
                                    "  </PropertyBoolean>\n" +
                                    "  <PropertyBoolean>\n" +
                                    "    <name>booleanVar2</name>\n" +
                                    "    <default>0</default>\n" +
                                    "    <description>this is a test boolean</description>\n" +
                                    "    <help>this is a lengthier help text booleanVar2</help>\n" +
                                    "  </PropertyBoolean>\n" +
                                    "  <PropertyDouble>\n" +
                                    "    <name>doubleVar1</name>\n" +
                                    "    <min>5.9</min>\n" +
                                    "    <max>700.9</max>\n" +
                                    "    <default>300.5</default>\n" +
                                    "    <description>this is a test double</description>\n" +
                                    "    <help>this is a lengthier double help text doubleVar1</help>\n" +
                                    "  </PropertyDouble>\n" +
                                    "  <PropertyDouble>\n" +
                                    "    <name>doubleVar2</name>\n" +
                                    "    <min>5.9</min>\n" +
                                    "    <max>700.9</max>\n" +
                                    "    <default>300.5</default>\n" +
                                    "    <description>this is a test double</description>\n" +
                                    "    <help>this is a lengthier double help text doubleVar2</help>\n" +
                                    "  </PropertyDouble>\n" +
                                    "  <PropertyString>\n" +
                                    "    <name>stringVar1</name>\n" +
                                    "    <minLength>0</minLength>\n" +
                                    "    <maxLength>20</maxLength>\n" +
                                    "    <default>2</default>\n" +
                                    "    <description>this is a test string</description>\n" +
                                    "    <help>this is a lengthier help text stringVar1</help>\n" +
                                    "  </PropertyString>\n" +
                                    "  <PropertyString>\n" +
                                    "    <name>stringVar2</name>\n" +
                                    "    <minLength>0</minLength>\n" +
                                    "    <maxLength>20</maxLength>\n" +
                                    "    <default>0</default>\n" +
                                    "    <description>this is a test string</description>\n" +
                                    "    <help>this is a lengthier help text stringVar2</help>\n" +
                                    "  </PropertyString>\n" +
                                    "  <PropertyString>\n" +
                                    "    <name>stringVar3</name>\n" +
                                    "    <minLength>0</minLength>\n" +
                                    "    <maxLength>20</maxLength>\n" +
                                    "    <default>\n    </default>\n" +
                                    "    <description>this is a test string</description>\n" +
                                    "    <help>this is a lengthier help text stringVar3</help>\n" +
                                    "  </PropertyString>\n" +
                                    "  <PropertyNodeList nodeType=\"NodeTestB\">\n" +
                                    "    <name>list</name>\n" +
                                    "    <help>this is a lengthier help text list</help>\n" +
                                    "  </PropertyNodeList>\n" +
                                    "</Node>\n";
  /// <summary>
  /// Asks the context for a new DDGTest by type. The cast throws InvalidCastException if the
  /// context hands back an object of another type, and it passes a null through unchanged.
  /// </summary>
  public static DDGTest _Create(ITransactionContext i_context)
      {
        return (DDGTest) i_context.CreateNewObject(typeof(DDGTest));
      }

  /// <summary>
  /// Uses the same cast as the other overload but passes i_objectId, so the context can choose
  /// between an object it already holds under that id and a new one.
  /// </summary>
  public static DDGTest _Create(ITransactionContext i_context, long i_objectId)
      {
        return (DDGTest) i_context.CreateOrGetObject(typeof(DDGTest), i_objectId);
      }

  // declare
  internal PropertyInt m_intVar1 = null;
  /// <summary>
  /// The backing property objects start as null and get their values only in init, which the
  /// constructor calls.
  /// </summary>
  internal PropertyInt m_intVar2 = null;
  internal PropertyBool m_booleanVar1 = null;
  internal PropertyBool m_booleanVar2 = null;
  internal PropertyDouble m_doubleVar1 = null;
  internal PropertyDouble m_doubleVar2 = null;
  internal PropertyString m_stringVar1 = null;
  internal PropertyString m_stringVar2 = null;
  internal PropertyString m_stringVar3 = null;
  internal NodeTestB_List m_list = null;

  /// <summary>
  /// Protected, so outside code obtains instances through _Create; the base constructor runs first,
  /// and init then fills the backing fields.
  /// </summary>
  protected DDGTest(ITransactionContext i_context, long i_objectId) :
    base(i_context, i_objectId)
      {
        init();
      }

  private void init()
      {
        // The values given here repeat the <default> entries of _Metaschema: 2 and 0 for the ints,
        // false for both booleans where the schema says 0, 300.5 for both doubles, and the strings
        // "2" and "0". Changing a default in only one place leaves the schema and the object
        // disagreeing.
        m_intVar1 = new PropertyInt(2, k_intVar1, this, false);
        m_intVar2 = new PropertyInt(0, k_intVar2, this, false);
        m_booleanVar1 = new PropertyBool(false, k_booleanVar1, this, false);
        m_booleanVar2 = new PropertyBool(false, k_booleanVar2, this, false);
        // 300.5 lies inside the range 5.9 to 700.9 that the schema declares for both doubles.
        m_doubleVar1 = new PropertyDouble((double) 300.5, k_doubleVar1, this, false);
        m_doubleVar2 = new PropertyDouble((double) 300.5, k_doubleVar2, this, false);
        m_stringVar1 = new PropertyString("2", k_stringVar1, this, false);
        m_stringVar2 = new PropertyString("0", k_stringVar2, this, false);
        // stringVar3 uses the overload that takes no default value, matching a schema default
        // element that holds only a newline and spaces.
        m_stringVar3 = new PropertyString(k_stringVar3, this, false);
        // The list constructor takes only the name and this container; the element type is fixed
        // inside NodeTestB_List.
        m_list = new NodeTestB_List(k_list, this);
      }

  /// <summary>
  /// The setter does no range check of its own; the 0 to 900 limits for both ints exist only in
  /// _Metaschema.
  /// </summary>
  public long intVar1
      {
        get
            {
              _Prefetch();

              return m_intVar1.Value;
            }

        set
            {
              _Prefetch();

              m_intVar1.Value = value;
            }
      }

  public long intVar2
      {
        get
            {
              _Prefetch();

              return m_intVar2.Value;
            }

        set
            {
              _Prefetch();

              m_intVar2.Value = value;
            }
      }

  /// <summary>
  /// Follows the same pattern as every accessor in the class: call _Prefetch first, then read or
  /// write Value on the backing object.
  /// </summary>
  public bool booleanVar1
      {
        get
            {
              _Prefetch();

              return m_booleanVar1.Value;
            }

        set
            {
              _Prefetch();

              m_booleanVar1.Value = value;
            }
      }

  public bool booleanVar2
      {
        get
            {
              _Prefetch();

              return m_booleanVar2.Value;
            }

        set
            {
              _Prefetch();

              m_booleanVar2.Value = value;
            }
      }

  /// <summary>
  /// Exposed as double; the schema gives both doubles the same range and the same default, and the
  /// setter checks neither.
  /// </summary>
  public double doubleVar1
      {
        get
            {
              _Prefetch();

              return m_doubleVar1.Value;
            }

        set
            {
              _Prefetch();

              m_doubleVar1.Value = value;
            }
      }

  public double doubleVar2
      {
        get
            {
              _Prefetch();

              return m_doubleVar2.Value;
            }

        set
            {
              _Prefetch();

              m_doubleVar2.Value = value;
            }
      }

  /// <summary>
  /// The schema allows 0 to 20 characters for each string property; the setters pass the value on
  /// without checking its length.
  /// </summary>
  public string stringVar1
      {
        get
            {
              _Prefetch();

              return m_stringVar1.Value;
            }

        set
            {
              _Prefetch();

              m_stringVar1.Value = value;
            }
      }

  public string stringVar2
      {
        get
            {
              _Prefetch();

              return m_stringVar2.Value;
            }

        set
            {
              _Prefetch();

              m_stringVar2.Value = value;
            }
      }

  public string stringVar3
      {
        get
            {
              _Prefetch();

              return m_stringVar3.Value;
            }

        set
            {
              _Prefetch();

              m_stringVar3.Value = value;
            }
      }

  /// <summary>
  /// Read-only: callers change the children through the returned list object and cannot replace the
  /// list itself.
  /// </summary>
  public NodeTestB_List list
      {
        get
            {
              _Prefetch();

              return m_list;
            }
      }

  /// <summary>
  /// Returns the shared constant, so every instance reports the same schema text.
  /// </summary>
  public override string _Schema
      {
        get
            {
              return _Metaschema;
            }
      }

  /// <summary>
  /// Typed wrapper over PropertySubNodeList for NodeTestB children. Members declared with new hide
  /// the base members rather than overriding them. The typed versions therefore run only when the
  /// list is reached through a NodeTestB_List reference; through a PropertySubNodeList reference,
  /// the base members are called.
  /// </summary>
  public class NodeTestB_List : PropertySubNodeList
  {
    /// <summary>
    /// Hands the base list its name, the owning container and typeof(NodeTestB) as the element
    /// type, along with two false flags.
    /// </summary>
    public NodeTestB_List(
      string i_name,
      ClientObjectBase i_container)
      :
        base(i_name,
          i_container,
          typeof(NodeTestB),
          false,
          false)
          {
          }

    /// <summary>
    /// The getter casts whatever the base holds at i_index, so an element of another type makes the
    /// read throw; the setter accepts only a NodeTestB.
    /// </summary>
    public new NodeTestB this[int i_index]
        {
          get
              {
                return (NodeTestB) base[i_index];
              }

          set
              {
                base[i_index] = value;
              }
        }

    /// <summary>
    /// The base builds an array for the requested element type; the outer cast succeeds only if the
    /// returned array's runtime type is NodeTestB[] or a type assignable to it.
    /// </summary>
    public new NodeTestB[] ToArray()
        {
          return (NodeTestB[]) base.ToArray(typeof(NodeTestB));
        }

    public new void Insert(
    int i_index,
    NodeTestB i_value)
        {
          base.Insert(i_index, i_value);
        }

    /// <summary>
    /// Insert, Add, Contains, IndexOf and Remove only narrow the parameter to NodeTestB and forward
    /// to the base; Add returns whatever index the base reports.
    /// </summary>
    public new int Add(NodeTestB i_value)
        {
          return base.Add(i_value);
        }

    public new bool Contains(NodeTestB i_value)
        {
          return base.Contains(i_value);
        }

    public new int IndexOf(NodeTestB i_value)
        {
          return base.IndexOf(i_value);
        }

    public new void Remove(NodeTestB i_value)
        {
          base.Remove(i_value);
        }

    /// <summary>
    /// Gives the same result as the indexer getter, cast included.
    /// </summary>
    public NodeTestB Get(int i_index)
        {
          return this[i_index];
        }
  }


  /// <summary>
  /// Static, so one copy of each value is shared by every DDGTest instead of being held per
  /// instance.
  /// </summary>
  internal static bool ms_serverInstantiate = false;
  internal static int ms_serverClassVersion = 1;
}
}
