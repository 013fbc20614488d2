using System;

namespace valdelin.ct
{
    //=================================== ValueChangeEvent ==========================
    /// <summary>
    /// Base class for events that can be raised on value changes.
    /// </summary>
    public class ValueChangeEvent: EventArgs
    {

        //------------------------------- ValueChangeEvent ------------------------------
        /// <summary>
        /// the constructor
        /// </summary>
        /// <param name="i_name">name of the event</param>
        /// <param name="i_oldValue">old value of associated property</param>
        /// <param name="i_newValue">new value of associated property</param>
        public ValueChangeEvent( string i_name, object i_oldValue, object i_newValue )
        {
            // Values are stored as given; null old or new values are accepted and returned
            // unchanged.
            m_name = i_name;
            m_old = i_oldValue;
            m_new = i_newValue;
        }

        //------------------------- PropertyName ------------------------------
        /// <summary>
        /// Returns the name of the property whose value has changed
        /// </summary>
        public string PropertyName { get { return m_name; } }

        //------------------------- OldValue ----------------------------------
        /// <summary>
        /// Returns the old value of the associated property
        /// </summary>
        public object OldValue { get { return m_old; } }

        //------------------------- NewValue -------------------------------
        /// <summary>
        /// Returns the new value of the associated property
        /// </summary>
        public object NewValue { get { return m_new; } }

        /// <summary>
        /// Fields are set only in the constructor, so an instance never changes after it is raised.
        /// </summary>
        private string m_name;
        private object m_old;
        private object m_new;
    }


    //=================================== ReferenceChangeEvent ======================
    /// <summary>
    /// Used to generate events for reference counting
    /// </summary>
    public class ReferenceChangeEvent: EventArgs
    {

        //------------------------------- ReferenceChangeEvent ------------------------------
        /// <summary>
        /// the constructor
        /// </summary>
        /// <param name="i_referencer">object holding the reference</param>
        /// <param name="i_holder">property holder/updater of the referrer</param>
        /// <param name="i_propName">name of the referencing property</param>
        public ReferenceChangeEvent( ServerObjectBase i_referencer, INewProperty i_holder, string i_propName )
        {
            // The referencing property is identified by its name together with the holder that
            // updates it.
            m_name = i_propName;
            m_referrer = i_referencer;
            m_property = i_holder;
        }

        //------------------------- PropertyName ------------------------------
        /// <summary>
        /// Returns the name of the referencing property
        /// </summary>
        public string PropertyName { get { return m_name; } }

        //------------------------- Referrer ----------------------------------
        /// <summary>
        /// Returns referrer
        /// </summary>
        public ServerObjectBase Referrer { get { return m_referrer; } }

        //------------------------- ReferrerProperty -------------------------------
        /// <summary>
        /// Returns referrer property holder/updater
        /// </summary>
        public INewProperty ReferrerProperty { get { return m_property; } }

        /// <summary>
        /// All three fields are set only in the constructor; null arguments are stored as given.
        /// </summary>
        private string m_name;
        private ServerObjectBase m_referrer;
        private INewProperty m_property;
    }
}
