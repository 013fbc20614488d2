/*
 * Marshals chassisList, a sequence of chassisChain structs, as a 32-bit count followed by each
 * element. Each element is encoded by chassisChainHelper. create_type wraps the element TypeCode
 * in an unbounded sequence and then in an alias with this list's id. type() caches that result,
 * and insert and extract route through write and read.
 */
using System;
using System.Collections.Generic;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public class chassisListHelper
{
	private static string _id = "IDL:ixlevik/netmanager/chassisList:1.0";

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
		// Calls chassisChainHelper.create_type rather than type(), so each call builds the element
		// TypeCode again instead of using a cached one.
		Middsol.CORBA.TypeCode _tc0 = chassisChainHelper.create_type();
		_tc0 = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc0);
		_tc0 = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "chassisList", _tc0);
		return _tc0;
	}

	public static void insert(Middsol.CORBA.Any a, chassisChain[] s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static chassisChain[] extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, chassisChain[] s)
	{
		int _len0;
		// A null array is written as count 0, so the reader receives an empty array instead of
		// null.
		if (s == null)
		{
			outpStream.write_long(0);
			return;
		}
		else
		{
		_len0 = s.Length;
		outpStream.write_long(_len0);
		// Two chains go out as long 2, then the first chain's IP and cable length, then the
		// second's.
		for (int i=0; i<_len0; ++i)
		{
			chassisChainHelper.write(outpStream,s[i]);
		}
		}
	}

	public static chassisChain[] read(Middsol.CORBA.portable.InputStream inpStream)
	{
		int _l_result0 = 0;
		_l_result0 = inpStream.read_long();
		// A negative count throws BAD_PARAM before any element is read; a count of 0 returns an
		// empty array.
		if (_l_result0 < 0)
		{
			throw new Middsol.CORBA.BAD_PARAM("Invalid sequence length");
		}
		List<chassisChain> _result = new List<chassisChain>();
		for (int _i_result0=0; _i_result0<_l_result0; ++_i_result0)
		{
			_result.Add(chassisChainHelper.read(inpStream));
		}
		return _result.ToArray();
	}
}
}
