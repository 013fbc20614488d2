/*
 * Holds one grid column's settings as plain fields behind read/write properties, with defaults set
 * by the constructor and no validation or change notification.
 */
namespace valdelin.sm
{
	public class DDGridColumnInfo
	{
		private string			m_colName;
		private string			m_dataBinding;
		private string			m_dataBindingIPType;
		private string			m_dataBindingIPMask;
		private bool			m_visible;
		private int				m_width;

		public	enum	eColumnType
		{
			kCheckBox,
			kComboBox,
			kIntEdit,
			kStringEdit,
			kIPEdit,
		}

		private	eColumnType		m_ColumnType;

		/// <summary>
		/// A new column is visible, 50 wide and edits strings, with an empty name and empty
		/// bindings, so ToString falls back to the type name until ColName is set.
		/// </summary>
		public					DDGridColumnInfo()
		{
			m_colName			=	string.Empty;
			m_dataBinding		=	string.Empty;
			m_dataBindingIPType	=	string.Empty;
			m_dataBindingIPMask =	string.Empty;
			m_visible			=	true;
			m_width				=	50;
			m_ColumnType		=	eColumnType.kStringEdit;
		}

		public					string ColName
		{
			get { return m_colName; }
			set { m_colName = value; }
		}

		public					string DataBinding
		{
			get { return m_dataBinding; }
			set { m_dataBinding = value; }
		}

		public string DataBindingIPType
		{
			get { return m_dataBindingIPType; }
			set { m_dataBindingIPType = value; }
		}

		public string DataBindingIPMask
		{
			get { return m_dataBindingIPMask; }
			set { m_dataBindingIPMask = value; }
		}

		public bool Visible
		{
			get { return m_visible; }
			set { m_visible = value; }
		}

		public int Width
		{
			get { return m_width; }
			set { m_width = value; }
		}

		public		eColumnType ColumnType
		{
			get { return m_ColumnType; }
			set { m_ColumnType = value; }
		}

		public override string ToString()
		{
			// An empty name yields base.ToString(), the full type name, instead of an empty
			// string.
			if (m_colName.Length > 0)
			{
				return m_colName;
			}

			return base.ToString();
		}
	}
}
