using System;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace valdelin.sm.Design
{
	/// <summary>
	/// Text box for C# snippets: C# keywords are shown in blue, and Ctrl+Space completes the word
	/// before the caret from the words given with AddCompleteWords.
	/// </summary>
	public class CSSyntaxTextBox : RichTextBox
	{
		private static string[] ms_keywords = new string[] {
			"bool", "break", "byte", "case", "catch", "char", "const", "continue", "decimal", "default",
			"do", "double", "else", "enum", "false", "finally", "float", "for", "foreach", "if", "in",
			"int", "is", "long", "new", "null", "object", "out", "ref", "return", "short", "string",
			"switch", "this", "throw", "true", "try", "typeof", "uint", "ulong", "ushort", "using",
			"value", "void", "while" };

		private ArrayList m_words = new ArrayList();
		private bool m_colorizing = false;

		public CSSyntaxTextBox()
		{
		}

		public void AddCompleteWords(string[] i_words)
		{
			m_words.AddRange(i_words);
		}

		/// <summary>
		/// Colors the keywords of the whole text, keeping the caret and selection.
		/// </summary>
		public void ColorizeSyntax()
		{
			if (m_colorizing)
				return;
			m_colorizing = true;
			int start = SelectionStart;
			int length = SelectionLength;

			SelectAll();
			SelectionColor = ForeColor;
			foreach (Match match in Regex.Matches(Text, @"\b[a-z]+\b"))
			{
				if (Array.IndexOf(ms_keywords, match.Value) >= 0)
				{
					Select(match.Index, match.Length);
					SelectionColor = Color.Blue;
				}
			}

			Select(start, length);
			SelectionColor = ForeColor;
			m_colorizing = false;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			ColorizeSyntax();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.Control && e.KeyCode == Keys.Space)
			{
				completeWord();
				e.Handled = true;
				return;
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Replaces the word before the caret by the first known word starting with it.
		/// </summary>
		private void completeWord()
		{
			int end = SelectionStart;
			int start = end;
			while (start > 0 && (Char.IsLetterOrDigit(Text[start - 1]) || Text[start - 1] == '_' || Text[start - 1] == '.'))
				--start;
			string prefix = Text.Substring(start, end - start);
			if (prefix.Length == 0)
				return;

			foreach (string word in m_words)
			{
				if (word.StartsWith(prefix) && word != prefix)
				{
					Select(start, end - start);
					SelectedText = word;
					return;
				}
			}
		}
	}
}
