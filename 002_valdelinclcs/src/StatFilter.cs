/*
 * Describes a stat filter node with a category name and a list of choice strings. The constructor
 * runs init, which binds each backing property object to this node under its key constant. The
 * public accessors call _Prefetch before every access to those objects. name reads and writes a
 * single string, while valueList hands out the string-list property object itself for in-place
 * changes.
 */
using System.Collections.Generic;
using valdelin.clcs;

namespace valdelin.clcs {
//**********************
// StatFilter
//**********************


public class StatFilter : XProtocolObject {

/// <summary>
/// The schema declares a 0–50 character limit for name and 0–128 for each valueList entry; no check
/// in this class applies those limits.
/// </summary>
public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""StatFilter"" baseType="""">
  <help>A filter applied to the statistic.  The source application may define one
or more filters you can select from. If you select a filter, only the values for
the statistic that pass through that filter are displayed. For example, if you are
configuring a statistic for packets transmitted and the source application allows
you to filter for a particular port, such as port 1.1.1, the graph will only display
the packets transmitted from port 1.1.1. </help>
  <PropertyString>
    <name>name</name>
    <minLength>0</minLength>
    <maxLength>50</maxLength>
    <default>
    </default>
    <description>filter category name</description>
    <help>The name of a filter category (exampes: communities, networks, ports)</help>
  </PropertyString>
  <PropertyStringList>
    <name>valueList</name>
    <minLength>0</minLength>
    <maxLength>128</maxLength>
    <default>
    </default>
    <description>list of possible choices in a filter category</description>
    <help>List of possible choices in a filter category </help>
  </PropertyStringList>
</Node>
";

public const string k_name = "name";

/// <summary>
/// Null until init runs from the constructor, so the accessors below rely on construction having
/// finished.
/// </summary>
internal PropertyString m_name = null;

public const string k_valueList = "valueList";

internal PropertyStringList m_valueList = null;

// ------------------------------------------------------------------------
// ------------------------------------------------------------------------
// ------------------------------------------------------------------------

public static StatFilter _Create(ITransactionContext i_context) {
  return (StatFilter) i_context.CreateNewObject(typeof(StatFilter));

}

public static StatFilter _Create(ITransactionContext i_context, long i_objectId) {
  return (StatFilter) i_context.CreateOrGetObject(typeof(StatFilter), i_objectId);

}

protected StatFilter(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId) {

  init();
}

private void init() {

  // Each property is keyed by its k_ constant, which matches the name element in the schema.
  m_name = new PropertyString(k_name, this, false);

  m_valueList = new PropertyStringList(k_valueList, this, false);
}


// Property name
public string name {
  // _Prefetch runs before the read and the write, so both act on the backing property after it.
  get {
    _Prefetch();
    return m_name.Value;
  }
  set {
    _Prefetch();
    m_name.Value = value;
  }
}

/// <summary>
/// No setter: callers change the choices through the returned PropertyStringList object rather than
/// by replacing it.
/// </summary>
public PropertyStringList valueList {
  get {
    _Prefetch();
    return m_valueList;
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


} // class StatFilter

} // package valdelin.clcs
