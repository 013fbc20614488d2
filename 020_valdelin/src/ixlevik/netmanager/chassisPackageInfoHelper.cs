/*
 * Marshals a chassisPackageInfo struct in a fixed order: string packageName, signed 32-bit size,
 * then unsigned 32-bit crc. insert and extract tag an Any with the cached type() and use the same
 * write and read.
 */
using System;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public partial class chassisPackageInfoHelper
{
	private static bool _active = false;

	private static string _id = "IDL:ixlevik/netmanager/chassisPackageInfo:1.0";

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

	public static void insert(Middsol.CORBA.Any a, chassisPackageInfo s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static chassisPackageInfo extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, chassisPackageInfo s)
	{
		outpStream.write_string(s.packageName);
		outpStream.write_long(s.size);
		// crc is written as an unsigned long while size is signed, so read must use read_ulong
		// here to match.
		outpStream.write_ulong(s.crc);
	}

	/// <summary>
	/// Fills a new chassisPackageInfo in write's order; any change to either method must be made in
	/// both.
	/// </summary>
	public static chassisPackageInfo read(Middsol.CORBA.portable.InputStream inpStream)
	{
		chassisPackageInfo _result = new chassisPackageInfo();
		_result.packageName = inpStream.read_string();
		_result.size = inpStream.read_long();
		_result.crc = inpStream.read_ulong();
		return _result;
	}
}
}
