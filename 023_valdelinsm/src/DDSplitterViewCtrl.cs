/*
 * Holds a list of splitter groups, each describing a form file, header text, header height and
 * collapse flag. Serialize writes the list as one "views" element with a "view" child per entry.
 * Deserialize reads the entries back and builds, for each one, a DataDrivenForm on the control's
 * data wrapper inside a new SplitterViewGroup. The control has no binding of its own: PushData and
 * SetErrorProvider do nothing, and the remaining IDDControl members delegate to a DDControl.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;

using valdelin.scs;
using valdelin.gt;
using valdelin.clcs;

namespace valdelin.sm
{
	/// <summary>
	/// Summary description for DDSplitterViewCtrl.
	/// </summary>
	[Serializable()]
	public class DDSplitterViewCtrl : SplitterViewCtrl, IDDControl
	{

	#region Persistence
		/// <summary>
		/// Element and attribute names shared by Serialize and Deserialize. Changing one stops
		/// saved forms from being read back.
		/// </summary>
		private static string s_groupsTag = "views";
		private static string s_groupTag = "view";
		private static string s_groupFormNameTag = "formFilename";
		private static string s_groupNameTag = "name";
		private static string s_groupHeightTag = "headerheight";
		private static string s_groupCollapseTag = "cancollapse";

		#endregion Persistence

		#region Properties and Constructors
		private DDControl m_ddControl;
		/// <summary>
		/// Exposed through GroupInfo. Deserialize clears and refills it from XML.
		/// </summary>
		private DDSplitterGroupInfoList m_groupInfo;

		public DDSplitterGroupInfoList GroupInfo
		{
			get { return m_groupInfo; }
		}

		// Default Constructor is required for serializable items.
		public DDSplitterViewCtrl()
			: this(new CachingProxyWrapper())
		{
		}

		/// <summary>
		/// The wrapper goes to DDControl. Deserialize later hands m_ddControl.dataWrapper to every
		/// subform, so a wrapper replaced through ProxyWrapper before Deserialize is the one used.
		/// </summary>
		public DDSplitterViewCtrl(CachingProxyWrapper dataWrapper)
		{
			m_ddControl = new DDControl(this, dataWrapper);
			m_groupInfo = new DDSplitterGroupInfoList();

			// Assign our imagelist if we can find it
			base.ImageList = MiscImages16x16.ImageList();
		}
		#endregion

		#region Interface IDDControl
		[Description("The unique name associated with the control.")]
		[Category("Design")]
		public string ControlName
		{
			get { return Name; }
			set { Name = value; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		public CachingProxyWrapper ProxyWrapper
		{
			get { return m_ddControl.dataWrapper; }
			set { m_ddControl.dataWrapper = value; }
		}
		//ERRORPROVIDER
		public void SetErrorProvider(ErrorProvider errorProvider)
		{
		}
		// PUSHDATA
		public void PushData()
		{
			// Do Nothing, this is not a data bound control.
		}
		//INIT
		public void Init()
		{
			m_ddControl.Init();
		}
		//PROPERTIES
		public string enableExpression
		{
			get { return m_ddControl.enableExpression; }
			set { m_ddControl.enableExpression = value; }
		}
		public string showExpression
		{
			get	{ return m_ddControl.showExpression; }
			set { m_ddControl.showExpression = value;	}
		}
		#endregion

		#region Interface ISerializableControl
		//PERSISTENCE
		/// <summary>
		/// Persists control to the passed in xml writer
		/// </summary>
		/// <param name="writer">xml writer</param>
		public void Serialize(XmlTextWriter writer)
		{
			// The "views" element is written even for an empty list. Every entry writes all four
			// attributes, including defaults. Booleans are written with ToString, which
			// Boolean.Parse reads back.
			writer.WriteStartElement(s_groupsTag);

			// Save the list out as a xml attrb, always
			foreach(DDSplitterGroupInfo group in m_groupInfo)
			{
				writer.WriteStartElement(s_groupTag);
				writer.WriteAttributeString(s_groupFormNameTag, group.FormFilename);
				writer.WriteAttributeString(s_groupNameTag, group.Text);
				writer.WriteAttributeString(s_groupHeightTag, group.HeaderHeight.ToString());
				writer.WriteAttributeString(s_groupCollapseTag, group.CanCollapse.ToString());
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}
		/// <summary>
		/// Rehydrates the control from the passed in xml element
		/// </summary>
		/// <param name="element"></param>
		public void Deserialize(XmlElement element)
		{
			// GetElementsByTagName searches all descendants. Anything other than exactly one
			// "views" element leaves the list and groups unchanged.
			XmlNodeList groupsList = element.GetElementsByTagName(s_groupsTag);
			if (groupsList.Count == 1)
			{
				// The saved list replaces any entries already held.
				m_groupInfo.Clear(); // Clear our defaults
				XmlNodeList userGroups = ((XmlElement)groupsList[0]).GetElementsByTagName(s_groupTag);
				foreach(XmlElement group in userGroups)
				{
					// An entry whose height or collapse text fails to parse is dropped entirely.
					// Missing or empty attributes keep the DDSplitterGroupInfo defaults, such as a
					// header height of 17.
					try
					{
						DDSplitterGroupInfo newGroup = new DDSplitterGroupInfo();
						string attrb = group.GetAttribute(s_groupFormNameTag);
						if (attrb.Length > 0) { newGroup.FormFilename = attrb; }
						attrb = group.GetAttribute(s_groupNameTag);
						if (attrb.Length > 0) { newGroup.Text = attrb; }
						attrb = group.GetAttribute(s_groupHeightTag);
						if (attrb.Length > 0) { newGroup.HeaderHeight = Int32.Parse(attrb); }
						attrb = group.GetAttribute(s_groupCollapseTag);
						if (attrb.Length > 0) { newGroup.CanCollapse = Boolean.Parse(attrb); }
						m_groupInfo.Add(newGroup);
					}
					catch
					{
							// Ignore errors
					}
				}

				// Now add all the groups we read in.
				foreach(DDSplitterGroupInfo groupInfo in m_groupInfo)
				{
					// Each form is created on the current wrapper, pointed at its file and loaded
					// before being docked to fill its group.
					DataDrivenForm subform = new DataDrivenForm(m_ddControl.dataWrapper);
					subform.SetFormFilename(groupInfo.FormFilename);
					subform.LoadForm();
					subform.Dock = DockStyle.Fill;
					SplitterViewGroup SplitView = new SplitterViewGroup(groupInfo.Text);
					SplitView.CanCollapse = groupInfo.CanCollapse;
					SplitView.HeaderHeight = groupInfo.HeaderHeight;
					SplitView.SetControl(subform);
					SplitView.SetHeaderImage(0, 1);
					base.AddGroup(SplitView, 200);
				}

				// Repaints once after all groups are added.
				Invalidate();
			}
		}
		#endregion
		[Browsable(false)]
		public DDControl ddControl
		{
			get { return m_ddControl; }
		}

	}
}
