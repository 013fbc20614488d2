/*
 * Marshals a chassisChain struct as the string chassisIP followed by the 32-bit cableLength.
 * insert and extract wrap this layout in an Any tagged with the TypeCode that type() caches from
 * create_type.
 */
using System;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public partial class chassisChainHelper
{
	private static bool _active = false;

	private static string _id = "IDL:ixlevik/netmanager/chassisChain:1.0";

	public static string id()
	{
		return _id;
	}

	/// <summary>
	/// Set on the first type() call from create_type and reused by every later call.
	/// </summary>
	private static  Middsol.CORBA.TypeCode _typeCode = null;
	public static Middsol.CORBA.TypeCode type ()
	{
		if (_typeCode == null)
		{
			_typeCode = create_type();
		}
		return _typeCode;
	}

	public static void insert(Middsol.CORBA.Any a, chassisChain s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static chassisChain extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	/// <summary>
	/// The field order here is the wire layout; read must take the fields in exactly this order.
	/// </summary>
	public static void write(Middsol.CORBA.portable.OutputStream outpStream, chassisChain s)
	{
		outpStream.write_string(s.chassisIP);
		outpStream.write_long(s.cableLength);
	}

	/// <summary>
	/// Builds a new chassisChain and fills it in write's order, string first and then long.
	/// </summary>
	public static chassisChain read(Middsol.CORBA.portable.InputStream inpStream)
	{
		chassisChain _result = new chassisChain();
		_result.chassisIP = inpStream.read_string();
		_result.cableLength = inpStream.read_long();
		return _result;
	}
}
}
