/*
 * Marshals seqCardDetailVector, a sequence of CardDetail, as a 32-bit count followed by each
 * element. Each element is encoded by CardDetailHelper. create_type builds an unbounded sequence
 * TypeCode aliased under this vector's id. type() caches it, and insert and extract route through
 * write and read.
 */
using System;
using System.Collections.Generic;
using Middsol.CORBA;
using Middsol.CORBA.portable;

namespace ixlevik.netmanager  {
public class seqCardDetailVectorHelper
{
	private static string _id = "IDL:ixlevik/netmanager/seqCardDetailVector:1.0";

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
		// Uses CardDetailHelper.create_type, not its cached type(), so the element TypeCode is
		// built each time this runs.
		Middsol.CORBA.TypeCode _tc0 = CardDetailHelper.create_type();
		_tc0 = Middsol.CORBA._ORB.ORB().create_sequence_tc(0, _tc0);
		// Wrapping the sequence in an alias lets an Any report this named type rather than a bare
		// sequence.
		_tc0 = Middsol.CORBA._ORB.ORB().create_alias_tc(id(), "seqCardDetailVector", _tc0);
		return _tc0;
	}

	public static void insert(Middsol.CORBA.Any a, CardDetail[] s)
	{
		a.type(type());
		write(a.create_output_stream(), s);
	}

	public static CardDetail[] extract(Middsol.CORBA.Any a)
	{
		return read(a.create_input_stream());
	}

	public static void write(Middsol.CORBA.portable.OutputStream outpStream, CardDetail[] s)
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
			// Each element's fields follow directly after the count, one CardDetail after another.
			CardDetailHelper.write(outpStream,s[i]);
		}
		}
	}

	public static CardDetail[] read(Middsol.CORBA.portable.InputStream inpStream)
	{
		int _l_result0 = 0;
		_l_result0 = inpStream.read_long();
		if (_l_result0 < 0)
		{
			throw new Middsol.CORBA.BAD_PARAM("Invalid sequence length");
		}
		List<CardDetail> _result = new List<CardDetail>();
		for (int _i_result0=0; _i_result0<_l_result0; ++_i_result0)
		{
			_result.Add(CardDetailHelper.read(inpStream));
		}
		return _result.ToArray();
	}
}
}
