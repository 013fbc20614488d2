/*
 * Marshals an stLoadModule struct as the strings name and xmlPath, followed by cardList. cardList
 * is encoded by seqCardListHelper as a count plus 32-bit integers. insert and extract wrap this
 * layout in an Any tagged with the cached type().
 */
using System;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public partial class stLoadModuleHelper
{
	private static bool _active = false;

	private static string _id = "IDL:ixlevik/netmanager/stLoadModule:1.0";

	public static string id()
	{
		return _id;
	}

	private static  Middsol.CORBA.TypeCode _typeCode = null;
	public static Middsol.CORBA.TypeCode type ()
	{
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}
		return _typeCode;
	}

	public static void insert(Middsol.CORBA.Any a, stLoadModule s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static stLoadModule extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, stLoadModule s)
	{
		outpStream.write_string(s.name);
		outpStream.write_string(s.xmlPath);
		// A null cardList is written as count 0, so it comes back as an empty array.
		seqCardListHelper.write(outpStream, s.cardList);
	}

	/// <summary>
	/// Reads the two strings and then the card list, in the same order write produced them.
	/// </summary>
	public static stLoadModule read(Middsol.CORBA.portable.InputStream inpStream)
	{
		stLoadModule _result = new stLoadModule();
		_result.name = inpStream.read_string();
		_result.xmlPath = inpStream.read_string();
		_result.cardList = seqCardListHelper.read(inpStream);
		return _result;
	}
}
}
