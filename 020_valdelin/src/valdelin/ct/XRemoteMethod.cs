/*
 * Immutable record binding a method fingerprint and kind to the handler called with the target
 * object and request context.
 */
using System;

namespace valdelin.ct
{
	public class XRemoteMethod
	{
		public delegate void XRemoteMethodHandler(ServerObjectBase i_object, XmlRequestContext i_context);

		/// <summary>
		/// Explicit values fix each kind's integer form.
		/// </summary>
		public enum eMethodType
		{
			kDefault = 0,
			kConst = 1,
			kStatic = 2,
			kSync = 3,
		}

		public readonly String					Fingerprint;
		public readonly eMethodType				Type;
		public readonly XRemoteMethodHandler	Method;

		public XRemoteMethod(String i_fingerprint, eMethodType i_type, XRemoteMethodHandler i_method)
		{
			Fingerprint = i_fingerprint;
			Type = i_type;
			Method = i_method;
		}
	}
}
