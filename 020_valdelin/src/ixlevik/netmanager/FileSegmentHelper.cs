/*
 * Marshals FileSegment, a byte array carried as a CORBA sequence of octets. It moves the array
 * between streams, Any values and a named TypeCode. write sends a 32-bit length and then each
 * byte. read takes them back in the same order, and insert and extract both go through these two
 * methods.
 */
using System;
using System.Collections.Generic;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public class FileSegmentHelper
{
	private static string _id = "IDL:ixlevik/netmanager/FileSegment:1.0";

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
		Middsol.CORBA.TypeCode _tc0 = Middsol.CORBA._ORB.ORB().get_primitive_tc(Middsol.CORBA.TCKind.tk_octet);
		// A bound of 0 makes the sequence unbounded; the alias then gives it the FileSegment
		// repository id and name.
		_tc0 = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc0);
		_tc0 = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "FileSegment", _tc0);
		return _tc0;
	}

	public static void insert(Middsol.CORBA.Any a, byte[] s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static byte[] extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, byte[] s)
	{
		int _len0;
		// A null array goes out as length 0 with no elements, so the reader gets back an empty
		// array rather than null.
		if (s == null)
		{
			outpStream.write_long(0);
			return;
		}
		else
		{
		_len0 = s.Length;
		outpStream.write_long(_len0);
		// Bytes go out one octet at a time after the count; a 3-byte array is written as long 3
		// followed by three octets.
		for (int i=0; i<_len0; ++i)
		{
			outpStream.write_octet(s[i]);
		}
		}
	}

	public static byte[] read(Middsol.CORBA.portable.InputStream inpStream)
	{
		int _l_result0 = 0;
		_l_result0 = inpStream.read_long();
		// A negative count is rejected with BAD_PARAM before any octet is read; a count of 0
		// yields an empty array.
		if (_l_result0 < 0)
		{
			throw new Middsol.CORBA.BAD_PARAM("Invalid sequence length");
		}
		List<byte> _result = new List<byte>();
		for (int _i_result0=0; _i_result0<_l_result0; ++_i_result0)
		{
			_result.Add(inpStream.read_octet());
		}
		return _result.ToArray();
	}
}
}
