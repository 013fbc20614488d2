/*
 * Marshals seqCatalogItemList, a sequence of stCatalogItem structs, as a 32-bit count followed by
 * each item. Each item is encoded by stCatalogItemHelper. create_type builds an unbounded sequence
 * TypeCode aliased under this list's id. type() caches that result, and insert and extract route
 * through write and read.
 */
using System;
using System.Collections.Generic;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public class seqCatalogItemListHelper
{
	private static string _id = "IDL:ixlevik/netmanager/seqCatalogItemList:1.0";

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

	public static Middsol.CORBA.TypeCode create_type()
	{
		// Uses stCatalogItemHelper.create_type instead of its cached type(), so the element
		// TypeCode is rebuilt on each call.
		Middsol.CORBA.TypeCode _tc0 = stCatalogItemHelper.create_type();
		_tc0 = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc0);
		_tc0 = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "seqCatalogItemList", _tc0);
		return _tc0;
	}

	public static void insert(Middsol.CORBA.Any a, stCatalogItem[] s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static stCatalogItem[] extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, stCatalogItem[] s)
	{
		int _len0;
		if (s == null)
		{
			outpStream.write_long(0);
			return;
		}
		else
		{
		_len0 = s.Length;
		outpStream.write_long(_len0);
		for (int i=0; i<_len0; ++i)
		{
			// Every item carries its own nested stat list, so one item can occupy many fields in
			// the stream after the count.
			stCatalogItemHelper.write(outpStream,s[i]);
		}
		}
	}

	public static stCatalogItem[] read(Middsol.CORBA.portable.InputStream inpStream)
	{
		int _l_result0 = 0;
		_l_result0 = inpStream.read_long();
		if (_l_result0 < 0)
		{
			throw new Middsol.CORBA.BAD_PARAM("Invalid sequence length");
		}
		List<stCatalogItem> _result = new List<stCatalogItem>();
		for (int _i_result0=0; _i_result0<_l_result0; ++_i_result0)
		{
			_result.Add(stCatalogItemHelper.read(inpStream));
		}
		return _result.ToArray();
	}
}
}
