/*
 * Marshals a PortStreamsInfo record as a port address followed by a variable-length list of stream
 * entries, with each part handled by its own helper. type() caches the TypeCode after the first
 * create_type call.
 */
using System;

namespace ixlevik.netmanager {

	public partial class PortStreamsInfoHelper {

		private static string _id = "IDL:ixlevik/netmanager/PortStreamsInfo:1.0";
		private static Middsol.CORBA.TypeCode _typeCode = null;
		private static bool _active = false;

		public static string id() {
			return _id;
		}
		

		
		public static Middsol.CORBA.TypeCode type() {
			if (_typeCode == null) { 
				_typeCode = create_type(); 
			}
			return _typeCode;
		}

		public static void insert(Middsol.CORBA.Any a, PortStreamsInfo s) {
			a.type(type());
			write(a.create_output_stream(),s );
		}
		
		public static PortStreamsInfo extract(Middsol.CORBA.Any a) {
 			return read(a.create_input_stream());
		}

		public static void write(Middsol.CORBA.portable.OutputStream outpStream, PortStreamsInfo s) {
			ixlevik.netmanager.stPortAddressHelper.write(outpStream, s.portAddress);
			ixlevik.netmanager.seqStreamInfoVectorHelper.write(outpStream, s.streamInfoList);
		}
		
		/// <summary>
		/// The address is read before the list because write emits it first. A list that was null
		/// on write comes back here as an empty array.
		/// </summary>
		public static PortStreamsInfo read(Middsol.CORBA.portable.InputStream inpStream) {
			return new PortStreamsInfo {
				portAddress = ixlevik.netmanager.stPortAddressHelper.read(inpStream),
				streamInfoList = ixlevik.netmanager.seqStreamInfoVectorHelper.read(inpStream)
			};
		}
	}
}
