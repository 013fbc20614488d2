namespace valdelin.clcs {


/// <summary>
/// Parent class for subtype POS Payload plugins of the various hardware plugins
/// </summary>
public class POSPayLoad : DataDrivenFormBase
{
//Schema for this node.
        public const string _Metaschema =
        "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n" + 
        "<Node nodeType=\"POSPayLoad\" baseType=\"DataDrivenFormBase\">\n" + 
        "  <description>Parent class for subtype POS Payload plugins of the various hardware plugins</description>\n" + 
        "  <help>This plugin exists as a polymorphic node in POS plugin.</help>\n" + 
        "</Node>\n" + 
        "";

    /// <summary>
    /// This creates the base type itself; a concrete payload such as the PPP one comes from the
    /// type the server reports for the polymorphic node.
    /// </summary>
    public static POSPayLoad _Create(ITransactionContext i_context)
    {
       return (POSPayLoad)i_context.CreateNewObject(typeof(POSPayLoad));
    }
    public static POSPayLoad _Create(ITransactionContext i_context, long i_objectId)
    {
       return (POSPayLoad)i_context.CreateOrGetObject(typeof(POSPayLoad), i_objectId);
    }

	internal static bool ms_serverInstantiate = false;
	internal static int ms_serverClassVersion = 1;

    /// <summary>
    /// Protected constructor
    /// </summary>
    /// <param name="i_context">The context object</param>
    /// <param name="i_objectId">The object id</param>
    protected POSPayLoad(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId)
    {
        init();
    }

    /// <summary>
    /// No properties of its own; all data is held by DataDrivenFormBase and subclasses.
    /// </summary>
    void init()
    {
    }


   public override string _Schema
   {
       get
       {
            return _Metaschema;
       }
   }

}//End class definition

}//end namespace
