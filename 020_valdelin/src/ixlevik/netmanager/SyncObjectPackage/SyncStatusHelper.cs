/*
 * Sends SyncStatus values as 32-bit integers and reads them back. Its enum TypeCode lists the five
 * state names in order. insert and extract tag an Any with that TypeCode and use the same write
 * and read.
 */
using System;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager.SyncObjectPackage  {
public class SyncStatusHelper
{
	private static string _id = "IDL:ixlevik/netmanager/SyncObject/SyncStatus:1.0";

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
		// Names sit at fixed positions in this list: index 0 is S_COMPLETED_NO_ERROR and index 4
		// is S_NOTSTARTED.
		Middsol.CORBA.TypeCode result = Middsol.CORBA._ORB.ORB().create_enum_tc(id(), "SyncStatus", new string[]{"S_COMPLETED_NO_ERROR", "S_ERROR", "S_ABORTED", "S_RUNNING", "S_NOTSTARTED"});
		return result;
	}

	public static void insert(Middsol.CORBA.Any a, SyncStatus s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static SyncStatus extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, SyncStatus s)
	{
		// Only the enum's integer value crosses the wire, never its name.
		outpStream.write_long((int)s);
	}

	public static SyncStatus read(Middsol.CORBA.portable.InputStream inpStream)
	{
		int readVal;
		readVal = inpStream.read_long();
		// The integer is cast straight to SyncStatus, so sender and receiver must agree on the
		// numeric value of each member.
		return (SyncStatus)readVal;
	}
}
}
