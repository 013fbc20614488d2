/*
 * Helpers for walking element children and siblings while skipping non-element nodes such as text
 * and comments, plus long parsing with a fallback.
 */
using System.Xml;

namespace valdelin.clcs
{
	public class Utilities
	{
		public static XmlElement GetChildElement(
			XmlElement i_parent,
			string i_name)
		{
			XmlElement result = null;
			// Returns the first child element named i_name, or the first child element of any name
			// when i_name is null; returns null when none matches.
			for ( XmlNode n = i_parent.FirstChild; n!=null; n = n.NextSibling )
			{
				if ( n is XmlElement )
				{
					XmlElement e = (XmlElement)n;
					if ( i_name==null || e.Name==i_name )
					{
						result = e;
						break;
					}
				}
			}
			return result;
		}

		public static XmlElement GetChildElement(XmlElement i_parent)
		{
			return GetChildElement(i_parent, null);
		}

		public static XmlElement GetNextElement(XmlElement i_element)
		{
			return GetNextElement(i_element, null);
		}

		public static XmlElement GetNextElement(
			XmlElement i_element,
			string i_name)
		{
			XmlElement result = null;
			if ( i_element!=null )
			{
				// Starts after i_element, so the element itself is never returned.
				for ( XmlNode n = i_element.NextSibling; n!=null; n = n.NextSibling )
				{
					if ( n is XmlElement )
					{
						XmlElement e = (XmlElement)n;
						if ( i_name==null || e.Name==i_name )
						{
							result = e;
							break;
						}
					}
				}
			}
			return result;
		}

		public static long ParseLong(string i_str, long i_def)
		{
			long result = i_def;
			try
			{
				// Any parsing exception, as for null or "12x", keeps i_def.
				result = XmlConvert.ToInt64(i_str);
			}
			catch {}
			return result;
		}
	}
}
