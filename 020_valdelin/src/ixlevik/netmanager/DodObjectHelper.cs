/*
 * Converts DodObject references to and from their CORBA wire form. write and read carry an object
 * reference on a stream, and insert and extract run the same path through an Any. narrow turns a
 * generic reference into a typed DodObject. type() builds the interface TypeCode on first use and
 * reuses it.
 */
using System;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public class DodObjectHelper
{
	private static string _id = "IDL:ixlevik/netmanager/DodObject:1.0";

	public static string id()
	{
		return _id;
	}

	/// <summary>
	/// Null until the first type() call; after that, every call returns this same cached TypeCode
	/// instead of asking the ORB again.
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

	public static Middsol.CORBA.TypeCode create_type()
	{
		Middsol.CORBA.TypeCode result = Middsol.CORBA._ORB.ORB().create_interface_tc(id(), "DodObject");
		return result;
	}

	/// <summary>
	/// The Any is tagged with the cached TypeCode before the reference is written, so a receiver
	/// can tell what the Any holds.
	/// </summary>
	public static void insert(Middsol.CORBA.Any a, DodObject s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static DodObject extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, DodObject s)
	{
		outpStream.write_Object(s);
	}

	public static DodObject read(Middsol.CORBA.portable.InputStream inpStream)
	{
		// The raw reference read from the stream is passed through narrow, so a null reference
		// comes back as null and a mismatched one raises BAD_PARAM.
		return narrow(inpStream.read_Object());
	}

	/// <summary>
	/// Tries three cases in order. A null reference returns null. An object that is already a
	/// DodObject is cast directly. Otherwise the object is asked through _is_a whether it supports
	/// this repository id.
	/// </summary>
	public static DodObject narrow(Middsol.CORBA.Object obj)
	{
		if (obj == null)
		{
			return null;
		}
		else if (obj is DodObject)
		{
			return (DodObject)obj;
		}
		else if (obj._is_a(id()))
		{
			// The new stub takes over obj's delegate, so its calls reach the same target as obj.
			_DodObjectStub stub = new _DodObjectStub();
			stub._set_delegate(((Middsol.CORBA.portable.ObjectImpl)obj)._get_delegate());
			return stub;
		}
		else
		{
			// Reached when the object reports it does not support the DodObject repository id.
			throw new Middsol.CORBA.BAD_PARAM("Narrow failed");
		}
	}
}
}
