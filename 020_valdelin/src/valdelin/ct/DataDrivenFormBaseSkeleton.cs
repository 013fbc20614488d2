/*
 * Declares the remote interface shared by data driven form objects. The static constructor builds
 * this class's schema on top of the base protocol schema and copies the base method table, then
 * adds two entries that map a method fingerprint to a static handler. When a request arrives, the
 * handler for its fingerprint locks the target object, reads the arguments by position, calls the
 * abstract _impl method that a subclass provides, and sends the response. Only GetFormLayout
 * returns a value; SetFormLayout replies with an empty response.
 */
using System.Collections;

using valdelin.scs;

namespace valdelin.ct {
	public abstract class DataDrivenFormBaseSkeleton : XProtocolObject {
		#region Schema
		/// <summary>
		/// Schema text for this node. It also holds the help text shown for the two remote methods.
		/// </summary>
		public const string kMetaSchema = "\r\n            <?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n            \r\n            <Node nodeType=\"DataDrivenFormBase\" baseType=\"\"  namespace=\"valdelin.ct\">\r\n                <description>Base class for objects usable by Valdelin's data driven GUI.</description>\r\n                <help>\r\n                    This is the base class for configurable objects that are to be used \r\n                    by Valdelin's data driven GUI system. It has no data members, but\r\n                    provides methods for setting and getting the layout of the form\r\n                    used to render the form for this object. Note that the files need\r\n                    to be checked out from source control to set them.\r\n                </help>\r\n            \r\n                <Method2 name=\"GetFormLayout\">\r\n                    <Argument name=\"filename\" type=\"string\">\r\n                    <help>File name</help>\r\n                    </Argument>\r\n                    <Argument name=\"xml\" type=\"string\" direction=\"out\">\r\n                    <help>XML layout from given XML file</help>\r\n                    </Argument>\r\n                    <help>Returns XML layout from given XML file</help>\r\n                </Method2>\r\n            \r\n                <Method2 name=\"SetFormLayout\">\r\n                    <Argument name=\"filename\" type=\"string\">\r\n                    <help>File name</help>\r\n                    </Argument>\r\n                    <Argument name=\"xml\" type=\"string\">\r\n                    <help>XML layout to save</help>\r\n                    </Argument>\r\n                    <help>Saves XML layout to the given XML file</help>\r\n                </Method2>\r\n            \r\n            </Node>\r\n        ";
		public static readonly SchemaNode ms_metaSchema;
		/// <summary>
		/// Maps a fingerprint string to its XRemoteMethod; it holds the base class entries plus the
		/// two added here.
		/// </summary>
		protected static readonly Hashtable ms_Methods;
		#endregion // Schema

		#region Ctors / Dtors
		static DataDrivenFormBaseSkeleton() {
			ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
			// Clone gives this class its own table, so the Add calls below do not change the base
			// class's table. Hashtable.Add throws if the base already holds the same fingerprint.
			ms_Methods = (Hashtable)XProtocolObjectSkeleton.ms_Methods.Clone();
			// The fingerprint encodes name and argument directions/types,
			// "GetFormLayout/in_string/out_string", and must match what the dispatcher looks up.
			ms_Methods.Add("GetFormLayout/in_string/out_string", new XRemoteMethod("GetFormLayout/in_string/out_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_GetFormLayout_1)));
			ms_Methods.Add("SetFormLayout/in_string/in_string", new XRemoteMethod("SetFormLayout/in_string/in_string", XRemoteMethod.eMethodType.kDefault, new XRemoteMethod.XRemoteMethodHandler(Xml_SetFormLayout_2)));
		}

		public DataDrivenFormBaseSkeleton() {
			// The returned map is not stored; this class has no properties to bind.
			ms_metaSchema.GetPropertyMap();
		}

		public override void Dispose() {
			if (!m_disposed) {
				base.Dispose();
			}
		}
		#endregion // Ctors / Dtors

		#region Properties
		public override SchemaNode schema {
			get {
				return ms_metaSchema;
			}
		}
		#endregion // Properties

		#region Remote Methods
		protected abstract void GetFormLayout_impl(string i_filename, out string o_xml);
		protected abstract void SetFormLayout_impl(string i_filename, string i_xml);

		public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
			// Hashtable returns null for an unknown key, so an unknown fingerprint gives null here
			// rather than throwing.
			return (XRemoteMethod)ms_Methods[i_fingerprint];
		}

		public override XRemoteMethod GetRemoteMethod(string i_fingerprint) {
			return (XRemoteMethod)ms_Methods[i_fingerprint];
		}

		private static void Xml_GetFormLayout_1(ServerObjectBase i_object, XmlRequestContext i_context) {
			// The object stays locked from argument read to response send; if the _impl call
			// throws, the using block still releases the lock and no response is started.
			using (Lock objectLock = new Lock(i_object)) {
				string filename = (string)i_context.GetArg(typeof(string), 0);
				// Arguments are released before the implementation runs, so the context's argument
				// data is no longer used after this point.
				i_context.ReleaseArgs();
				string xml;
				((DataDrivenFormBaseSkeleton)i_object).GetFormLayout_impl(filename, out xml);
				i_context.BeginResponse();
				i_context.AddRetval(xml);
				i_context.EndAndSendResponse();
			}
		}

		private static void Xml_SetFormLayout_2(ServerObjectBase i_object, XmlRequestContext i_context) {
			using (Lock objectLock = new Lock(i_object)) {
				string filename = (string)i_context.GetArg(typeof(string), 0);
				// Argument order follows the schema: index 0 is the file name and index 1 is the
				// XML text.
				string xml = (string)i_context.GetArg(typeof(string), 1);
				i_context.ReleaseArgs();
				((DataDrivenFormBaseSkeleton)i_object).SetFormLayout_impl(filename, xml);
				i_context.BeginResponse();
				// SetFormLayout has no return value, so the response is sent empty to signal
				// completion.
				i_context.EndAndSendResponse();
			}
		}

		public override bool EventMatcher(XmlRequestContext i_context) {
			return base.EventMatcher(i_context);
		}
		#endregion // Remote Methods

		#region Class Info
		/// <summary>
		/// Builds a new ClassInfo on each read, registering version 1 of "DataDrivenFormBase" with
		/// the concrete DataDrivenFormBase type and chaining to the base protocol class info.
		/// </summary>
		public static PackageManager.ClassInfo _classInfo {
			get {
				ArrayList versions = new ArrayList();
				versions.Add(new PackageManager.UserDefinedTypeVersion("DataDrivenFormBase", 1, false));
				return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(DataDrivenFormBase), "DataDrivenFormBase", 1, false, versions, "");
			}
		}
		#endregion // Class Info
	}
}
