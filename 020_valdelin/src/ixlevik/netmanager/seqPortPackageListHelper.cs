/*
 * Marshals seqPortPackageList, a sequence of portPackage structs, as a 32-bit count followed by
 * each entry. Each entry is encoded by portPackageHelper. create_type wraps the element TypeCode
 * in an unbounded sequence and an alias with this list's id. type() caches it, and insert and
 * extract route through write and read.
 */
using System;
using System.Collections.Generic;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public class seqPortPackageListHelper
{
	private static string _id = "IDL:ixlevik/netmanager/seqPortPackageList:1.0";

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
		// Calls portPackageHelper.create_type rather than type(), so the element TypeCode is built
		// again each time.
		Middsol.CORBA.TypeCode _tc0 = portPackageHelper.create_type();
		_tc0 = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc0);
		_tc0 = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "seqPortPackageList", _tc0);
		return _tc0;
	}

	public static void insert(Middsol.CORBA.Any a, portPackage[] s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static portPackage[] extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, portPackage[] s)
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
			// Each entry writes its port address and then its package list, one entry directly
			// after another.
			portPackageHelper.write(outpStream,s[i]);
		}
		}
	}

	public static portPackage[] read(Middsol.CORBA.portable.InputStream inpStream)
	{
		int _l_result0 = 0;
		_l_result0 = inpStream.read_long();
		if (_l_result0 < 0)
		{
			throw new Middsol.CORBA.BAD_PARAM("Invalid sequence length");
		}
		List<portPackage> _result = new List<portPackage>();
		for (int _i_result0=0; _i_result0<_l_result0; ++_i_result0)
		{
			_result.Add(portPackageHelper.read(inpStream));
		}
		return _result.ToArray();
	}
}
}
