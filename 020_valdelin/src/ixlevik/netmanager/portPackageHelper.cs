/*
 * Marshals a portPackage struct as a nested encoding: its portAddr written by stPortAddressHelper,
 * then its packages list written by stringListHelper. insert and extract wrap the same layout in
 * an Any tagged with the cached type().
 */
using System;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public partial class portPackageHelper
{
	private static bool _active = false;

	private static string _id = "IDL:ixlevik/netmanager/portPackage:1.0";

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

	public static void insert(Middsol.CORBA.Any a, portPackage s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static portPackage extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, portPackage s)
	{
		// The address must come before the package list; read relies on this order to split the
		// stream.
		stPortAddressHelper.write(outpStream, s.portAddr);
		stringListHelper.write(outpStream, s.packages);
	}

	public static portPackage read(Middsol.CORBA.portable.InputStream inpStream)
	{
		portPackage _result = new portPackage();
		// Each field is decoded by the same helper that encoded it, in the same order.
		_result.portAddr = stPortAddressHelper.read(inpStream);
		_result.packages = stringListHelper.read(inpStream);
		return _result;
	}
}
}
