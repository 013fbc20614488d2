/*
 * Abstract base for a stored test definition. It holds the application id and test id that
 * subclasses act on, and it declares the create, open, close, delete, rename and XML-reading
 * operations they implement.
 */
namespace valdelin.ds
{
	public abstract class TestBase
	{
		#region Data members & declarations
		private int m_appId;
		/// <summary>
		/// Protected so subclasses can assign the id they create, as Test does in Create and
		/// SaveAs.
		/// </summary>
		protected int m_id;
		#endregion
		#region Properties
		public int AppId 
		{  
			get { return m_appId; }  
			set { m_appId = value; }  
		}
		public int Id 
		{  
			get { return m_id; }  
			set { m_id = value; }  
		}

		#endregion
		#region Constructors
		protected TestBase()
		{
		}

		#endregion
		#region Main interface
		public abstract void Create(string i_appName, string i_name, string i_userName, string i_Xml, string i_appXml);
		public abstract string Open(int i_id);
		public abstract string Open(string i_name);
		public abstract void Close();
		public abstract void Delete();
		public abstract void Rename(string i_newName);
		public abstract string GetXml();
		public abstract string GetAppXml();
		#endregion
	}
}
