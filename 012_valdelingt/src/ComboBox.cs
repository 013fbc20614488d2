/*
 * A ComboBox that completes typed text after each key release while AutoComplete is on. It finds
 * the shortest item that is longer than the text before the caret and starts with it, ignoring
 * case, then shows that item with the part after the caret selected.
 */
using System;
using System.Windows.Forms;


namespace valdelin.gt
{
	public class ComboBox : System.Windows.Forms.ComboBox
	{
		private bool m_autoComplete;
		public bool AutoComplete
		{
			get
			{
				return m_autoComplete;
			}
			set
			{
				m_autoComplete = value;
			}
		}


		public ComboBox() : base()
		{
			m_autoComplete = true;
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp (e);

			if ( !AutoComplete )
                return;

			char c = System.Convert.ToChar(e.KeyValue);
			if ( ! (char.IsLetterOrDigit(c) || c == ' ' ) )
				return;

			string filterString = this.Text;
			int selptr = this.SelectionStart;
			if ( selptr > 0 )
				filterString = filterString.Substring(0, selptr);
		
			string item = string.Empty;
			foreach( string s in this.Items )
			{
				if ( s.Length > filterString.Length )
				{
					if( string.Compare(filterString, 0, s, 0, filterString.Length, true) == 0)
					{
						if ( item.Length == 0 )
						{
							item = s;
						}
						// Ties keep the first match in Items order; for typed "ap" with items
						// apricot, app and apple, app wins.
						if ( s.Length < item.Length )
						{
							item = s;
						}
					}
				}
			}			
			
			if ( item.Length > 0 ) 
			{
				this.Text = item;
				this.SelectionStart = selptr;
				this.SelectionLength = item.Length;
			}
		}
	}
}
