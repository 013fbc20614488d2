using System;
using System.Runtime.InteropServices;

namespace valdelin.sep
{
    public class StatReferenceProxy // the purpose of the Proxy class is to manage the release of memory
    {
        unsafe StatReference* m_statRef;
        unsafe sbyte* name;

        /// <summary>
        /// Returns a managed copy of the native name; the native buffer returned for the id is not
        /// freed here.
        /// </summary>
        public static unsafe String FunctionIdToName(eFunctionIdProxy i_functionId)
        {
            sbyte* szname;
            szname = StatReference.FunctionIdToName(((StatReference.eFunctionId)i_functionId));
            return new string(szname);
        }

        public unsafe StatReferenceProxy()
        {
            // The native reference lives in unmanaged memory so its address stays fixed for the
            // engine; this class never frees that block.
            m_statRef = (StatReference*)Marshal.AllocHGlobal(sizeof(StatReference)).ToPointer();
            *m_statRef = new StatReference();
        }

        public unsafe void SetAsDirect(String pzName)
        {
            // The name is copied to a temporary ANSI buffer, passed to the native call, then freed
            // before returning, so the native side must copy it if it keeps it.
            IntPtr lptr = Marshal.StringToHGlobalAnsi(pzName);
            sbyte* name = (sbyte*)lptr.ToPointer();
            if (null != m_statRef)
            {
                m_statRef->SetAsDirect(name);
            }
            IntPtr freePtr = new IntPtr(name);
            Marshal.FreeHGlobal(freePtr);
        }

        public unsafe void SetAsFunction(String i_functionName, ushort i_id)
        {
            IntPtr lptr = Marshal.StringToHGlobalAnsi(i_functionName);
            sbyte* name = (sbyte*)lptr.ToPointer();
            // Only the low byte of the id is kept; an id of 256 becomes 0.
            byte functionId = (byte)i_id;
            if (null != m_statRef)
            {
                m_statRef->SetAsFunction(name, functionId);
            }
            IntPtr freePtr = new IntPtr(name);
            Marshal.FreeHGlobal(freePtr);
        }

        public unsafe void AddParameter(StatReferenceProxy i_stRef)
        {
            // Passes the raw native pointer of the child, so the child proxy must stay alive while
            // this reference uses it.
            StatReference* statRef = i_stRef.getRef();

            if (null != statRef && null != m_statRef)
                m_statRef->AddParameter(statRef);
        }

        public unsafe Boolean IsForeignId()
        {
            // Bit 1 of m_type marks a foreign id; a type of 2 or 3 gives true.
            if (null != m_statRef && ((m_statRef->m_type & 2) >> 1) != 0)
                return true;
            return false;
        }

        public unsafe uint GetForeignId()
        {
            if (null != m_statRef)
                return m_statRef->m_ForeignId;
            else
                return 0;
        }

        public unsafe Boolean IsIndex()
        {
            // Bit 4 of m_type marks an index; a type of 16 gives true.
            if (null != m_statRef && ((m_statRef->m_type & 16) >> 4) != 0)
                return true;
            return false;
        }

        public unsafe uint GetIndex()
        {
            if (null != m_statRef)
                return m_statRef->m_Index;
            else
                return 0;
        }

        public unsafe StatReference* getRef() { return m_statRef; }

        /// <summary>
        /// Values mirror the native function ids one to one, since FunctionIdToName casts between
        /// the two enums directly.
        /// </summary>
        public enum eFunctionIdProxy
        {
            kNullProxy = 0,
            kInterpolateProxy = 1,
            kInterpolatedRateProxy = 2,
            kRateProxy = 3,
            kSmoothProxy = 4,
            kIntervalMaxProxy = 5,
            kIntervalMinProxy = 6,
            kIntervalAvgProxy = 7,
            kIntervalWeightedAvgProxy = 8,
            kVectorSumProxy = 9,
            kVectorMaxProxy = 10,
            kVectorMinProxy = 11,
            kVectorAvgProxy = 12,
            kVectorWeightedAvgProxy = 13,
            kVectorRunStateAggProxy = 14,
            kVectorRunStateAggIgnoreRampProxy = 15
        };
    }
}
