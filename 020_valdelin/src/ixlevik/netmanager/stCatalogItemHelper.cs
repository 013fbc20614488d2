/*
 * Marshals an stCatalogItem struct as three strings (moduleName, sourceType, description), a
 * 64-bit itemId, and then its stat list. The stat list is encoded by seqCatalogStatListHelper,
 * which in turn encodes each stat with stCatalogStatHelper. insert and extract wrap this layout in
 * an Any tagged with the cached type().
 */
using System;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public partial class stCatalogItemHelper
{
	private static bool _active = false;

	private static string _id = "IDL:ixlevik/netmanager/stCatalogItem:1.0";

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

	public static void insert(Middsol.CORBA.Any a, stCatalogItem s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static stCatalogItem extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, stCatalogItem s)
	{
		outpStream.write_string(s.moduleName);
		outpStream.write_string(s.sourceType);
		outpStream.write_string(s.description);
		// itemId goes out as a 64-bit longlong, so read must use read_longlong to stay aligned
		// with the fields that follow.
		outpStream.write_longlong(s.itemId);
		// A null statList is written as count 0, so after a round trip it arrives as an empty
		// array.
		seqCatalogStatListHelper.write(outpStream, s.statList);
	}

	/// <summary>
	/// Reads in write's order; the nested list is consumed last, matching its position on the wire.
	/// </summary>
	public static stCatalogItem read(Middsol.CORBA.portable.InputStream inpStream)
	{
		stCatalogItem _result = new stCatalogItem();
		_result.moduleName = inpStream.read_string();
		_result.sourceType = inpStream.read_string();
		_result.description = inpStream.read_string();
		_result.itemId = inpStream.read_longlong();
		_result.statList = seqCatalogStatListHelper.read(inpStream);
		return _result;
	}
}
}
