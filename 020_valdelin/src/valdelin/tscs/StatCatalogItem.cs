using System.Runtime.CompilerServices;
using valdelin;
using valdelin.ct;
using valdelin.scs;
using valdelin.tscs;


namespace valdelin.tscs
{
    /// <summary>
    /// Concrete catalog entry. It adds a server-local publisher reference and a no-op Ping to the
    /// generated skeleton.
    /// </summary>
    public class StatCatalogItem : StatCatalogItemSkeleton
    {
		
		/// <summary>
		/// This field is not part of the schema or kMetaSchema, so it is never serialized and no
		/// change events are raised for it.
		/// </summary>
		private IStatPublisher m_localPublisher;
		
#region External methods 
    	/// <summary>
    	/// Ping has an empty body; a call that succeeds shows that the item can be reached.
    	/// </summary>
    	public void Ping()
        {
    	   // Do nothing. Used as a means to ping from the client.
        }         
        #endregion
		
#region Local accessors
		// non-remotable property accessors; to set localPublisher on server and to return if no remoting
		public IStatPublisher LocalPublisher
		{			 
			// The value is null until it is set on the server side.
			get { return m_localPublisher; } 
			set { m_localPublisher = value; } 
		}  
#endregion  

        public StatCatalogItem() : base() {}
       
    } // StatCatalogItem
} // valdelin.tscs
