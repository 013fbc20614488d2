/*
 * Small string helpers. Tokens splits a string once and enumerates the pieces. Stringx provides
 * byte-array equality, thin Regex wrappers and splitting with index access.
 */
using System;
using System.Text.RegularExpressions;

namespace valdelin.ct
{
	/// <summary> 
	/// Sun's all powerful StringTokenizer has no heir.
	/// Use String.Split() where you can.
	/// </summary>
	public class Tokens : System.Collections.IEnumerable
	{
		public class TokenEnumerator : System.Collections.IEnumerator 
		{
			/// <summary>
			/// Starts before the first element; Current is valid only after MoveNext has returned
			/// true.
			/// </summary>
			int position = -1;
			Tokens t;

			public TokenEnumerator(Tokens t)
			{
				this.t = t;
			}

			public bool MoveNext()
			{
				if (position < t.elements.Length - 1)
				{
					position++;
					return true;
				}

				return false;
			}
			
			public void Reset()
			{
				position = -1;
			}

			public string Current
			{
				get
				{
					return t.elements[position];
				}
			}
			object System.Collections.IEnumerator.Current
			{
				get
				{
					return t.elements[position];
				}
			}
		}


		string[] elements;

		public Tokens(string source, char[] delimiters)
		{
			// Split keeps empty pieces: "a,,b" split on ',' gives three tokens, the middle one
			// empty.
			elements = source.Split(delimiters);
		}

		public int GetCount()
		{
			return elements.Length;
		}

		public TokenEnumerator GetEnumerator()
		{
			return new TokenEnumerator(this);
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return new TokenEnumerator(this);
		}
	}

  public class Stringx
  {

    public static bool ByteArraysEqual(byte[] a, byte[] b)
    {

		// Two nulls are equal and a single null is unequal; otherwise lengths are compared, then
		// each byte.
		if (a == null && b == null)
		{
			return true;
		}

		if (a == null || b == null)
		{
			return false;
		}

		if (a.Length != b.Length)
		{
			return false;
		}

		for (int i_=0;i_<a.Length;i_++)
		{
			if (a[i_] != b [i_])
			{
				return false;
			}
		}

		return true;

	}

    public static bool RegexMatch(string i_pattern, string i_string)
    {
      // A new Regex is built on every call.
      return new Regex(i_pattern).IsMatch(i_string);
    }

    public static bool RegexMatchAnchored(string i_pattern, string i_string)
    {
      // The anchors are added as text, so a|b becomes ^a|b$, which anchors only the first branch
      // at the start and the last at the end.
      return new Regex("^" + i_pattern + "$").IsMatch(i_string);
    }

    public static string RegexReplace(string i_pattern, string i_replacement, string i_string)
    {
      return new Regex(i_pattern).Replace(i_string, i_replacement);
    }

    public static string[] Split(string i_delimiters, string i_input)
    {
      char[] l_delims = i_delimiters.ToCharArray();
      return i_input.Split(l_delims);
    }

    public static string SplitIndex(string i_delimiters, string i_input, int i_idx)
    {
      char[] l_delims = i_delimiters.ToCharArray();
      string [] l_strings = i_input.Split(l_delims);

      // Negative indexes count from the end: "a.b.c" with "." and -1 gives "c". Indexes out of
      // range throw IndexOutOfRangeException.
      if (i_idx < 0)
      {
        return l_strings[l_strings.Length + i_idx];
      }
      else
      {
        return l_strings[i_idx];
      }
    }
  }

}
