using System;
using System.Windows.Forms;

namespace valdelin.sm
{
	/// <summary>
	/// Summary description for DDSplitterGroupInfo.
	/// </summary>
	public class DDSplitterGroupInfo
	{
		/// <summary>
		/// Defaults used when a saved view omits an attribute.
		/// </summary>
		private string m_subFormName = "ddgroup_default.xml";
		private string m_text = String.Empty;
		private int m_headerHeight = 17;
		private bool m_canCollapse = true;

		/// <summary>
		/// Constructor
		/// </summary>
		public DDSplitterGroupInfo()
		{
		}

		/// <summary>
		/// Form Filename to use for this view.
		/// </summary>
		public string FormFilename
		{
			get { return m_subFormName; }
			set { m_subFormName = value; }
		}

		/// <summary>
		/// Text to display for this ctrl in the Views tab. If this value
		/// is not empty the ToString() will return this value.
		/// </summary>
		public string Text
		{
			get { return m_text; }
			set { m_text = value;	}
		}

		/// <summary>
		/// Header Height
		/// </summary>
		public int HeaderHeight
		{
			get { return m_headerHeight; }
			set { m_headerHeight = value; }
		}

		/// <summary>
		/// Can collapse this group
		/// </summary>
		public bool CanCollapse
		{
			get { return m_canCollapse; }
			set { m_canCollapse = value;	}
		}

		/// <summary>
		/// Overridden ToString that returns custom grid text.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// An empty Text falls back to the type name.
			if (m_text.Length > 0) { return m_text; }
			return base.ToString();
		}
	}
}
