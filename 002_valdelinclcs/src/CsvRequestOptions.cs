/*
 * Holds five on/off switches that control CSV output for a statistics view: whether a CSV is
 * produced at all, and whether the file header, column headers, function labels and stat labels
 * are written into it. Instances come from the context through the static _Create methods. The
 * protected constructor calls init, which starts every flag at false. Each public flag calls
 * _Prefetch before it reads or writes its PropertyBool wrapper. The schema says the file header
 * uses name/value pairs, and CsvHeaderField models one such pair.
 */
using System;
using T = valdelin.clcs;
namespace valdelin.clcs
{
#region class CsvRequestOptions
/// <summary>
/// The CsvRequestOptions class
/// </summary>
public class CsvRequestOptions: XProtocolObject
{
    /// <summary>
    /// Property names given to the wrappers in init; they match the &lt;name&gt; entries in
    /// _Metaschema.
    /// </summary>
    public const string k_outputCsv = "outputCsv";
    public const string k_outputFileHeader = "outputFileHeader";
    public const string k_outputColumnHeader = "outputColumnHeader";
    public const string k_outputFunctionHeader = "outputFunctionHeader";
    public const string k_outputLabelHeader = "outputLabelHeader";
    /// <summary>
    /// Schema text returned by _Schema. It declares five PropertyBoolean entries, each with
    /// permission "h" and a default written as 0, and the same five properties appear in init.
    /// </summary>
    public const string _Metaschema = @"<?xml version=""1.0"" encoding=""utf-16""?>
<Node nodeType=""CsvRequestOptions"" baseType="""">
  <description>Object represents csv generation options that can be specified for each statview.</description>
  <help>Any statview can be output to a csv file during test run. These options allows api users to specify, among other things, wether the csv file is to be generated.</help>
  <PropertyBoolean permission=""h"">
    <name>outputCsv</name>
    <displayName>OutputCsv</displayName>
    <default>0</default>
    <category>CsvGenerator</category>
    <description>Set this flag to true, if csv should be generated for the parent StatView.</description>
  </PropertyBoolean>
  <PropertyBoolean permission=""h"">
    <name>outputFileHeader</name>
    <displayName>OutputFileHeader</displayName>
    <default>0</default>
    <category>CsvGenerator</category>
    <description>If true, a list of name value pairs specified in CsvHeaderFieldList will be written at the top in the generated csv file.</description>
  </PropertyBoolean>
  <PropertyBoolean permission=""h"">
    <name>outputColumnHeader</name>
    <displayName>OutputColumnHeader</displayName>
    <default>0</default>
    <category>CsvGenerator</category>
    <description>Use this to specify if the Column Headers should be written in the generated csv file.</description>
  </PropertyBoolean>
  <PropertyBoolean permission=""h"">
    <name>outputFunctionHeader</name>
    <displayName>OutputFunctionHeader</displayName>
    <default>0</default>
    <category>CsvGenerator</category>
    <description>Use this to specify if the aggregation Function Labels should be written in the generated csv file. The Function Labels are specified in the StatSpec property named CsvFunctionLabel.</description>
  </PropertyBoolean>
  <PropertyBoolean permission=""h"">
    <name>outputLabelHeader</name>
    <displayName>OutputLabelHeader</displayName>
    <default>0</default>
    <category>CsvGenerator</category>
    <description>Use this to specify if the internal Stat Labels should be written in the generated csv file. The Stat Labels are specified in the StatSpec property named CsvStatLabel.</description>
  </PropertyBoolean>
</Node>
";
    #region PUBLIC METHODS

    #region C'TORS

    public static CsvRequestOptions _Create(ITransactionContext i_context)
    {
        // The cast relies on the context building an object of the requested type. The protected
        // constructor leaves this as the way to create a new instance.
        return (CsvRequestOptions)i_context.CreateNewObject(typeof(CsvRequestOptions));
    }    

    public static CsvRequestOptions _Create(ITransactionContext i_context, long i_objectId)
    {
        // Hands the caller's id to the context's CreateOrGetObject. Use this overload when the
        // object id is already known.
        return (CsvRequestOptions)i_context.CreateOrGetObject(typeof(CsvRequestOptions), i_objectId);
    }
    
    #endregion //C'TORS

    #region PROPERTY SETS AND GETS

    /// <summary>
    /// Backing wrapper for the master switch. It is null until init runs.
    /// </summary>
    internal PropertyBool m_outputCsv = null;
    /// Set this flag to true, if csv should be generated for the parent StatView.
    public bool outputCsv
    {
        get { _Prefetch(); return m_outputCsv.Value; }
        // The setter calls _Prefetch and then stores the value in the wrapper, the same pattern
        // every flag in this class uses.
        set { _Prefetch(); m_outputCsv.Value = value; }
    }
    
    /// <summary>
    /// Controls the name/value pairs at the top of the file, the kind of pair a CsvHeaderField
    /// object holds.
    /// </summary>
    internal PropertyBool m_outputFileHeader = null;
    /// If true, a list of name value pairs specified in CsvHeaderFieldList will be written at the top in the generated csv file.
    public bool outputFileHeader
    {
        get { _Prefetch(); return m_outputFileHeader.Value; }
        set { _Prefetch(); m_outputFileHeader.Value = value; }
    }
    
    /// <summary>
    /// The flags are independent of one another; nothing in this class makes any header flag depend
    /// on outputCsv.
    /// </summary>
    internal PropertyBool m_outputColumnHeader = null;
    /// Use this to specify if the Column Headers should be written in the generated csv file.
    public bool outputColumnHeader
    {
        get { _Prefetch(); return m_outputColumnHeader.Value; }
        set { _Prefetch(); m_outputColumnHeader.Value = value; }
    }
    
    internal PropertyBool m_outputFunctionHeader = null;
    /// Use this to specify if the aggregation Function Labels should be written in the generated csv file. The Function Labels are specified in the StatSpec property named CsvFunctionLabel.
    public bool outputFunctionHeader
    {
        get { _Prefetch(); return m_outputFunctionHeader.Value; }
        set { _Prefetch(); m_outputFunctionHeader.Value = value; }
    }
    
    internal PropertyBool m_outputLabelHeader = null;
    /// Use this to specify if the internal Stat Labels should be written in the generated csv file. The Stat Labels are specified in the StatSpec property named CsvStatLabel.
    public bool outputLabelHeader
    {
        get { _Prefetch(); return m_outputLabelHeader.Value; }
        set { _Prefetch(); m_outputLabelHeader.Value = value; }
    }
    #endregion //PROPERTY SETS AND GETS

    #region METHOD CALLS

    #endregion //METHOD CALLS

    #region METHOD OVERRIDES

    /// <summary>
    /// Returns the constant schema unchanged.
    /// </summary>
    public override string _Schema
    {
        get { return _Metaschema; }
    }
    
    #endregion //METHOD OVERRIDES

    #endregion //PUBLIC METHODS

    #region PRIVATE & PROTECTED METHODS

    #region C'TORS

    /// <summary>
    /// The base constructor receives the context and id before init builds the wrappers. Without
    /// init, every accessor would dereference null.
    /// </summary>
    protected CsvRequestOptions(ITransactionContext i_context, long i_objectId)
        : base(i_context, i_objectId)
    {
        init();
    }
    
    #endregion //C'TORS

    #region INITIALIZE PROPERTIES

    private void init()
    {
        // Every flag starts at false, matching the schema's default of 0.
        m_outputCsv = new PropertyBool(false, k_outputCsv, this, false);
        m_outputFileHeader = new PropertyBool(false, k_outputFileHeader, this, false);
        m_outputColumnHeader = new PropertyBool(false, k_outputColumnHeader, this, false);
        m_outputFunctionHeader = new PropertyBool(false, k_outputFunctionHeader, this, false);
        m_outputLabelHeader = new PropertyBool(false, k_outputLabelHeader, this, false);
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

#endregion //class CsvRequestOptions
} // namespace valdelin.clcs
