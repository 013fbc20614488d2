using System;

namespace valdelin.clcs {
	/// <summary>
	/// Client proxy for a server node with an empty schema; it has no properties of its own to
	/// initialise.
	/// </summary>
	public class PortController : XProtocolObject {
		#region Meta Object Schema
		/// <summary>
		/// The meta object schema of the corresponding object
		/// </summary>
		public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"PortController\" baseType=\"\">\n</Node>\n";
		#endregion
		#region Factory methods
		/// <summary>
		/// Legacy factory function for creating objects of type PortController
		/// </summary>
		public static PortController _Create(ITransactionContext i_context) {
			// The cast relies on the context returning an instance of the type that was requested.
			return (PortController) i_context.CreateNewObject(typeof(PortController));
		}
		
		/// <summary>
		/// Factory function for objects of type PortController
		/// </summary>
		public static PortController _Create(ITransactionContext i_context, long i_objectId) {
			// Returns the proxy already registered for this id if there is one, so ids map to a
			// single object.
			return (PortController) i_context.CreateOrGetObject(typeof(PortController), i_objectId);
		}
		#endregion


		/// <summary>
		/// The constructor is protected per convention for XProtocolObjects
		/// </summary>
		protected PortController(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId) {
			// init() has nothing to set up, because the schema lists no properties.
			init();
		}

		private void init() {
		}

		#region Metaschema overrides
		override public string _Schema {
			get {
				// The same constant schema text is returned for every instance.
				return _Metaschema;
			}
		}
		#endregion
		#region Transition support
		internal static bool ms_serverInstantiate = false;
		internal static int ms_serverClassVersion = 1;
		#endregion


	} 
}
