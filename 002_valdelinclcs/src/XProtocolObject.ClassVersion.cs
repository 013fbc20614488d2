using System;

// DO NOT EDIT! Automatically generated code.

namespace valdelin.clcs
{
    public partial class XProtocolObject 
    {
      public class ClassVersion : UdtStruct {
            public const int kVersion = 1;
            public  String name {
                get { return m_name; }
                set { m_name = value; }
            }
            public  Int32 version {
                get { return m_version; }
                set { m_version = value; }
            }
            public  Boolean serverInstantiate {
                get { return m_serverInstantiate; }
                set { m_serverInstantiate = value; }
            }
            static internal Int32 ms_serverClassVersion = 1;
            String m_name = String.Empty;
            Int32 m_version = 1;
            Boolean m_serverInstantiate = true;
        }
    }
}
