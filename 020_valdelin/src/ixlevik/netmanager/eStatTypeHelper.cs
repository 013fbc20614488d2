/*
 * Sends eStatType values as 32-bit integers and reads them back. Its enum TypeCode lists kDefault
 * and then kArray. insert and extract tag an Any with that TypeCode and reuse write and read.
 */
using System;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public class eStatTypeHelper
{
	private static string _id = "IDL:ixlevik/netmanager/eStatType:1.0";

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
		// kDefault sits at position 0 and kArray at position 1 in this name list.
		Middsol.CORBA.TypeCode result = Middsol.CORBA._ORB.ORB().create_enum_tc(id(), "eStatType", new string[]{"kDefault", "kArray"});
		return result;
	}

	public static void insert(Middsol.CORBA.Any a, eStatType s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static eStatType extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, eStatType s)
	{
		// Only the enum's integer value is written; the name is not sent.
		outpStream.write_long((int)s);
	}

	public static eStatType read(Middsol.CORBA.portable.InputStream inpStream)
	{
		int readVal;
		readVal = inpStream.read_long();
		// The integer is cast straight to eStatType, so both ends must use the same numeric
		// values.
		return (eStatType)readVal;
	}
}
}
