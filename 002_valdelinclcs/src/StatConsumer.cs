/*
 * Defines the stat consumer node and the records it passes around. A StatSet carries a timestamp,
 * a StatValueList of values and a StatChangeList describing stats added since the previous
 * delivery, and StatSetList groups several sets. The value and change records are UdtStruct
 * subclasses made only of fields behind get/set accessors. Each list class wraps the inherited
 * InnerList with element-typed methods and casts on every read. The node itself is built through
 * the two static _Create methods, which hand construction to the transaction context, and it
 * reports the embedded schema through _Schema.
 */
using System;
using System.Collections.Generic;
using valdelin.clcs;

namespace valdelin.clcs {
//**********************
// StatConsumer
//**********************


public class StatConsumer : TreeNode {

/// <summary>
/// Schema text returned by _Schema, declaring the enum, the three structs with member types,
/// defaults and version 1, and the three lists. The field initializers and kVersion constants below
/// repeat these defaults and versions, so a change on one side needs the same change on the other.
/// </summary>
public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""StatConsumer"" baseType=""TreeNode"">
  <help>Any consumer of stats, could be views or logs or other</help>
  <Enum name=""eStatValueType"">
    <help>Stat value types supported</help>
    <Choices>
      <Choice symbol=""kInt"" value=""0"" />
      <Choice symbol=""kString"" value=""1"" />
    </Choices>
  </Enum>
  <Struct name=""StatValue"" version=""1"">
    <help>The value a stat at a point in time</help>
    <Member name=""id"" type=""int32"" default=""-1"" version=""1"">
      <help>The id of an array type stat value </help>
    </Member>
    <Member name=""type"" type=""int32"" default=""0"" version=""1"">
      <help>The type a stat value, int or string</help>
    </Member>
    <Member name=""intValue"" type=""int64"" default=""0"" version=""1"">
      <help>The value of a stat when type is int</help>
    </Member>
    <Member name=""stringValue"" type=""string"" default="""" version=""1"">
      <help>The value of a stat when type is string</help>
    </Member>
    <Member name=""timestamp"" type=""int64"" default=""0"" version=""1"">
      <help>The timestamp of a stat value</help>
    </Member>
  </Struct>
  <List name=""StatValueList"" type=""StatConsumer.StatValue"" />
  <Struct name=""StatChange"" version=""1"">
    <help>A new change in a list of stats</help>
    <Member name=""newIndex"" type=""int64"" default=""-1"" version=""1"">
      <help>The index of a new stat</help>
    </Member>
    <Member name=""resultIndex"" type=""int64"" default=""-1"" version=""1"">
      <help>The index of stat set value within stat request result.
            For each stat set value, there will be one set of stat result
            logged into the DataStore. And multiple set of values logged
            into views. This index will be identical with newIndex for result.
            It will be referencing to the result newIndex in view based stat
            set value.""</help>
    </Member>
    <Member name=""statSpecIndex"" type=""int64"" default=""-1"" version=""1"">
      <help>The stat view statSpecList index of a new stat</help>
    </Member>
    <Member name=""statSourceType"" type=""string"" default="""" version=""1"">
      <help>The stat catalog source type of a new stat</help>
    </Member>
    <Member name=""statName"" type=""string"" default="""" version=""1"">
      <help>The stat catalog name of a new stat</help>
    </Member>
    <Member name=""statSpecCaption"" type=""string"" default="""" version=""1"">
      <help>The displayable caption of a new stat</help>
    </Member>
    <Member name=""csvStatLabel"" type=""string"" default="""" version=""1"">
      <help>The label of a new stat for a csv log</help>
    </Member>
    <Member name=""csvFunctionLabel"" type=""string"" default="""" version=""1"">
      <help>The label of the aggregation function for csv log</help>
    </Member>
    <Member name=""filterGroupCaption"" type=""string"" default="""" version=""1"">
      <help>A shorter identifier for specific filter</help>
    </Member>
    <Member name=""filterGroupToolTip"" type=""string"" default="""" version=""1"">
      <help>A longer identifier for specific filter</help>
    </Member>
  </Struct>
  <List name=""StatChangeList"" type=""StatConsumer.StatChange"" />
  <Struct name=""StatSet"" version=""1"">
    <help>A timestamped delivery of a set of stats along and changes in the list from the last delivery</help>
    <Member name=""timestamp"" type=""int64"" default=""0"" version=""1"">
      <help>The timestamp for a stat set</help>
    </Member>
    <Member name=""stats"" type=""StatConsumer.StatValueList"" version=""1"">
      <help>The list of stats in a stat set</help>
    </Member>
    <Member name=""changes"" type=""StatConsumer.StatChangeList"" version=""1"">
      <help>The list of changes in a stat set</help>
    </Member>
  </Struct>
  <List name=""StatSetList"" type=""StatConsumer.StatSet"" />
</Node>
";

/// <summary>
/// Codes for StatValue.type, which is stored as a plain int, so nothing here keeps it to 0 or 1;
/// casting 2 back to this enum gives an unnamed value.
/// </summary>
public enum eStatValueType {
  kInt = 0,
  kString = 1,
}


/// <summary>
/// One sampled stat. Per the schema, type picks whether intValue (kInt) or stringValue (kString)
/// holds the value; both fields always exist and the unused one keeps its default. A fresh instance
/// has id -1, type 0, intValue 0, an empty string and timestamp 0.
/// </summary>
public class StatValue : UdtStruct {

  public const int kVersion = 1;

  public int id {
    get {
    return m_id;
  } set {
    m_id = value;
  }
  }

  public int type {
    get {
    return m_type;
  } set {
    m_type = value;
  }
  }

  public long intValue {
    get {
    return m_intValue;
  } set {
    m_intValue = value;
  }
  }

  public string stringValue {
    get {
    return m_stringValue;
  } set {
    m_stringValue = value;
  }
  }

  public long timestamp {
    get {
    return m_timestamp;
  } set {
    m_timestamp = value;
  }
  }

  internal static int ms_serverClassVersion = 1;

  private int m_id = -1;
  private int m_type = 0;
  private long m_intValue = 0;
  /// <summary>
  /// Starts as string.Empty, so a fresh instance never reads back null here, though the setter
  /// stores null if given it.
  /// </summary>
  private string m_stringValue = string.Empty;
  private long m_timestamp = 0;
}


/// <summary>
/// Typed view of StatValue over the inherited InnerList. Writes take StatValue, but reads cast each
/// stored element back, so an element of another type put into InnerList by other means makes the
/// indexer and Get throw InvalidCastException.
/// </summary>
public class StatValueList : UdtList {


  public StatValueList() {
  }


  public StatValue this[int i_index] {
    get {
    return (StatValue)InnerList[i_index];
  } set {
    InnerList[i_index] = value;
  }
  }

  public int Add(StatValue i_value) {
    return InnerList.Add(i_value);
  }

  public void Insert(int i_index, StatValue i_value) {
    InnerList.Insert(i_index, i_value);
  }

  public StatValue Get(int i_index) {
    return (StatValue)InnerList[i_index];
  }

  /// <summary>
  /// Builds a new StatValue[] of the list's length holding the same element references, so editing
  /// a returned element also edits the one in the list.
  /// </summary>
  public StatValue[] ToArray() {
    return (StatValue[])InnerList.ToArray(typeof(StatValue));
  }

  public void CopyTo(StatValue[] i_array) {
    InnerList.CopyTo(i_array);
  }

  public void CopyTo(StatValue[] i_array, int i_start) {
    InnerList.CopyTo(i_array, i_start);
  }

  /// <summary>
  /// Copies i_count elements starting at list index i_from into i_array from i_start; for example
  /// (2, arr, 0, 3) puts list items 2, 3 and 4 into arr[0], arr[1] and arr[2].
  /// </summary>
  public void CopyTo(int i_from, StatValue[] i_array, int i_start, int i_count) {
    InnerList.CopyTo(i_from, i_array, i_start, i_count);
  }

  public void AddRange(StatValue[] i_array) {
    InnerList.AddRange(i_array);
  }

  public void InsertRange(int i_index, StatValue[] i_array) {
    InnerList.InsertRange(i_index, i_array);
  }

  public override Type ElementType {
    get {return typeof(StatValue);}
  }
}


/// <summary>
/// One stat added to a delivery. All three indices start at -1 and all strings at empty, mirroring
/// the schema defaults. Per the schema, resultIndex equals newIndex for a result set and refers to
/// the result's newIndex for a view set.
/// </summary>
public class StatChange : UdtStruct {

  public const int kVersion = 1;

  public long newIndex {
    get {
    return m_newIndex;
  } set {
    m_newIndex = value;
  }
  }

  public long resultIndex {
    get {
    return m_resultIndex;
  } set {
    m_resultIndex = value;
  }
  }

  public long statSpecIndex {
    get {
    return m_statSpecIndex;
  } set {
    m_statSpecIndex = value;
  }
  }

  public string statSourceType {
    get {
    return m_statSourceType;
  } set {
    m_statSourceType = value;
  }
  }

  public string statName {
    get {
    return m_statName;
  } set {
    m_statName = value;
  }
  }

  public string statSpecCaption {
    get {
    return m_statSpecCaption;
  } set {
    m_statSpecCaption = value;
  }
  }

  public string csvStatLabel {
    get {
    return m_csvStatLabel;
  } set {
    m_csvStatLabel = value;
  }
  }

  public string csvFunctionLabel {
    get {
    return m_csvFunctionLabel;
  } set {
    m_csvFunctionLabel = value;
  }
  }

  public string filterGroupCaption {
    get {
    return m_filterGroupCaption;
  } set {
    m_filterGroupCaption = value;
  }
  }

  public string filterGroupToolTip {
    get {
    return m_filterGroupToolTip;
  } set {
    m_filterGroupToolTip = value;
  }
  }

  internal static int ms_serverClassVersion = 1;

  private long m_newIndex = -1;
  private long m_resultIndex = -1;
  private long m_statSpecIndex = -1;
  private string m_statSourceType = string.Empty;
  private string m_statName = string.Empty;
  private string m_statSpecCaption = string.Empty;
  private string m_csvStatLabel = string.Empty;
  private string m_csvFunctionLabel = string.Empty;
  private string m_filterGroupCaption = string.Empty;
  private string m_filterGroupToolTip = string.Empty;
}


/// <summary>
/// Same typed wrapper as StatValueList, over StatChange elements.
/// </summary>
public class StatChangeList : UdtList {


  public StatChangeList() {
  }


  public StatChange this[int i_index] {
    get {
    return (StatChange)InnerList[i_index];
  } set {
    InnerList[i_index] = value;
  }
  }

  public int Add(StatChange i_value) {
    return InnerList.Add(i_value);
  }

  public void Insert(int i_index, StatChange i_value) {
    InnerList.Insert(i_index, i_value);
  }

  public StatChange Get(int i_index) {
    return (StatChange)InnerList[i_index];
  }

  public StatChange[] ToArray() {
    return (StatChange[])InnerList.ToArray(typeof(StatChange));
  }

  public void CopyTo(StatChange[] i_array) {
    InnerList.CopyTo(i_array);
  }

  public void CopyTo(StatChange[] i_array, int i_start) {
    InnerList.CopyTo(i_array, i_start);
  }

  public void CopyTo(int i_from, StatChange[] i_array, int i_start, int i_count) {
    InnerList.CopyTo(i_from, i_array, i_start, i_count);
  }

  public void AddRange(StatChange[] i_array) {
    InnerList.AddRange(i_array);
  }

  public void InsertRange(int i_index, StatChange[] i_array) {
    InnerList.InsertRange(i_index, i_array);
  }

  public override Type ElementType {
    get {return typeof(StatChange);}
  }
}


/// <summary>
/// One delivery: a timestamp, the values taken then and the changes since the last delivery. Both
/// lists are created empty with each instance, so a new StatSet can be filled with stats.Add and
/// changes.Add without assigning them first.
/// </summary>
public class StatSet : UdtStruct {

  public const int kVersion = 1;

  public long timestamp {
    get {
    return m_timestamp;
  } set {
    m_timestamp = value;
  }
  }

  public StatValueList stats {
    get {
    return m_stats;
  } set {
    // Stores the given list reference as is, so later edits to that list show through this
    // StatSet, and null is accepted.
    m_stats = value;
  }
  }

  public StatChangeList changes {
    get {
    return m_changes;
  } set {
    m_changes = value;
  }
  }

  internal static int ms_serverClassVersion = 1;

  private long m_timestamp = 0;
  private StatValueList m_stats = new StatValueList();
  private StatChangeList m_changes = new StatChangeList();
}


public class StatSetList : UdtList {


  public StatSetList() {
  }


  public StatSet this[int i_index] {
    get {
    return (StatSet)InnerList[i_index];
  } set {
    InnerList[i_index] = value;
  }
  }

  public int Add(StatSet i_value) {
    return InnerList.Add(i_value);
  }

  public void Insert(int i_index, StatSet i_value) {
    InnerList.Insert(i_index, i_value);
  }

  public StatSet Get(int i_index) {
    return (StatSet)InnerList[i_index];
  }

  public StatSet[] ToArray() {
    return (StatSet[])InnerList.ToArray(typeof(StatSet));
  }

  public void CopyTo(StatSet[] i_array) {
    InnerList.CopyTo(i_array);
  }

  public void CopyTo(StatSet[] i_array, int i_start) {
    InnerList.CopyTo(i_array, i_start);
  }

  public void CopyTo(int i_from, StatSet[] i_array, int i_start, int i_count) {
    InnerList.CopyTo(i_from, i_array, i_start, i_count);
  }

  public void AddRange(StatSet[] i_array) {
    InnerList.AddRange(i_array);
  }

  public void InsertRange(int i_index, StatSet[] i_array) {
    InnerList.InsertRange(i_index, i_array);
  }

  public override Type ElementType {
    get {return typeof(StatSet);}
  }
}


// ------------------------------------------------------------------------
// ------------------------------------------------------------------------
// ------------------------------------------------------------------------

public static StatConsumer _Create(ITransactionContext i_context) {
  // The cast throws InvalidCastException if the context returns another type, and passes null
  // through unchanged.
  return (StatConsumer) i_context.CreateNewObject(typeof(StatConsumer));

}

/// <summary>
/// Takes a caller-chosen object id and calls CreateOrGetObject instead of CreateNewObject; the cast
/// behaves as in the overload above.
/// </summary>
public static StatConsumer _Create(ITransactionContext i_context, long i_objectId) {
  return (StatConsumer) i_context.CreateOrGetObject(typeof(StatConsumer), i_objectId);

}

/// <summary>
/// Protected, so outside code gets instances through _Create; the base constructor runs first with
/// the context and id, then init.
/// </summary>
protected StatConsumer(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId) {

  init();
}

/// <summary>
/// Empty because this node declares no properties of its own; in StatFilter and StatFilterGroup the
/// same hook builds the property objects.
/// </summary>
private void init() {

}

// ------------------------------------------------------------------------

// IClientObject Interface - Some standard IClientObject methods are overridden
// here:

public override string _Schema {
  get {
    return _Metaschema;
  }
}

/// <summary>
/// Static, so shared by every StatConsumer, and nothing in this class changes either value.
/// </summary>
internal static bool ms_serverInstantiate = false;
internal static int ms_serverClassVersion = 1;

// ------------------------------------------------------------------------

} // class StatConsumer

} // package valdelin.clcs
