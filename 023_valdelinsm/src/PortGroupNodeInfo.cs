namespace valdelin.sm
{
	public class PortGroupNodeInfo
	{
		/// <summary>
		/// A zero element id means the info refers to the port group itself, not an element.
		/// </summary>
		long			m_groupId = 0;		//portgroup's Id that owns the element
		long			m_elementId = 0;	//the element's Id; if this is 0, this is just a portgroup!
		public long GroupId{get{return m_groupId;}}
		public long ElementId{get{return m_elementId;}}

		public PortGroupNodeInfo(long groupid)
		{
			m_groupId = groupid;
			m_elementId = 0;
		}
		public PortGroupNodeInfo(long groupid, long elementid)
		{
			m_groupId = groupid;
			m_elementId = elementid;
		}
	}
}
