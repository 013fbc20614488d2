/*
 * Serializes access to server objects at three layers. LockableBase is a recursive per-thread
 * lock: the Monitor on the object does the blocking, while m_lockCnt and m_owner, guarded by
 * m_internalLock, track depth and owner. FullUnlock and FullLock drop and restore the whole depth.
 * WriteLockable adds a separate write ownership held through a weak reference; waiters poll every
 * 500 ms or are woken by a release event. AnonymousAccess reads and writes properties marked with
 * SerializablePropertyAttribute by name through reflection, checking the requested type on reads.
 */
using System ;
using System.Threading ;
using System.Reflection ;
using System.Diagnostics ;

namespace valdelin.ct
{
    /// <summary>
    /// Base lockable class. Intended for any object that access
    /// should be serialized.
    /// </summary>
    /// <example>
    /// void doThings()
    /// {
    ///     Lock();
    ///     try
    ///     {
    ///         //Do things
    ///     }
    ///     finally
    ///     {
    ///          Unlock();
    ///     }
    /// }
    /// </example>
    public class LockableBase : ILockable
    {
        /// <summary>
        /// Nesting depth of the owning thread. Each Lock enters the Monitor once and adds one, and
        /// each Unlock exits once and removes one, so the object is free only when this returns to
        /// zero.
        /// </summary>
        private int m_lockCnt = 0 ;
        /// <summary>
        /// Guards the counter and owner separately from the Monitor on this. Unlock and the
        /// diagnostic branch in Lock use it without holding the main lock.
        /// </summary>
        private Object m_internalLock = new Object() ;
        private Thread m_owner = null ;
        private StackTrace m_stack = null ;

        /// <summary>
        /// Gain a lock. Only one thread is allowed to GAIN the lock
        /// at any given time. The owning thread must call Unlock for
        /// this lock to be released.
        ///</summary> 
        public void Lock()
        {
            // Monitor is reentrant, so a thread already holding the lock passes straight through
            // and only the counter grows. Other threads retry in 10-second waits and write their
            // own stack to standard error after each failed wait.
            while( !Monitor.TryEnter( this, 10000 ) )
            {
                lock( m_internalLock )
                {
                    // Skipping two frames starts the trace at the caller; true asks for file and
                    // line information where available.
                    StackTrace trace = new StackTrace( 2, true ) ;
                    string currentTrack = ServerException.FormatStackTrace( trace, -1 ) ;

                    Console.Error.WriteLine( "Trying to lock '{0}' from:", GetType().Name ) ;
                    Console.Error.WriteLine( currentTrack ) ;

                    if( m_stack != null )
                    {
                        Console.Error.WriteLine( "Locked at:" ) ;
                        string lastTrack = ServerException.FormatStackTrace( m_stack, -1 ) ;

                        Console.Error.WriteLine( lastTrack ) ;
                    }
                }
            }

            lock( m_internalLock )
            {
                // The owner is recorded only on the first acquisition; nested calls by the same
                // thread leave it unchanged.
                if( m_lockCnt == 0 )
                {
                    m_owner = Thread.CurrentThread ;
                }
                m_lockCnt++ ;
            }
        }

        /// <summary>
        /// Releases a recursive lock, if Lock is nested, unlocked
        /// is not released until Unlock is called for each Lock
        /// call.
        ///</summary> 
        public void Unlock()
        {
            lock( m_internalLock )
            {
                // Checked before Monitor.Exit, so a non-owner gets this exception and the counter
                // stays as it was.
                if( m_owner != Thread.CurrentThread )
                    throw new InvalidOperationException( "Current thread is not an owner" ) ;

                m_lockCnt-- ;

                if( m_lockCnt == 0 )
                {
                    m_owner = null ;
                    m_stack = null ;
                }
            }
            Monitor.Exit( this ) ;
        }

        /// <summary>
        /// Handles releasing of a resource.
        ///</summary>
        /// <returns>Return ocunt of how many lock was forcible removed.</returns>
        /// <remarks>
        ///   Intended for the scenario when an interface needs to be
        ///   temporally unlocked. For example, while callign into another
        ///   interface.
        /// </remarks>
        public int FullUnlock()
        {
            // Example: a thread that called Lock three times gets 3 back and fully releases the
            // Monitor; FullLock(3) later restores that depth. Another thread may take the lock in
            // between, so guarded state can change across the pair.
            int cnt = 0 ;

            lock( m_internalLock )
            {
                cnt = m_lockCnt ;
            }

            // If the caller is not the owner and the count is positive, the first Unlock throws. A
            // count of zero releases nothing and returns 0.
            for( int i = 0; i < cnt; i++ )
                Unlock() ;

            return cnt ;
        }


        /// <summary>
        /// Handles aqactioning the lock after a FullUnlock.
        ///</summary> 
        public void FullLock( int i_cnt )
        {
            // Each Lock may block; a count of zero acquires nothing.
            for( int i = 0; i < i_cnt; i++ )
                Lock() ;
        }
    }


    //Allows only one write owner at a time
    public class WriteLockable : LockableBase
    {
        /// <summary>
        /// Holds the write owner weakly, so an owner that has been garbage-collected no longer
        /// counts and the next Lock takes over. Write ownership is independent of the inherited
        /// Monitor lock.
        /// </summary>
        WeakReference m_writeOwner = new WeakReference( null ) ;

        protected WriteLockable() : base()
        {
        }

        public enum eLockResult
        {
            kFailed     = 0,
            kPreexist   = 1,
            kObtained   = 2
        }

        public eLockResult Lock( IWriteOwner i_writeOwner, out IWriteOwner o_owner )
        {
            // Int32.MaxValue milliseconds, about 24.8 days, serves as an effectively unbounded
            // wait.
            return Lock( i_writeOwner, out o_owner, Int32.MaxValue ) ;
        }

        private Object m_dataLock = new Object() ;
        /// <summary>
        /// Either ReleaseLock sets this to wake one waiter early. Other waiters, and owners that
        /// become disposed without releasing, are noticed on the 500 ms poll.
        /// </summary>
        private AutoResetEvent m_releaseEvent = new AutoResetEvent( false ) ;

        public eLockResult Lock( IWriteOwner i_writeOwner, out IWriteOwner o_owner, int i_timeout )
        {
            if( i_writeOwner == null )
                throw new ArgumentNullException() ;

            lock( m_dataLock )
            {
                // A repeat request by the current owner returns kPreexist without counting, so a
                // single ReleaseLock frees it however many times Lock succeeded.
                if( m_writeOwner.Target == i_writeOwner )
                {
                    o_owner = i_writeOwner ;
                    return eLockResult.kPreexist ;
                }

                IWriteOwner owner = m_writeOwner.Target as IWriteOwner ;
                // A collected or disposed owner counts as free and is replaced without any
                // ReleaseLock call.
                if( owner == null || owner.Disposed )
                {
                    m_writeOwner.Target = i_writeOwner ;
                    o_owner = i_writeOwner ;
                    return eLockResult.kObtained ;
                }

                // A zero timeout never waits and reports the current owner through o_owner. A
                // negative timeout puts killTime in the past, so the call fails after one 500 ms
                // wait unless the owner has gone.
                if( i_timeout == 0 )
                {
                    o_owner = m_writeOwner.Target as IWriteOwner ;
                    return eLockResult.kFailed ;
                }
            }

            DateTime killTime = DateTime.Now.AddMilliseconds( i_timeout ) ;
            while( true )
            {
                // The wait result is ignored because the state is re-read under m_dataLock either
                // way, so a leftover signal does no harm.
                m_releaseEvent.WaitOne( 500, false ) ;

                lock( m_dataLock )
                {
                    IWriteOwner owner = m_writeOwner.Target as IWriteOwner ;

                    //Owner left early
                    if( owner == null || owner.Disposed )
                    {
                        m_writeOwner.Target = i_writeOwner ;
                        o_owner = i_writeOwner ;
                        return eLockResult.kObtained ;
                    }

                    if( DateTime.Now > killTime )
                    {
                        o_owner = m_writeOwner.Target as IWriteOwner ;
                        return eLockResult.kFailed ;
                    }
                }
            }
        }

        public void ReleaseLock( IWriteOwner i_writeOwner )
        {
            lock( m_dataLock )
            {
                // A caller that is not the current owner changes nothing and signals nobody.
                if( m_writeOwner.Target == i_writeOwner )
                {
                    m_writeOwner.Target = null ;
                    m_releaseEvent.Set() ;
                }
            }
        }

        internal void ReleaseLock()
        {
            lock( m_dataLock )
            {
                // Clears ownership whoever holds it.
                m_writeOwner.Target = null ;
                m_releaseEvent.Set() ;
            }
        }
    }



    public abstract class AnonymousAccess : WriteLockable
    {
        public PropertyIntList GetIntList( string i_xref )
        {
            return ( PropertyIntList ) getPropertyValue( i_xref, typeof( PropertyIntList ) ) ;
        }

        public PropertyDoubleList GetDoubleList( string i_xref )
        {
            return ( PropertyDoubleList ) getPropertyValue( i_xref, typeof( PropertyDoubleList ) ) ;
        }


        public PropertyStringList GetStringList( string i_xref )
        {
            return ( PropertyStringList ) getPropertyValue( i_xref, typeof( PropertyStringList ) ) ;
        }

        public PropertyObjectList GetObjectList( string i_xref )
        {
            return ( PropertyObjectList ) getPropertyValue( i_xref, typeof( PropertyObjectList ) ) ;
        }


        /// <summary>
        /// The property must be declared exactly long. An int property fails the IsAssignableFrom
        /// check and raises BadPropertyType rather than being widened; the bool and double
        /// accessors behave the same way.
        /// </summary>
        public long GetInt( string i_xref )
        {
            return ( long ) getPropertyValue( i_xref, typeof( long ) ) ;
        }

        public void SetInt( string i_xref, long i_value )
        {
            setPropertyValue( i_xref, i_value, typeof( long ) ) ;
        }

        public bool GetBoolean( string i_xref )
        {
            return ( bool ) getPropertyValue( i_xref, typeof( bool ) ) ;
        }

        public void SetBoolean( string i_xref, bool i_value )
        {
            setPropertyValue( i_xref, i_value, typeof( bool ) ) ;
        }

        public double GetDouble( string i_xref )
        {
            return ( double ) getPropertyValue( i_xref, typeof( double ) ) ;
        }

        public void SetDouble( string i_xref, double i_value )
        {
            setPropertyValue( i_xref, i_value, typeof( double ) ) ;
        }

        public string GetString( string i_xref )
        {
            // Passing null skips the type check, so any marked property is accepted and converted;
            // a long holding 42 comes back as "42".
            return ( string ) Convert.ChangeType( getPropertyValue( i_xref, null ), typeof( string ) ) ;
        }

        public void SetString( string i_xref, string i_value )
        {
            // The current value supplies the target type. For example, a property holding 1.5
            // turns "2.25" into the double 2.25, parsed with the current culture. A null current
            // value makes GetType throw NullReferenceException.
            object oldValue = getPropertyValue( i_xref, null ) ;
            setPropertyValue( i_xref, Convert.ChangeType( i_value, oldValue.GetType() ), oldValue.GetType() ) ;
        }

        public ServerObjectBase GetObject( string i_xref )
        {
            // Accepts properties declared as ServerObjectBase or any type derived from it.
            return ( ServerObjectBase ) getPropertyValue( i_xref, typeof( ServerObjectBase ) ) ;
        }

        public void SetObject( string i_xref, ServerObjectBase i_value )
        {
            setPropertyValue( i_xref, i_value, typeof( ServerObjectBase ) ) ;
        }

        private object getPropertyValue( string i_xref, Type i_type )
        {
            object newValue = null ;

            PropertyInfo property = GetType().GetProperty( i_xref, BindingFlags.Instance | BindingFlags.Public ) ;

            if( property != null && Attribute.GetCustomAttribute( property, typeof( SerializablePropertyAttribute ) ) != null )
            {
                // The check uses the declared property type, not the runtime type of the value.
                if( i_type == null || i_type.IsAssignableFrom( property.PropertyType ) )
                {
                    newValue = property.GetValue( this, null ) ;
                }
                else
                {
                    throw new ServerException( "Valdelin.TestServer.BadPropertyType", new object[] { i_xref, i_type.Name } ) ;
                }

            }
            else
            {
                throw new ServerException( "Valdelin.TestServer.UnknownProperty", new object[] { i_xref } ) ;
            }

            return newValue ;
        }

        private void setPropertyValue( string i_xref, object i_value, Type i_type )
        {
            try
            {
                PropertyInfo property = GetType().GetProperty( i_xref, BindingFlags.Instance | BindingFlags.Public ) ;

                if( property != null && Attribute.GetCustomAttribute( property, typeof( SerializablePropertyAttribute ) ) != null )
                {
                    // No type check happens here. A mismatched value or a property without a
                    // setter makes SetValue throw, and an exception from the setter itself arrives
                    // wrapped in TargetInvocationException.
                    property.SetValue( this, i_value, null ) ;
                }
                else
                {
                    throw new ServerException( "Valdelin.TestServer.UnknownProperty", new Object[] { i_xref } ) ;
                }
            }
            catch( Exception e )
            {
                // Every failure, including an unknown property, is written to standard error and
                // then rethrown.
                Console.Error.WriteLine( e );
                throw e;
            }
        }
    }
}
