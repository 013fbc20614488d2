using System;
using System.Collections;

namespace valdelin.sep
{
    //StatRequestProxy is a class for Managing Registration/De-Registration, Start/Stop of a Given 
    //Request.
    public class StatRequestProxy // the purpose of the Proxy class is to manage the release of memory
    {
        StatRequest m_statRequest;

        public StatRequestProxy(StatEngine pEngine, uint dwRequestId)
        {
            m_statRequest = new StatRequest(pEngine, dwRequestId);
        }

        public StatRequestProxy(StatEngine pEngine)
        {
            m_statRequest = new StatRequest(pEngine);

        }
        //default constructor
        public unsafe StatRequestProxy()
        {
            m_statRequest = null;
        }

        //Method to separate the Registration of requests. Added as a extra
        public unsafe Boolean Register()
        {
            if (null != m_statRequest)
                return m_statRequest.Register();
            return false;
        }

        public unsafe Boolean Deregister()
        {
            if (null != m_statRequest)
                return m_statRequest.Deregister();
            return false;
        }

        public unsafe Boolean IsChangable()
        {
            if (null != m_statRequest)
            {
                // A request counts as changable while it is registered or in the middle of
                // registering or deregistering.
                int iChangable = (m_statRequest.m_registered == true || m_statRequest.m_registering == true || m_statRequest.m_deregistering == true) ? 1 : 0;
                return (iChangable != 0);
            }
            return false;
        }

        public unsafe Boolean AddReference(StatReferenceProxy @ref)
        {
            // Throws if the reference proxy is null; a proxy with no engine reference just yields
            // false.
            StatReference statref = @ref.getRef();
            if (null != statref && null != m_statRequest)
                return m_statRequest.AddReference(statref);
            return false;
        }

        // Adds each StatReferenceProxy of the list; false when one of them is not added.
        public Boolean AddReferences(ArrayList i_refs)
        {
            Boolean added = true;
            foreach (StatReferenceProxy @ref in i_refs)
                added = AddReference(@ref) && added;
            return added;
        }

        public unsafe Boolean RemoveReference(StatReferenceProxy @ref)
        {
            StatReference statref = @ref.getRef();
            if (null != statref && null != m_statRequest)
                return m_statRequest.RemoveReference(statref);
            return false;
        }

        public unsafe Boolean IsResultEnabled(uint index)
        {
            if (null != m_statRequest)
                return m_statRequest.IsResultEnabled(index);
            return false;
        }

        // The indexes (uint) are the foreign ids of the results to publish again.
        public Boolean EnableResults(ArrayList i_indexes)
        {
            if (null != m_statRequest)
                return m_statRequest.EnableResults(i_indexes);
            return false;
        }

        // The indexes (uint) are the foreign ids of the results to publish no more.
        public Boolean DisableResults(ArrayList i_indexes)
        {
            if (null != m_statRequest)
                return m_statRequest.DisableResults(i_indexes);
            return false;
        }

        public unsafe Boolean Start()
        {
            if (null != m_statRequest)
                return m_statRequest.Start();
            return false;
        }

        public unsafe Boolean Stop()
        {
            if (null != m_statRequest)
                return m_statRequest.Stop();
            return false;
        }
        //gets
        public unsafe uint GetId() { if (null != m_statRequest) return m_statRequest.m_id; return 100000; }
        public unsafe uint GetReferencesCount()
        {
            if (null != m_statRequest)
                return m_statRequest.GetReferencesCount();
            // 0 means either no engine request or an empty request.
            return 0;
        }
        public unsafe uint GetPeriod()
        {
            if (null != m_statRequest)
                return m_statRequest.GetPeriod();
            return 0;
        }


        public unsafe Boolean SetPeriod(uint dwPeriod)
        {
            if (null != m_statRequest)
                return m_statRequest.SetPeriod(dwPeriod);
            return false;
        }
    }
}
