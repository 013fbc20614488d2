using System;
using System.Windows.Forms;

using valdelin.gt;
using valdelin.clcs;

namespace valdelin.sm
{
	/// <summary>
	/// Summary description for DDTabPageInfo.
	/// </summary>
	public class DDTabPageInfo
	{
		private string m_subFormName = "ddgroup_default.xml";
		private string m_text = String.Empty;

		/// <summary>
		/// Constructor
		/// </summary>
		public DDTabPageInfo()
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
		/// Overridden ToString that returns custom grid text.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if (m_text.Length > 0) { return m_text; }
			return base.ToString();
		}
	}

	/// <summary>
	/// Summary description for TabBasePage.
	/// </summary>
	public class DDTabBasePage : System.Windows.Forms.TabPage
	{
		protected Control m_subForm = null;

		/// <summary>
		/// An empty file name leaves m_subForm null, so no child control is added. A null file name
		/// throws here.
		/// </summary>
		public DDTabBasePage(CachingProxyWrapper dataWrapper, string formfilename)
		{
			if( formfilename.Length != 0 )
			{
				m_subForm = CreateSubForm( dataWrapper, formfilename );
				m_subForm.Dock = DockStyle.Fill;
				Controls.Add(m_subForm);
			}
		}

		public Control SubForm
		{
			get	{ return m_subForm; }
			set	{ m_subForm = value; }
		}

		#region implementaion

		/// <summary>
		/// These do nothing here and are meant to be overridden by subclasses.
		/// </summary>
		public virtual void Activate(ClientObjectBase node)
		{}

		/// <summary>
		/// The base returns null, so a subclass must override this before passing a non-empty file
		/// name; otherwise setting Dock on the result throws.
		/// </summary>
		protected virtual Control	CreateSubForm( CachingProxyWrapper dataWrapper, string formfilename )
		{ return null; }

		public virtual void PushData()
		{}
		public virtual void SaveData()
		{}
		public virtual void RefreshData()
		{}
		public virtual void SetData(ClientObjectBase node, bool refreshControls)
		{}
		#endregion

	}
}
