/*
 * Marshals an stCatalogStat struct in a fixed field order: name, description, a 64-bit statId,
 * statEnignePath, two enums, then the 64-bit indexMin and indexMax. The enums are written by
 * eValueTypeHelper and eStatTypeHelper as 32-bit integers. insert and extract wrap this layout in
 * an Any tagged with the cached type().
 */
using System;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public partial class stCatalogStatHelper
{
	private static bool _active = false;

	private static string _id = "IDL:ixlevik/netmanager/stCatalogStat:1.0";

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

	public static void insert(Middsol.CORBA.Any a, stCatalogStat s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static stCatalogStat extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, stCatalogStat s)
	{
		outpStream.write_string(s.name);
		outpStream.write_string(s.description);
		outpStream.write_longlong(s.statId);
		outpStream.write_string(s.statEnignePath);
		// The enum helpers write each value as a long, so these two fields take four bytes each
		// before the 64-bit bounds.
		eValueTypeHelper.write(outpStream, s.statValueType);
		eStatTypeHelper.write(outpStream, s.statType);
		// indexMin is written before indexMax, and read assigns them in the same order.
		outpStream.write_longlong(s.indexMin);
		outpStream.write_longlong(s.indexMax);
	}

	/// <summary>
	/// Fills a new stCatalogStat in exactly write's sequence; reordering either method alone would
	/// shift every later field.
	/// </summary>
	public static stCatalogStat read(Middsol.CORBA.portable.InputStream inpStream)
	{
		stCatalogStat _result = new stCatalogStat();
		_result.name = inpStream.read_string();
		_result.description = inpStream.read_string();
		_result.statId = inpStream.read_longlong();
		_result.statEnignePath = inpStream.read_string();
		_result.statValueType = eValueTypeHelper.read(inpStream);
		_result.statType = eStatTypeHelper.read(inpStream);
		_result.indexMin = inpStream.read_longlong();
		_result.indexMax = inpStream.read_longlong();
		return _result;
	}
}
}
