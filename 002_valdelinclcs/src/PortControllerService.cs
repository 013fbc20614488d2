using System;

namespace valdelin.clcs {
	/// <summary>
	/// Client proxy for a server node whose schema declares no properties, so the class has only
	/// its factories and schema.
	/// </summary>
	public class PortControllerService : XProtocolObject {
		#region Meta Object Schema
		/// <summary>
		/// The meta object schema of the corresponding object
		/// </summary>
		public const string _Metaschema = "<?xml version=\"1.0\" encoding=\"utf-16\"?>\n<Node nodeType=\"PortControllerService\" baseType=\"\">\n</Node>\n";
		#endregion
		#region Factory methods
		/// <summary>
		/// Legacy factory function for creating objects of type PortControllerService
		/// </summary>
		public static PortControllerService _Create(ITransactionContext i_context) {
			// The cast assumes CreateNewObject returns an instance of the type that was asked for.
			return (PortControllerService) i_context.CreateNewObject(typeof(PortControllerService));
		}
		
		/// <summary>
		/// Factory function for objects of type PortControllerService
		/// </summary>
		public static PortControllerService _Create(ITransactionContext i_context, long i_objectId) {
			// Reuses an existing proxy for this id if there is one, otherwise creates one.
			return (PortControllerService) i_context.CreateOrGetObject(typeof(PortControllerService), i_objectId);
		}
		#endregion


		/// <summary>
		/// The constructor is protected per convention for XProtocolObjects
		/// </summary>
		protected PortControllerService(ITransactionContext i_context, long i_objectId) : base(i_context, i_objectId) {
			// Left empty because the schema has no properties to back.
			init();
		}

		private void init() {
		}

		#region Metaschema overrides
		override public string _Schema {
			get {
				// The schema is constant and shared by every instance.
				return _Metaschema;
			}
		}
		#endregion
		#region Transition support
		/// <summary>
		/// Kept per class, the same as in the other proxies.
		/// </summary>
		internal static bool ms_serverInstantiate = false;
		internal static int ms_serverClassVersion = 1;
		#endregion


	} 
}
