using System;
using System.Collections;
using valdelin.scs;
using valdelin.ct;

namespace valdelin.tscs
{
	/// <summary>
	/// <p>Base class for the classes that will expose HardwarePluginSkeleton functionality on the server.</p>
	/// </summary>
	public abstract class HardwarePluginSkeleton : valdelin.ct.StackElementPlugin
	{
		/// <summary>
		/// <p>XML Schema structure for this class an its properties.</p>
		/// </summary>
		public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""HardwarePlugin"" baseType=""StackElementPlugin"">
            	<PropertyNode nodeType=""CardPlugin"" polymorphic=""1"">
                    <name>card</name>
                    <default>null</default>
                    <description>Polymorphic card plugin used in the hardware plugin.</description>
                </PropertyNode>
            
                <Method2 name=""GetCardClassification"">
                     <Argument name=""classification"" direction=""out"" type=""string"" >
                     <help>The classification for the card.</help>
                     </Argument>
                     <help>Method to get the card type or classification. </help>
                </Method2>
            
            </Node>
        ";

		/// <summary>
		/// Static copy of schema declartion.
		/// </summary>
		public static readonly SchemaNode ms_metaSchema =
			new SchemaNode(kMetaSchema, StackElementPluginSkeleton.ms_metaSchema);

		/// <summary>
		/// Static data used to store remote methods information.
		/// </summary>
		protected static readonly Hashtable ms_Methods;

		/// <summary>
		/// Registers the remote methods of this class on top of the inherited ones.
		/// </summary>
		static HardwarePluginSkeleton()
		{
			// Clones the inherited method table so that adding this class's methods leaves the
			// base class's table unchanged. The key takes the form "name/out_string".
			ms_Methods = (Hashtable)StackElementPluginSkeleton.ms_Methods.Clone();
			ms_Methods.Add("GetCardClassification/out_string",
				new XRemoteMethod("GetCardClassification/out_string",
					XRemoteMethod.eMethodType.kDefault,
					new XRemoteMethod.XRemoteMethodHandler(Xml_GetCardClassification_1)));
		}

		#region Value Change Events
		#region EventCardChanging
		/// <summary>
		/// Event which is raised immediately before card has an
		/// attempt to change.

		/// </summary>
		public event ValueChangeHandler EventCardChanging;
		#endregion

		#region EventCardChanged
		/// <summary>
		/// Event which is raised after card has changed value.

		/// </summary>
		public event ValueChangeHandler EventCardChanged;
		#endregion

		#endregion Value Change Events

		#region PropertyObjects
		/// <summary>PropertyObject for 'card'.</summary>
		protected PropertyObject m_card = null;

		#endregion PropertyObjects
		#region Constructor
		/// <summary>
		/// Constructor that will generate property objects for the properties
		/// described above.
		/// </summary>
		public HardwarePluginSkeleton() : base()
		{
			SortedList t_schemaHash = ms_metaSchema.GetPropertyMap();
			m_card = new PropertyObject((Schema)t_schemaHash["card"], typeof(CardPlugin), this);
		}
		#endregion

		#region Disposal
		/// <summary>
		/// Dispose of any stray PropertyObjects on delete of the entire plugin.
		/// </summary>
		public override void Dispose()
		{
			// Repeated Dispose calls do nothing once the object is marked disposed.
			if (m_disposed)
				return;
			base.Dispose();
			m_card.Dispose();
		}
		#endregion

		#region Property schema
		/// <summary>
		/// Access this object's associated schema object.
		/// </summary>
		public override SchemaNode schema
		{
			get
			{
				return ms_metaSchema;
			}
		}
		#endregion Property schema
		#region Property card
		/// <summary>
		/// Property card provides access to SchemaObject for 'card'.
		/// 

		/// </summary>
		[SerializableProperty]
		public CardPlugin card
		{
			get
			{
				return (CardPlugin)m_card.Value;
			}
			set
			{
				ServerObjectBase o = m_card.Value;
				// Setting an equal value changes nothing and raises neither event.
				if(object.Equals(o, value))
					return;
				// First notification before value is actually changed
				if(EventCardChanging != null)
				{
					// The Changing handler runs synchronously before the assignment, so an
					// exception thrown there leaves the old card in place.
					EventCardChanging(this,
						new ValueChangeEvent("card", o, value));
				}
				m_card.Value = value;
				// Second notification after value has actually changed
				if(EventCardChanged != null)
				{
					// The Changed event is routed through the execution context, not called
					// directly, so it follows that context's event processing.
					ExecContext.CurrentContext.ProcessEvent(
						EventCardChanged, this, new ValueChangeEvent(
						m_card.Name, o, value));
				}
			}
		}
		#endregion Property card
		#region Method support
		/// <summary>
		/// Given an xml finger print return the instances copy of the
		/// associated remote method call object.
		/// </summary>
		/// <param name="i_fingerprint">an xml tag formed from name + '/' + type = e.g. test/int.</param>
		/// <returns>a reference to the associated XRemoteMethod object.</returns>
		public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint)
		{
			return (XRemoteMethod)ms_Methods[i_fingerprint];
		}

		/// <summary>
		/// Given an xml finger print return the instances copy of the
		/// associated remote method call object.
		/// </summary>
		/// <param name="i_fingerprint">an xml tag formed from name + '/' + type = e.g. test/int.</param>
		/// <returns>a reference to the associated XRemoteMethod object.</returns>
		public override XRemoteMethod GetRemoteMethod(string i_fingerprint)
		{
			return (XRemoteMethod)ms_Methods[i_fingerprint];
		}
		#endregion

		#region Method GetCardClassification

		/// <summary>
		/// Method implementation for a remote call interface.
		/// </summary>
		/// <param name="i_object">the actual object on which to call the method.</param>
		/// <param name="i_context">context which is encapsulated by the arguments and return values reqired by this method.</param>
		private static void Xml_GetCardClassification_1(
			ServerObjectBase i_object,
			XmlRequestContext i_context)
		{
			// The object stays locked for the whole call, including sending the response.
			// Arguments are released before the implementation runs, because this method takes no
			// input.
			using( new Lock(i_object))
			{
				i_context.ReleaseArgs();
				string a_classification;
				((HardwarePluginSkeleton)i_object).GetCardClassification_impl(out a_classification);
				i_context.BeginResponse();
			i_context.AddRetval(a_classification);
				i_context.EndAndSendResponse();
			}
		}

		/// <summary>
		/// Server-side local implementation.
		/// </summary>
		/// <param name="o_classification">The classification for the card.</param>
		protected abstract void GetCardClassification_impl(
					out string o_classification);

		#endregion Method GetCardClassification
		#region Events

		/// <summary>
		/// <p>Infrastructural method that determines if an event described by the argument list should be
		/// sent to this object or not.</p>
		/// </summary>
		public override bool EventMatcher(XmlRequestContext i_context)
		{
			return base.EventMatcher(i_context);
		}
		#endregion

		#region Type and Type Methods
		/// <summary>
		/// Class information for the given type.
		/// </summary>
		public static new PackageManager.ClassInfo _classInfo
		{
			get
			{
				// Builds a new ClassInfo on every read, describing version 1 of "HardwarePlugin"
				// on top of the stack element plugin's class info.
				ArrayList versions = new ArrayList();
				versions.Add(new PackageManager.UserDefinedTypeVersion("HardwarePlugin", 1, /* iso8601 schema */ false));
				return new PackageManager.ClassInfo(StackElementPluginSkeleton._classInfo, typeof(valdelin.tscs.HardwarePlugin), "HardwarePlugin", 1, false, versions, "");
			}
		}
		#endregion 
	}
} /* tscs */
