/*
 * Stores one range of ATM PVCs as a persistent object. The range has a name, and for both VPI and
 * VCI a first value, an increment, an increment step and a unique count, plus a mode that chooses
 * which of the two advances first. The schema string gives each setting's default and limits, and
 * init creates matching property objects with the same defaults. Every accessor calls _Prefetch
 * before it touches its property, and objects are created or looked up through the transaction
 * context by _Create.
 */
using System;using System.Collections;using System.Text;
namespace valdelin.clcs {
public class PvcRange : XProtocolObject {
  
  /// <summary>
  /// The VCI limits fit together. vciFirstId runs from 32 to 65535, and vciIncrement tops out at
  /// 65503, which is 65535 minus 32. vciUniqueCount tops out at 65504, the number of values from 32
  /// through 65535. The VPI limits follow the same pattern: values 0 through 255 give at most 256
  /// unique VPIs.
  /// </summary>
  public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"PvcRange\" baseType=\"\">\n  <help>Range of multiple PVCs for fine grained configuration</help>\n  <PropertyString>\n    <name>name</name>\n    <default>pvc-</default>\n    <description>Unique name of the range</description>\n    <help>Unique name of the range</help>\n  </PropertyString>\n  <!-- VPI info -->\n  <PropertyInt>\n    <name>vpiFirstId</name>\n    <default>0</default>\n    <min>0</min>\n    <max>255</max>\n    <description>First ATM VPI value to use.</description>\n  </PropertyInt>\n  <PropertyInt>\n    <name>vpiIncrementStep</name>\n    <default>1</default>\n    <min>0</min>\n    <max>65535</max>\n    <description>Increment VPI every 'vpiIncrementStep' addresses</description>\n  </PropertyInt>\n  <PropertyInt>\n    <name>vpiIncrement</name>\n    <default>1</default>\n    <min>0</min>\n    <max>255</max>\n    <description>Step size for VPI increment</description>\n  </PropertyInt>\n  <PropertyInt>\n    <name>vpiUniqueCount</name>\n    <default>1</default>\n    <min>1</min>\n    <max>256</max>\n    <description>Number of VPIs</description>\n  </PropertyInt>\n  <!-- VCI info -->\n  <PropertyInt>\n    <name>vciFirstId</name>\n    <default>32</default>\n    <min>32</min>\n    <max>65535</max>\n    <description>First ATM VCI value to use</description>\n  </PropertyInt>\n  <PropertyInt>\n    <name>vciIncrementStep</name>\n    <default>1</default>\n    <min>0</min>\n    <max>65535</max>\n    <description>Increment VCI every 'vciIncrementStep' addresses</description>\n  </PropertyInt>\n  <PropertyInt>\n    <name>vciIncrement</name>\n    <default>1</default>\n    <min>0</min>\n    <max>65503</max>\n    <description>Step size for VCI increment</description>\n  </PropertyInt>\n  <PropertyInt>\n    <name>vciUniqueCount</name>\n    <default>4063</default>\n    <min>1</min>\n    <max>65504</max>\n    <description>Number of VCIs</description>\n  </PropertyInt>\n  <PropertyInt>\n    <name>incrementMode</name>\n    <description>May take the following values: 0 (VCI first), 1 (VPI first), 2 (Both)</description>\n    <default>2</default>\n    <choices>\n      <choice name=\"VCI First\" value=\"0\" />\n      <choice name=\"VPI First\" value=\"1\" />\n      <choice name=\"Both\" value=\"2\" />\n    </choices>\n  </PropertyInt>\n</Node>\n";
  
  /// <summary>
  /// Each key is the name element of its schema entry and is passed to the property constructor in
  /// init, so the key and the schema must change together.
  /// </summary>
  public const string k_name = "name";
  public const string k_vpiFirstId = "vpiFirstId";
  public const string k_vpiIncrementStep = "vpiIncrementStep";
  public const string k_vpiIncrement = "vpiIncrement";
  public const string k_vpiUniqueCount = "vpiUniqueCount";
  public const string k_vciFirstId = "vciFirstId";
  public const string k_vciIncrementStep = "vciIncrementStep";
  public const string k_vciIncrement = "vciIncrement";
  public const string k_vciUniqueCount = "vciUniqueCount";
  public const string k_incrementMode = "incrementMode";
  
  internal static bool ms_serverInstantiate = false;
  internal static int ms_serverClassVersion = 1;
  
  /// <summary>
  /// Has the context create a new PvcRange, then casts the result to this type.
  /// </summary>
  public static PvcRange _Create(ITransactionContext i_context) {
     return (PvcRange)i_context.CreateNewObject(typeof(PvcRange));
  }
  /// <summary>
  /// Uses the given object id to look up an existing object, or has the context create one for that
  /// id.
  /// </summary>
  public static PvcRange _Create(ITransactionContext i_context, long i_objectId) {
     return (PvcRange)i_context.CreateOrGetObject(typeof(PvcRange),i_objectId);
  }
  
  internal PropertyString  m_name = null;
  internal PropertyInt  m_vpiFirstId = null;
  internal PropertyInt  m_vpiIncrementStep = null;
  internal PropertyInt  m_vpiIncrement = null;
  internal PropertyInt  m_vpiUniqueCount = null;
  internal PropertyInt  m_vciFirstId = null;
  internal PropertyInt  m_vciIncrementStep = null;
  internal PropertyInt  m_vciIncrement = null;
  internal PropertyInt  m_vciUniqueCount = null;
  internal PropertyInt  m_incrementMode = null;
  
  
  /// <summary>
  /// init runs after the base constructor returns and builds all ten property objects, with this as
  /// their owner.
  /// </summary>
  protected PvcRange(ITransactionContext i_context, long i_objectId) : base(i_context,i_objectId) {
     init();
  }
  /// <summary>
  /// Defaults mirror the schema: a range named pvc-, VPI 0 with one unique value, VCI starting at
  /// 32 with 4063 unique values, and increment mode 2. Keep the two in step when editing either
  /// one.
  /// </summary>
  private void init() {
     m_name =  new PropertyString("pvc-", k_name, this, false);
     m_vpiFirstId =  new PropertyInt(0L, k_vpiFirstId, this, false);
     m_vpiIncrementStep =  new PropertyInt(1L, k_vpiIncrementStep, this, false);
     m_vpiIncrement =  new PropertyInt(1L, k_vpiIncrement, this, false);
     m_vpiUniqueCount =  new PropertyInt(1L, k_vpiUniqueCount, this, false);
     m_vciFirstId =  new PropertyInt(32L, k_vciFirstId, this, false);
     m_vciIncrementStep =  new PropertyInt(1L, k_vciIncrementStep, this, false);
     m_vciIncrement =  new PropertyInt(1L, k_vciIncrement, this, false);
     m_vciUniqueCount =  new PropertyInt(4063L, k_vciUniqueCount, this, false);
     m_incrementMode =  new PropertyInt(2L, k_incrementMode, this, false);
  }
  
  /// <summary>
  /// The schema describes the name as unique, but this setter does not check uniqueness.
  /// </summary>
  public string name {
     get {
           _Prefetch();
           return m_name.Value;
     } set {
           _Prefetch();
           m_name.Value = value;
     }
  }
  public long vpiFirstId {
     get {
           _Prefetch();
           return m_vpiFirstId.Value;
     } set {
           _Prefetch();
           m_vpiFirstId.Value = value;
     }
  }
  /// <summary>
  /// According to the schema text, vpiIncrementStep is how many addresses pass before the VPI
  /// changes, and vpiIncrement is the amount it changes by. Both are stored as given.
  /// </summary>
  public long vpiIncrementStep {
     get {
           _Prefetch();
           return m_vpiIncrementStep.Value;
     } set {
           _Prefetch();
           m_vpiIncrementStep.Value = value;
     }
  }
  public long vpiIncrement {
     get {
           _Prefetch();
           return m_vpiIncrement.Value;
     } set {
           _Prefetch();
           m_vpiIncrement.Value = value;
     }
  }
  public long vpiUniqueCount {
     get {
           _Prefetch();
           return m_vpiUniqueCount.Value;
     } set {
           _Prefetch();
           m_vpiUniqueCount.Value = value;
     }
  }
  /// <summary>
  /// The schema minimum is 32 while the VPI minimum is 0. This setter forwards a value below 32
  /// without checking it.
  /// </summary>
  public long vciFirstId {
     get {
           _Prefetch();
           return m_vciFirstId.Value;
     } set {
           _Prefetch();
           m_vciFirstId.Value = value;
     }
  }
  public long vciIncrementStep {
     get {
           _Prefetch();
           return m_vciIncrementStep.Value;
     } set {
           _Prefetch();
           m_vciIncrementStep.Value = value;
     }
  }
  public long vciIncrement {
     get {
           _Prefetch();
           return m_vciIncrement.Value;
     } set {
           _Prefetch();
           m_vciIncrement.Value = value;
     }
  }
  public long vciUniqueCount {
     get {
           _Prefetch();
           return m_vciUniqueCount.Value;
     } set {
           _Prefetch();
           m_vciUniqueCount.Value = value;
     }
  }
  /// <summary>
  /// Stored as a plain integer: 0 means VCI first, 1 means VPI first and 2 means both, as listed in
  /// the schema choices. This setter does not reject values outside 0 to 2.
  /// </summary>
  public long incrementMode {
     get {
           _Prefetch();
           return m_incrementMode.Value;
     } set {
           _Prefetch();
           m_incrementMode.Value = value;
     }
  }
  
  public override string _Schema {
     get {
     	 return _Metaschema;
     }
  }
}
}
