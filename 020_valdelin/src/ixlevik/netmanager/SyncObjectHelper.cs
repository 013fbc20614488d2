/*
 * Converts SyncObject references to and from their CORBA wire form. write and read carry a
 * reference on a stream, insert and extract do the same through an Any, and narrow gives a typed
 * SyncObject. type() caches the interface TypeCode after its first call.
 */
using System;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public class SyncObjectHelper
{
	private static string _id = "IDL:ixlevik/netmanager/SyncObject:1.0";

	public static string id()
	{
		return _id;
	}

	/// <summary>
	/// Filled by the first type() call and returned unchanged by every later call.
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
		Middsol.CORBA.TypeCode result = Middsol.CORBA._ORB.ORB().create_interface_tc(id(), "SyncObject");
		return result;
	}

	public static void insert(Middsol.CORBA.Any a, SyncObject s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static SyncObject extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, SyncObject s)
	{
		outpStream.write_Object(s);
	}

	public static SyncObject read(Middsol.CORBA.portable.InputStream inpStream)
	{
		// The reference read from the stream goes through narrow, so null stays null and an
		// unsupported type raises BAD_PARAM.
		return narrow(inpStream.read_Object());
	}

	/// <summary>
	/// Returns null for null and casts an object that is already a SyncObject. Otherwise it checks
	/// _is_a against this repository id. On a match it returns a fresh _SyncObjectStub that shares
	/// obj's delegate, so both forward to the same target. On no match it throws BAD_PARAM.
	/// </summary>
	public static SyncObject narrow(Middsol.CORBA.Object obj)
	{
		if (obj == null)
		{
			return null;
		}
		else if (obj is SyncObject)
		{
			return (SyncObject)obj;
		}
		else if (obj._is_a(id()))
		{
			_SyncObjectStub stub = new _SyncObjectStub();
			stub._set_delegate(((Middsol.CORBA.portable.ObjectImpl)obj)._get_delegate());
			return stub;
		}
		else
		{
			throw new Middsol.CORBA.BAD_PARAM("Narrow failed");
		}
	}
}
}
