/*
 * Finds where the first complete XML element in a string ends and returns the offset just past its
 * end tag. Leading text, comments, CDATA sections, declarations and processing instructions are
 * skipped. Running past the end of the buffer throws OutOfBounds.
 */
using System;

namespace valdelin.ct
{
	class _XML_Scanner
	{
		public class OutOfBounds: Exception {}

		string _buffer;
		int    _point;

		_XML_Scanner(string buffer)
		{
			_buffer  = buffer;
			_point   = 0;
			this.scan();
		}

		bool startsWith(string marker)
		{
			int pt = 0;
			int cp = _point;

			while (pt < marker.Length) {
				if (cp == _buffer.Length)
					throw new OutOfBounds();

				if (marker[pt++] != _buffer[cp++])
					return false;
			}

			_point = cp;
			return true;
		}

		bool skip(string prefix, string suffix)
		{
			if (!startsWith(prefix))
				return false;

			while (!startsWith(suffix))
				_point += 1;

			return true;
		}

		/// <summary>
		/// Returns true after consuming an end tag and false after a whole element, so the closing
		/// loop reads child elements until the parent's end tag.
		/// </summary>
		bool scan()
		{
			skip("", "<");
			while (skip("!--", "-->") ||
				   skip("![", "]]>" ) ||
				   skip("!",  ""    ) ||
				   skip("?",  ""    )) skip("", "<");

			if (skip("/", ">"))
				return true;

			while (true) {
				_point += 1;

				while (skip("'", "'") ||
					   skip("\"", "\"")) { }

				if (skip("/>", ""))
					return false;

				if (skip(">", ""))
					break;
			}

			while (!this.scan()) { }

			return false;
		}

		/// <summary>
		/// For "&lt;a&gt;&lt;b/&gt;&lt;/a&gt;" this returns 11, the full length of the string.
		/// </summary>
		public static int scan(string buffer)
		{
			try {
				return new _XML_Scanner(buffer)._point;
			} catch (ArgumentOutOfRangeException) {
				throw new OutOfBounds();
			}
		}
	}
}
