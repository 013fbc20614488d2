using System;
using System.Threading;
using log4net;

namespace valdelin.ct {
    /// <summary>
    /// The base EventRecord class for all events posted from the Valdelin framework.
    /// Objects inside the Valdelin ServerCore can extend this class to create new events
    /// and post them into the system.
    /// <example>
    /// <br>public class MyEvent : EventRecord {</br>
    /// <br>  //example...</br>
    /// <br>  public MyEvent() : base( 12345 ) </br>
    /// <br>    { //data is simply an integer </br>
    /// <br>    myExampleEventInt = 10; </br>
    /// <br>    }</br>
    /// <br>}</br>
    /// </example>
    /// </summary>
    public abstract class EventRecord {

        /// <summary>
        /// The eventData field represents any data the eventHandler needs to process
        /// the Event record you posted.  The eventData can be anything.
        ///
        /// We have chosen to use an <see cref="Object"/> as the eventData type, instead of
        /// a generice to allow .NET 1.x compatibility.  In the future, .NET 2.0 we can use generics
        /// to further refine typesafety in the event system.
        /// </summary>
        public readonly Object m_eventData;

        public EventRecord(Object eventData) {
            m_eventData = eventData;
        }
    }

    /// <summary>
    /// A timer event that is accessed and created by the Valdelin IScheduler
    /// timer methods.
    /// <seealso cref="valdelin.ct.IMExecutive"/>
    /// </summary>
    public class Timer : EventRecord {
        /// <summary>
        /// TimerHandler is raised with this timer as the sender and EventArgs.Empty.
        /// </summary>
        public event TimerHandler Handler;

        public Timer(Object eventData) : base(eventData) {
        }
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void Fire() {
            if (Handler != null) {
                Handler(this, EventArgs.Empty);
            }
        }
    }

    //////////////////////////////////////////
    /// <summary>
    /// Encapsulation of information required to provide timed event handling
    /// for a given object [the requestingObject]
    /// </summary>
    public class ObjectEventInfo : EventRecord {
        /// <summary>
        /// Carries the monitor object that should handle the timed event, along with the event data
        /// held in the base class.
        /// </summary>
        public IMMonitorInterface m_requestingObject = null;
        public ObjectEventInfo(IMMonitorInterface requestingObject, Object eventData) : base(eventData) {
            m_requestingObject = requestingObject;
        }
    }
}
