/*
 * Shared base for every stub: it holds one read-only flag, true unless a constructor passes false,
 * and ThrowNotImplemented throws or returns depending on that flag.
 */
using System;

namespace guiFramework.stubs
{
    /// <summary>
    /// Summary description for StubBase.
    /// </summary>
    public abstract class StubBase
    {
        protected readonly bool m_throwNotImplemented = true;
        
        public StubBase()
        {
        }

        public StubBase(bool throwNotImplemented)
        {
            m_throwNotImplemented = throwNotImplemented;
        }

        protected void ThrowNotImplemented()
        {
            if(m_throwNotImplemented)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // Frame 1 is the stub member that called this method, so the message carries that
                // member's name, for example get_Path for a property getter.
                throw new NotImplementedException(st.GetFrame(1).GetMethod().Name);
            }
        }
    }
}
