/*
 * Describes and marshals the Layer1Type enumeration for CORBA. create_type builds an enum TypeCode
 * from the thirteen listed member names, and type() builds it once and then reuses it. Each value
 * travels as a single 32-bit integer.
 */
using System;

namespace ixlevik.netmanager {

	public class Layer1TypeHelper {

		private static string _id = "IDL:ixlevik/netmanager/Layer1Type:1.0";
		private static Middsol.CORBA.TypeCode _typeCode = null;
		
		public static string id() {
			return _id;
		}
		

		
		public static Middsol.CORBA.TypeCode type() {
			if (_typeCode == null) { 
				_typeCode = create_type(); 
			}
			return _typeCode;
		}

		public static Middsol.CORBA.TypeCode create_type() {
			Middsol.CORBA.ORB _tmp7 = Middsol.CORBA._ORB.ORB();
			string _tmp8 = id();
			string _tmp9 = "Layer1Type";
			Middsol.CORBA.TypeCode _tmp10;
			{
				// Each name's position is its wire number, starting at 0, so reordering or
				// inserting names changes how every stored or received value is read.
				string[] _tmp10Members =  {
					"Layer1GenericType",
					"EthernetFiberType",
					"EthernetGenericType",
					"EthernetELMType",
					"EthernetDualPhyType",
					"GigabitEthernetGenericType",
					"GigabitXAUIType",
					"GigabitXenPakType",
					"FiberGenericType",
					"ATMGenericType",
					"POSGenericType",
					"TenGigabitWANType",
					"TenGigabitLANType"
				};
				_tmp10 = _tmp7.create_enum_tc(_tmp8,_tmp9,_tmp10Members);
			}
			return _tmp10;
		}

		public static void insert(Middsol.CORBA.Any a, Layer1Type s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static Layer1Type extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		public static void write(Middsol.CORBA.portable.OutputStream outpStream, Layer1Type s) {
			outpStream.write_long((int)s);
		}
		
		public static Layer1Type read(Middsol.CORBA.portable.InputStream inpStream) {
			// An out-of-range number such as 20 is cast without a check, because C# enum casts do
			// not validate the value.
			return (Layer1Type)inpStream.read_long();
		}
	}
}
