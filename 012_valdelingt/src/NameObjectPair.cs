using System;

namespace valdelin.gt
{
	/// <summary>
	/// Simple class to store a name, object pair, overloads
	/// ToString to return the name only - good for user selectable lists.
	/// </summary>
	public class NameObjectPair
	{
		private string	m_name = string.Empty;
		private object	m_object = null;

		public NameObjectPair()
		{
		}

		public NameObjectPair(string name, object obj)
		{
			// The name may be null; ToString then returns null.
			m_name = name;
			m_object = obj;
		}

		public string Name
		{
			set { m_name = value; }
			get { return m_name; }
		}

		public object Object
		{
			set { m_object = value; }
			get { return m_object; }
		}

		public override string ToString()
		{
			return m_name;
		}
	}
}
