using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace valdelin.gt
{
	/// <summary>
	/// Text box that takes only the characters listed in FilterMask (an empty mask takes them all;
	/// control characters such as backspace always pass). On validation the text is replaced by
	/// GetValidatedText, and ChangeOccured is called when the text changed since the last time.
	/// </summary>
	public class FilterEdit : System.Windows.Forms.TextBox
	{
		private const int kFirstASCIIChar = 32;

		public delegate void PreProcessKeyDownEventHandler(object sender, KeyEventArgs e);

		/// <summary>
		/// Raised for every key press before the text box handles it; a handler that sets Handled
		/// keeps the key from the text box and from the form (Enter and Escape included).
		/// </summary>
		public event PreProcessKeyDownEventHandler PreProcessKeyDown;

		private string m_filterMask;
		private bool m_changed;

		public FilterEdit()
		{
			m_filterMask = String.Empty;
			m_changed = false;
		}

		[DescriptionAttribute("Characters that can be typed; empty allows all"),
		CategoryAttribute("Misc"),
		DefaultValue("")]
		public string FilterMask
		{
			get { return m_filterMask; }
			set { m_filterMask = value == null ? String.Empty : value; }
		}

		/// <summary>
		/// The text to keep for the given input; the base keeps it as it is.
		/// </summary>
		protected virtual string GetValidatedText(string input)
		{
			return input;
		}

		/// <summary>
		/// Called after validation when the text has changed.
		/// </summary>
		protected virtual void ChangeOccured()
		{
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (PreProcessKeyDown != null)
			{
				KeyEventArgs e = new KeyEventArgs(keyData);
				PreProcessKeyDown(this, e);
				if (e.Handled)
					return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (e.KeyChar >= kFirstASCIIChar && m_filterMask.Length > 0 && m_filterMask.IndexOf(e.KeyChar) < 0)
			{
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			m_changed = true;
			base.OnTextChanged(e);
		}

		protected override void OnValidating(CancelEventArgs e)
		{
			base.OnValidating(e);
			string validated = GetValidatedText(Text);
			if (validated != Text)
			{
				Text = validated;
			}
		}

		protected override void OnValidated(EventArgs e)
		{
			base.OnValidated(e);
			if (m_changed)
			{
				m_changed = false;
				ChangeOccured();
			}
		}
	}
}
