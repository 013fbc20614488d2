/*
 * Defines a tree node that holds one name/value pair plus a sequence number, which together
 * describe one header line of a generated CSV file. As in the other node classes here, the static
 * _Create methods go through the transaction context, and the protected constructor calls init to
 * build the three property wrappers. Each accessor calls _Prefetch before it touches its wrapper.
 */
using System;
using T = valdelin.clcs;
namespace valdelin.clcs
{
#region class CsvHeaderField
/// <summary>
/// The CsvHeaderField class
/// </summary>
public class CsvHeaderField: TreeNode
{
    public const string k_sequenceNumber = "sequenceNumber";
    public const string k_fieldName = "fieldName";
    public const string k_fieldValue = "fieldValue";
    /// <summary>
    /// The baseType here is TreeNode, which matches the class's base. All three properties carry
    /// permission "h" and a default of 0.
    /// </summary>
    public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""CsvHeaderField"" baseType=""TreeNode"">
  <description>Object representing name, value pair to output at the top of the generated csv file.</description>
  <help>Generated csv file can have a list of name, value pair values written at the top. This object represents one such pair.</help>
  <PropertyInt permission=""h"">
    <name>sequenceNumber</name>
    <displayName>sequenceNumber</displayName>
    <category>CsvGenerator</category>
    <description>Specifies the order in which the HeaderFields are written to the generated csv file.</description>
    <default>0</default>
  </PropertyInt>
  <PropertyString permission=""h"">
    <name>fieldName</name>
    <displayName>FieldName</displayName>
    <category>CsvGenerator</category>
    <description>FieldName</description>
    <default>0</default>
  </PropertyString>
  <PropertyString permission=""h"">
    <name>fieldValue</name>
    <displayName>FieldValue</displayName>
    <category>CsvGenerator</category>
    <description>FieldValue</description>
    <default>0</default>
  </PropertyString>
</Node>
";
    #region PUBLIC METHODS

    #region C'TORS

    public static CsvHeaderField _Create(ITransactionContext i_context)
    {
        // Creation goes through the context because the constructor is protected.
        return (CsvHeaderField)i_context.CreateNewObject(typeof(CsvHeaderField));
    }    

    public static CsvHeaderField _Create(ITransactionContext i_context, long i_objectId)
    {
        return (CsvHeaderField)i_context.CreateOrGetObject(typeof(CsvHeaderField), i_objectId);
    }
    
    #endregion //C'TORS

    #region PROPERTY SETS AND GETS

    internal PropertyInt m_sequenceNumber = null;
    /// Specifies the order in which the HeaderFields are written to the generated csv file.
    public long sequenceNumber
    {
        get { _Prefetch(); return m_sequenceNumber.Value; }
        set { _Prefetch(); m_sequenceNumber.Value = value; }
    }
    
    internal PropertyString m_fieldName = null;
    /// FieldName
    public string fieldName
    {
        // Reads and writes pass through _Prefetch first, just like the other accessors. The
        // wrapper is null until init has run.
        get { _Prefetch(); return m_fieldName.Value; }
        set { _Prefetch(); m_fieldName.Value = value; }
    }
    
    internal PropertyString m_fieldValue = null;
    /// FieldValue
    public string fieldValue
    {
        get { _Prefetch(); return m_fieldValue.Value; }
        set { _Prefetch(); m_fieldValue.Value = value; }
    }
    #endregion //PROPERTY SETS AND GETS

    #region METHOD CALLS

    #endregion //METHOD CALLS

    #region METHOD OVERRIDES

    public override string _Schema
    {
        get { return _Metaschema; }
    }
    
    #endregion //METHOD OVERRIDES

    #endregion //PUBLIC METHODS

    #region PRIVATE & PROTECTED METHODS

    #region C'TORS

    /// <summary>
    /// Base construction with the context and id comes first; init then creates the wrappers that
    /// the accessors depend on.
    /// </summary>
    protected CsvHeaderField(ITransactionContext i_context, long i_objectId)
        : base(i_context, i_objectId)
    {
        init();
    }
    
    #endregion //C'TORS

    #region INITIALIZE PROPERTIES

    private void init()
    {
        // The schema defaults of 0 become the integer 0 for the sequence number and the string "0"
        // for both the name and the value.
        m_sequenceNumber = new PropertyInt(0, k_sequenceNumber, this, false);
        m_fieldName = new PropertyString("0", k_fieldName, this, false);
        m_fieldValue = new PropertyString("0", k_fieldValue, this, false);
    }
    #endregion //INITIALIZE PROPERTIES

    #endregion //PRIVATE & PROTECTED METHODS

    #region MEMBERS

    #region METHODS

    #endregion //METHODS

    #region PROPERTIES

    #endregion //PROPERTIES

    #region INTERNAL

    internal static bool ms_serverInstantiate = false;
    internal static int ms_serverClassVersion = 1;
    #endregion //INTERNAL

    #endregion //MEMBERS
    #region SUB CLASSES
    #endregion //SUB CLASSES
};

#endregion //class CsvHeaderField
} // namespace valdelin.clcs
