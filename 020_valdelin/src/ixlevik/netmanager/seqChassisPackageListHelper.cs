/*
 * Marshals seqChassisPackageList, a sequence of chassisPackageInfo structs, as a 32-bit count
 * followed by each entry. Each entry is encoded by chassisPackageInfoHelper. create_type builds an
 * unbounded sequence TypeCode and aliases it under this list's id. type() caches the result, and
 * insert and extract route through write and read.
 */
using System;
using System.Collections.Generic;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public class seqChassisPackageListHelper
{
	private static string _id = "IDL:ixlevik/netmanager/seqChassisPackageList:1.0";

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
		// Uses chassisPackageInfoHelper.create_type, not its cached type(), so the element
		// TypeCode is built anew on each call.
		Middsol.CORBA.TypeCode _tc0 = chassisPackageInfoHelper.create_type();
		_tc0 = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc0);
		_tc0 = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "seqChassisPackageList", _tc0);
		return _tc0;
	}

	public static void insert(Middsol.CORBA.Any a, chassisPackageInfo[] s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static chassisPackageInfo[] extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, chassisPackageInfo[] s)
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
			// Two entries go out as long 2, then name, size and crc of the first, then of the
			// second.
			chassisPackageInfoHelper.write(outpStream,s[i]);
		}
		}
	}

	public static chassisPackageInfo[] read(Middsol.CORBA.portable.InputStream inpStream)
	{
		int _l_result0 = 0;
		_l_result0 = inpStream.read_long();
		if (_l_result0 < 0)
		{
			throw new Middsol.CORBA.BAD_PARAM("Invalid sequence length");
		}
		List<chassisPackageInfo> _result = new List<chassisPackageInfo>();
		for (int _i_result0=0; _i_result0<_l_result0; ++_i_result0)
		{
			_result.Add(chassisPackageInfoHelper.read(inpStream));
		}
		return _result.ToArray();
	}
}
}
