/*
 * Sends eValueType values as 32-bit integers and reads them back. Its enum TypeCode lists
 * kCounter, kString and kPair in that order. insert and extract tag an Any with the cached
 * TypeCode and reuse write and read.
 */
using System;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public class eValueTypeHelper
{
	private static string _id = "IDL:ixlevik/netmanager/eValueType:1.0";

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
		// Positions in this list are kCounter 0, kString 1 and kPair 2.
		Middsol.CORBA.TypeCode result = Middsol.CORBA._ORB.ORB().create_enum_tc(id(), "eValueType", new string[]{"kCounter", "kString", "kPair"});
		return result;
	}

	public static void insert(Middsol.CORBA.Any a, eValueType s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static eValueType extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, eValueType s)
	{
		// Only the enum's integer value is written; the name is not sent.
		outpStream.write_long((int)s);
	}

	public static eValueType read(Middsol.CORBA.portable.InputStream inpStream)
	{
		int readVal;
		readVal = inpStream.read_long();
		// The integer is cast directly to eValueType, so both ends must agree on each member's
		// number.
		return (eValueType)readVal;
	}
}
}
