namespace valdelin.tscs
{
   using System;
   using System.Collections;
   using valdelin.ct;

   /// <summary>
   /// RegisteredStat object.
   /// </summary>
   public class RegisteredStat : IDisposable
   {
      /// <summary>
      /// Pairs one stat spec with the filter group it was registered under; the pair is what
      /// IsIdentical compares.
      /// </summary>
      private StatSpec        m_statSpec;
      private StatFilterGroup m_statFilterGroup;
      private int             m_refCount;
      private bool            m_enabled;
      private ArrayList       m_tags;

      /// <summary>
      /// Instantiates an RegisteredStat object.
      /// </summary>
      /// <param name="i_statSpec">Stat specifier.</param>
      /// <param name="i_statFilterGroup">Connection Profile to which the stat was registered.</param>
      public RegisteredStat( StatSpec i_statSpec, StatFilterGroup i_statFilterGroup )
      {
         m_statSpec  = i_statSpec;
         m_statFilterGroup = i_statFilterGroup;
         // Starts at one because construction stands for the first registration; each later
         // identical registration calls IncRefCount.
         m_refCount = 1;
         m_enabled = true;
         m_tags = new ArrayList();
      }

      #region IDispose Methods

      public void Dispose()
      {
         this.Dispose(true);
      }

      protected virtual void Dispose( bool i_disposing )
      {
         if ( i_disposing )
         {
            // Only drops references; nothing here is disposed, so the spec and filter group stay
            // usable by whoever else holds them.
            if ( m_statSpec != null )
            {
               m_statSpec = null;
            }
            if ( m_statFilterGroup != null )
            {
               m_statFilterGroup = null;
            }
            if ( m_tags != null )
            {
               m_tags.Clear();
               m_tags = null;
            }
         }
      }

      #endregion

      #region Public Properties

      public StatSpec StatSpec
      {
         get { return m_statSpec; }
      }

      public StatFilterGroup StatFilterGroup
      {
         get { return m_statFilterGroup; }
      }

      public int RefCount
      {
         get { return m_refCount; }
      }

      public bool Enabled
      {
         get { return m_enabled; }
         set { m_enabled = value; }
      }

      public ArrayList Tags
      {
         get { return m_tags; }
      }

      #endregion

      #region Public Methods

      /// <summary>
      /// Determines whether the stat spec and the stat filter
      /// group match the stat spec and stat filter group specified.
      /// </summary>
      /// <param name="i_statSpec">Stat specifier to match.</param>
      /// <returns> 
      /// true if they match, false otherwise.
      /// </returns>
      public bool IsIdentical( StatSpec i_statSpec, StatFilterGroup i_statFilterGroup )
      {
         // Both the spec and the filter group must match, so one spec registered under two filter
         // groups stays two entries.
         return m_statSpec.IsIdentical( i_statSpec ) && 
                m_statFilterGroup.IsIdentical( i_statFilterGroup );
      }

      /// <summary>
      /// Increments the stat reference count.
      /// </summary>
      /// <returns>
      /// The reference count.
      /// </returns>
      public int IncRefCount()
      {
         return ++m_refCount;
      }

      /// <summary>
      /// Decrements the stat reference count.
      /// </summary>
      /// <returns>
      /// The reference count.
      /// A ServerException if the reference count is 
      /// zero when this call is made. 
      /// </returns>
      public int DecRefCount()
      {
         // The count never goes below zero; a decrement at zero is treated as a registration error
         // rather than wrapping to -1.
         if( m_refCount > 0 )
         {
            // Returns the new count, so a caller sees 0 after the last release, e.g. 1 becomes 0.
            return --m_refCount;

         }

         throw new ServerException( "Valdelin.TestServer.StatManager.StatRegistrationError" );
      }

      #endregion
   }
}
