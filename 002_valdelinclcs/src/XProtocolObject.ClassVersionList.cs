using System;

// DO NOT EDIT! Automatically generated code.

namespace valdelin.clcs
{
    public partial class XProtocolObject 
    {
      public class ClassVersionList : UdtList {
            public ClassVersionList()
                : base()
            {
            }
            new public XProtocolObject.ClassVersion this[Int32 i_index] { get { return (XProtocolObject.ClassVersion)this.InnerList[i_index]; } set { this.InnerList[i_index] = value; } }
            new public Int32 Add(XProtocolObject.ClassVersion i_value) { return this.InnerList.Add(i_value); }
            new public void  Insert(Int32 i_index, XProtocolObject.ClassVersion i_value){  this.InnerList.Insert(i_index, i_value); }
            new public XProtocolObject.ClassVersion Get(Int32 i_index) { return (XProtocolObject.ClassVersion)this.InnerList[i_index]; }
            new public XProtocolObject.ClassVersion[] ToArray() { return (XProtocolObject.ClassVersion[])(this.InnerList.ToArray(typeof(XProtocolObject.ClassVersion))); }
            new public void CopyTo(XProtocolObject.ClassVersion[] i_array) { this.InnerList.CopyTo(i_array); }
            new public void CopyTo(XProtocolObject.ClassVersion[] i_array, Int32 i_start) { this.InnerList.CopyTo(i_array, i_start); }
            new public void CopyTo(Int32 i_from, XProtocolObject.ClassVersion[] i_array, Int32 i_start, Int32 i_count) { this.InnerList.CopyTo(i_from, i_array, i_start, i_count); }
            new public void AddRange(XProtocolObject.ClassVersion[] i_array) { this.InnerList.AddRange(i_array); }
            new public void InsertRange(Int32 i_index, XProtocolObject.ClassVersion[] i_array) { this.InnerList.InsertRange(i_index, i_array); }
            public override System.Type ElementType { get { return typeof(XProtocolObject.ClassVersion); } }
        }
    }
}
