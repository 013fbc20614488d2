using System;

namespace valdelin.sep
{
    public partial class StatEngineProxy
    {
        /// <summary>
        /// The engine of a proxy: hands the engine's events on to the proxy that owns it.
        /// </summary>
        public class StatEngineExt : StatEngine
        {
            private StatEngineProxy m_proxy;

            public StatEngineExt(String i_name, StatEngineProxy i_proxy)
                : base(i_name)
            {
                m_proxy = i_proxy;
            }

            public override void OnStatResponse(StatRequest i_request)
            {
                m_proxy.EventStatResponse(i_request);
            }

            public override void OnRequestStateChange(StatRequest i_request)
            {
                m_proxy.EventRequestStateChange(i_request);
            }
        }
    }
}
