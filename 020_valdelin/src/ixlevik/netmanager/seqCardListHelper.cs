/*
 * Marshals seqCardList, a sequence of 32-bit integers, as a count followed by each value.
 * create_type wraps the primitive long TypeCode in an unbounded sequence and an alias with this
 * list's id. type() caches it, and insert and extract go through write and read.
 */
using System;
using System.Collections.Generic;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public class seqCardListHelper
{
	private static string _id = "IDL:ixlevik/netmanager/seqCardList:1.0";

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
		// The element type is the CORBA long, which matches the C# int being written and read.
		Middsol.CORBA.TypeCode _tc0 = Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_long);
		_tc0 = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc0);
		_tc0 = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "seqCardList", _tc0);
		return _tc0;
	}

	public static void insert(Middsol.CORBA.Any a, int[] s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static int[] extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, int[] s)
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
		// The array {4, 9} goes out as long 2, then long 4, then long 9.
		for (int i=0; i<_len0; ++i)
		{
			outpStream.write_long(s[i]);
		}
		}
	}

	public static int[] read(Middsol.CORBA.portable.InputStream inpStream)
	{
		int _l_result0 = 0;
		_l_result0 = inpStream.read_long();
		if (_l_result0 < 0)
		{
			throw new Middsol.CORBA.BAD_PARAM("Invalid sequence length");
		}
		List<int> _result = new List<int>();
		for (int _i_result0=0; _i_result0<_l_result0; ++_i_result0)
		{
			_result.Add(inpStream.read_long());
		}
		return _result.ToArray();
	}
}
}
