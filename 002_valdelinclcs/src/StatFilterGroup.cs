/*
 * Describes a group of stat filters with a caption. The constructor's init creates a caption
 * string property and a StatFilter_List bound to this node. The nested StatFilter_List gives typed
 * access to the sub-node list by passing typeof(StatFilter) to PropertySubNodeList and casting
 * every element it returns. As in StatFilter, each public accessor calls _Prefetch before touching
 * its backing property.
 */
using System;
using System.Collections.Generic;
using valdelin.clcs;

namespace valdelin.clcs {
//**********************
// StatFilterGroup
//**********************


public class StatFilterGroup : XProtocolObject {

public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""StatFilterGroup"" baseType="""">
  <help>A list of stat fitlers available for a stat source type</help>
  <PropertyString>
    <name>caption</name>
    <help>End user visible tag for StatFilter selection</help>
  </PropertyString>
  <PropertyNodeList nodeType=""StatFilter"">
    <name>statFilterList</name>
    <displayName>Filter List</displayName>
    <help>List of filters</help>
  </PropertyNodeList>
</Node>
";

public const string k_caption = "caption";

internal PropertyString m_caption = null;

public const string k_statFilterList = "statFilterList";

/// <summary>
/// Stays null until init creates it, and the statFilterList accessor returns this same instance
/// every time.
/// </summary>
internal StatFilter_List m_statFilterList = null;

// ------------------------------------------------------------------------
// ------------------------------------------------------------------------
// ------------------------------------------------------------------------

public static StatFilterGroup _Create(ITransactionContext i_context) {
  return (StatFilterGroup) i_context.CreateNewObject(typeof(StatFilterGroup));

}

public static StatFilterGroup _Create(ITransactionContext i_context, long i_objectId) {
  return (StatFilterGroup) i_context.CreateOrGetObject(typeof(StatFilterGroup), i_objectId);

}

protected StatFilterGroup(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId) {

  init();
}

private void init() {

  m_caption = new PropertyString(k_caption, this, false);

  // The list takes its key from k_statFilterList, which matches the name element for the node list
  // in the schema.
  m_statFilterList = new StatFilter_List(k_statFilterList, this);
}


// Property caption
public string caption {
  get {
    _Prefetch();
    return m_caption.Value;
  }
  set {
    _Prefetch();
    m_caption.Value = value;
  }
}

/// <summary>
/// Typed wrapper that tells its base the element type is StatFilter; its methods pass values to the
/// base and cast results, so an element of another type would make the indexer throw
/// InvalidCastException.
/// </summary>
public class StatFilter_List : PropertySubNodeList {
  public StatFilter_List(string i_name, ClientObjectBase i_container) 
    : base(i_name, i_container, typeof(StatFilter), false, false) {
}

  public StatFilter this[int i_index] {
    get {
      return (StatFilter) base[i_index];
    } set {
      base[i_index] = value;
    }
  }

  public StatFilter[] ToArray() {
    return (StatFilter[]) ToArray(typeof(StatFilter));
  }


  public void Insert(int i_index, StatFilter i_value) {
    base.Insert(i_index, i_value);
  }

  public int Add(StatFilter i_value) {
    return base.Add(i_value);
  }

  public bool Contains(StatFilter i_value) {
    return base.Contains(i_value);
  }

  public int IndexOf(StatFilter i_value) {
    return base.IndexOf(i_value);
  }

  public void Remove(StatFilter i_value) {
    base.Remove(i_value);
  }

  /// <summary>
  /// Goes through the typed indexer, so it casts and range-checks exactly as this[i_index] does.
  /// </summary>
  public StatFilter Get(int i_index) {
    return this[i_index];
  }

}


/// <summary>
/// Read-only: filters are added, removed or replaced through the returned list, never by assigning
/// a new one.
/// </summary>
public StatFilter_List statFilterList {
  get {
    _Prefetch();
    return m_statFilterList;
  }
}


// ------------------------------------------------------------------------

// IClientObject Interface - Some standard IClientObject methods are overridden
// here:

public override string _Schema {
  get {
    return _Metaschema;
  }
}

internal static bool ms_serverInstantiate = false;
internal static int ms_serverClassVersion = 1;

// ------------------------------------------------------------------------

} // class StatFilterGroup

} // package valdelin.clcs
