/*
 * Defines an ATM range as a schema-backed object holding a name, encapsulation code, base MAC, MAC
 * increment and MTU, and hands out consecutive MAC reservations from it. AtmRangeSkeleton parses
 * the embedded XML schema and wraps each setting in a Property object. Each property setter raises
 * a Changing event, stores the value, then passes a Changed event to the execution context.
 * AtmRange adds an allocation counter that reserveRange advances, a MAC validator hooked to the
 * mac Changing event, and a guard that blocks removing the range from an ATMPlugin list while
 * other objects still reference it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using valdelin.ct;
using valdelin.tscs;
using valdelin.scs;
using System.Collections;

namespace valdelin.tscs {
	public abstract class AtmRangeSkeleton : valdelin.ct.XProtocolObject {
		#region Class Attributes
		/// <summary>
		/// Property names here are the keys the constructor looks up in the property map, so
		/// renaming one means renaming both. The encapsulation choices skip the value 5. The mtu
		/// limits are 500 to 9500.
		/// </summary>
		public const string kMetaSchema = @"
            <?xml version=""1.0"" encoding=""UTF-8""?>
            
            <Node nodeType=""AtmRange"" baseType="""">
                <help>Range of multiple ATM settings for fine grained configuration</help>
            
                <PropertyString>
            	<name>name</name>
            	<default>atm-</default>
            	<description>Unique name of the range</description>
            	<help>Unique name of the range</help>
                </PropertyString>
            
                <!-- Atm Range info  -->
                <PropertyString>
                    <name>encapsulation</name>
                    <description>The type of ATM transport encapsulation.</description>
                    <default>1</default>
                    <choices>
                        <choice name=""VC Mux IPv4 Routed"" value=""1"" />
                        <choice name=""VC Mux Bridged Ethernet (FCS)"" value=""2"" />
                        <choice name=""VC Mux Bridged Ethernet (no FCS)"" value=""3"" />
                        <choice name=""VC Mux IPv6 Routed"" value=""4"" />
                        <choice name=""LLC Routed AAL5 Snap"" value=""6"" />
                        <choice name=""LLC Bridged Ethernet (FCS)"" value=""7"" />
                        <choice name=""LLC Bridged Ethernet (no FCS)"" value=""8"" />
                        <choice name=""LLC Encap PPP"" value=""9"" />
                        <choice name=""VC Mux PPP"" value=""10"" />
                    </choices>
                </PropertyString>
            
                <PropertyString>
                    <name>mac</name>
                    <default>aa:bb:cc:00:00:00</default>
                    <regex>^\s*([0-9a-fA-F]{1,2}:){5}[0-9a-fA-F]{1,2}\s*$</regex>
                    <regexDescription>This is not a correct MAC address.</regexDescription>
                    <description>Base value used when as first MAC address in the range.</description>
                </PropertyString>
            
                <PropertyString>
                    <name>incrementBy</name>
                    <default>00:00:00:00:00:01</default>
                    <regex>^\s*([0-9a-fA-F]{1,2}:){5}[0-9a-fA-F]{1,2}\s*$</regex>
                    <regexDescription>The value must have the same form as the MAC address.</regexDescription>
                    <description>Incrementor used to generate intermediary MAC addresses for a range.</description>
                </PropertyString>
            
                <PropertyInt>
                    <name>mtu</name>
                    <default>1500</default>
                    <min>500</min>
                    <max>9500</max>
                    <help>Maximum Transmission Unit.
                    The largest packet that a given network medium can carry.
                    Ethernet, for example, has a fixed MTU of 1500 bytes, ATM has a fixed MTU of 48 bytes,
                    and PPP has a negotiated MTU that is usually between 500 and 2000 bytes.</help>
                </PropertyInt>
            
            </Node>
        ";
		#endregion
		#region MetaSchema
		/// <summary>
		/// Parsed once per type and chained to the base schema, so inherited properties come from
		/// XProtocolObjectSkeleton.
		/// </summary>
		public static readonly SchemaNode ms_metaSchema = new SchemaNode(kMetaSchema, XProtocolObjectSkeleton.ms_metaSchema);
		#endregion
		#region Methods
		protected static readonly System.Collections.Hashtable ms_Methods = null;
		/// <summary>
		/// Copies the base method table so that remote methods registered for this type do not leak
		/// into the base type's table; Hashtable.Clone copies only the entries, not the method
		/// objects.
		/// </summary>
		static AtmRangeSkeleton() {
			ms_Methods = (System.Collections.Hashtable) XProtocolObjectSkeleton.ms_Methods.Clone();
		}
		#endregion
		#region Other
		#region Attributes
		protected PropertyString m_name = null;
		protected PropertyString m_encapsulation = null;
		protected PropertyString m_mac = null;
		protected PropertyString m_incrementBy = null;
		protected PropertyInt m_mtu = null;
		#endregion
		#region Constructor
		/// <summary>
		/// The literal defaults repeat the schema defaults, and each Property is bound to its
		/// schema node and to this owner.
		/// </summary>
		public AtmRangeSkeleton() {
			SortedList props=ms_metaSchema.GetPropertyMap();
			m_name = new PropertyString("atm-", (Schema)props["name"], this);
			m_encapsulation = new PropertyString("1", (Schema)props["encapsulation"], this);
			m_mac = new PropertyString("aa:bb:cc:00:00:00", (Schema)props["mac"], this);
			m_incrementBy = new PropertyString("00:00:00:00:00:01", (Schema)props["incrementBy"], this);
			m_mtu = new PropertyInt(1500, (Schema)props["mtu"], this);
		}
		#endregion
		public override void Dispose() {
			if (!m_disposed) {base.Dispose();
			    m_name.Dispose();
			    m_encapsulation.Dispose();
			    m_mac.Dispose();
			    m_incrementBy.Dispose();
			    m_mtu.Dispose();

			}		}
		#region Interaction with meta-schema
		public override SchemaNode schema {
			get { return ms_metaSchema; }
		}
		#endregion
		#region Properties
		[SerializableProperty]
		public System.String name {
			get {
				return m_name.v;
			}
			// Assigning an equal value returns early and raises no events. Otherwise Changing is
			// raised synchronously before the store, so a handler that throws leaves the old value
			// in place. Changed is raised after the store and goes through ProcessEvent without
			// checking DisableEvents.
			set {
				object oldVal=m_name.v;
				if (object.Equals(oldVal, value))
					return;

				if (EventNameChanging!=null && !ExecContext.CurrentContext.DisableEvents)
					EventNameChanging(this, new ValueChangeEvent(m_name.Name, oldVal,value));
				m_name.v = value;
				if (EventNameChanged!=null)
					ExecContext.CurrentContext.ProcessEvent(EventNameChanged, this, new ValueChangeEvent(m_name.Name, oldVal, value));

			}
		}
		[SerializableProperty]
		public System.String encapsulation {
			get {
				return m_encapsulation.v;
			}
			set {
				object oldVal=m_encapsulation.v;
				if (object.Equals(oldVal, value))
					return;

				if (EventEncapsulationChanging!=null && !ExecContext.CurrentContext.DisableEvents)
					EventEncapsulationChanging(this, new ValueChangeEvent(m_encapsulation.Name, oldVal,value));
				m_encapsulation.v = value;
				if (EventEncapsulationChanged!=null)
					ExecContext.CurrentContext.ProcessEvent(EventEncapsulationChanged, this, new ValueChangeEvent(m_encapsulation.Name, oldVal, value));

			}
		}
		[SerializableProperty]
		public System.String mac {
			get {
				return m_mac.v;
			}
			// AtmRange hooks macChanging to this Changing event, so an invalid MAC throws here
			// before m_mac changes, unless DisableEvents is set.
			set {
				object oldVal=m_mac.v;
				if (object.Equals(oldVal, value))
					return;

				if (EventMacChanging!=null && !ExecContext.CurrentContext.DisableEvents)
					EventMacChanging(this, new ValueChangeEvent(m_mac.Name, oldVal,value));
				m_mac.v = value;
				if (EventMacChanged!=null)
					ExecContext.CurrentContext.ProcessEvent(EventMacChanged, this, new ValueChangeEvent(m_mac.Name, oldVal, value));

			}
		}
		[SerializableProperty]
		public System.String incrementBy {
			get {
				return m_incrementBy.v;
			}
			set {
				object oldVal=m_incrementBy.v;
				if (object.Equals(oldVal, value))
					return;

				if (EventIncrementByChanging!=null && !ExecContext.CurrentContext.DisableEvents)
					EventIncrementByChanging(this, new ValueChangeEvent(m_incrementBy.Name, oldVal,value));
				m_incrementBy.v = value;
				if (EventIncrementByChanged!=null)
					ExecContext.CurrentContext.ProcessEvent(EventIncrementByChanged, this, new ValueChangeEvent(m_incrementBy.Name, oldVal, value));

			}
		}
		/// <summary>
		/// oldVal and value are both boxed Int64, so object.Equals compares them by value.
		/// </summary>
		[SerializableProperty]
		public System.Int64 mtu {
			get {
				return m_mtu.v;
			}
			set {
				object oldVal=m_mtu.v;
				if (object.Equals(oldVal, value))
					return;

				if (EventMtuChanging!=null && !ExecContext.CurrentContext.DisableEvents)
					EventMtuChanging(this, new ValueChangeEvent(m_mtu.Name, oldVal,value));
				m_mtu.v = value;
				if (EventMtuChanged!=null)
					ExecContext.CurrentContext.ProcessEvent(EventMtuChanged, this, new ValueChangeEvent(m_mtu.Name, oldVal, value));

			}
		}
		#endregion
		#region Remote methods
		public static XRemoteMethod GetRemoteMethodStatic(string i_fingerprint) {
			return (XRemoteMethod) ms_Methods[i_fingerprint];
		}
		/// <summary>
		/// A fingerprint that is not in the table yields null, because the Hashtable indexer
		/// returns null for a missing key.
		/// </summary>
		public override XRemoteMethod GetRemoteMethod(string i_fingerprint){
			return (XRemoteMethod) ms_Methods[i_fingerprint];
		}
		#endregion
		#region Event matcher
		public override bool EventMatcher(XmlRequestContext i_context) {
			return base.EventMatcher(i_context);
		}
		#endregion
		#region PluginManager
		/// <summary>
		/// Builds a new ClassInfo on every read, registering type AtmRange at version 1 under the
		/// base class info.
		/// </summary>
		public static PackageManager.ClassInfo _classInfo {
			get {
				System.Collections.ArrayList extraUDT=new System.Collections.ArrayList();
				extraUDT.Add(new PackageManager.UserDefinedTypeVersion("AtmRange", 1, false));
				return new PackageManager.ClassInfo(XProtocolObjectSkeleton._classInfo, typeof(AtmRange), "AtmRange", 1, false, extraUDT, "");
			}
		}
		#endregion
		#region Events
		public event valdelin.ct.ValueChangeHandler EventNameChanging;
		public event valdelin.ct.ValueChangeHandler EventNameChanged;
		public event valdelin.ct.ValueChangeHandler EventEncapsulationChanging;
		public event valdelin.ct.ValueChangeHandler EventEncapsulationChanged;
		public event valdelin.ct.ValueChangeHandler EventMacChanging;
		public event valdelin.ct.ValueChangeHandler EventMacChanged;
		public event valdelin.ct.ValueChangeHandler EventIncrementByChanging;
		public event valdelin.ct.ValueChangeHandler EventIncrementByChanged;
		public event valdelin.ct.ValueChangeHandler EventMtuChanging;
		public event valdelin.ct.ValueChangeHandler EventMtuChanged;
		#endregion
		#endregion
	}	public class AtmRange : AtmRangeSkeleton {
		/// <summary>
		/// Running count of range entries already reserved. It has no SerializableProperty
		/// attribute, unlike the schema-backed settings.
		/// </summary>
		private long m_allocated = 0;

		/// <summary>
		/// Handlers are attached once per instance, in the constructor.
		/// </summary>
		public AtmRange()
		{
			EventBeforeReleaseReference += beforeReferenceRemove;
			EventMacChanging += macChanging;
		}

		public long allocated
		{
			set{ m_allocated = value;}
			get{ return m_allocated; }
		}

		public void resetAllocation()
		{
			allocated = 0;
		}

		/// <summary>
		/// The MAC at index allocated becomes the first MAC of the new reservation. For example,
		/// with allocated at 0, reserving 4 starts at index 0 and leaves allocated at 4, so the
		/// next call starts at index 4. allocated is cast to int here.
		/// </summary>
		public ReservedRange reserveRange(int i_numberOfReservations, int i_currentFreeId)
		{
			string max_mac= ReservedMacRange.CalcMacOnRangeIndex(mac, incrementBy, (int)allocated);
			ReservedRange res=new ReservedRange(
				i_currentFreeId,
				max_mac,
				incrementBy,
				i_numberOfReservations,
				encapsulation,
				(int)mtu);
			// Advancing after building the reservation means consecutive calls never hand out the
			// same index until resetAllocation sets the count back to 0.
			allocated += i_numberOfReservations;
			return res;
		}


		/// <summary>
		/// Builds a reservation whose MAC range comes from an IP range rather than from an AtmRange
		/// instance. The encapsulation is fixed at "1", the schema default.
		/// </summary>
		public static ReservedRange GenerateMacRangeBasedOnIpRange(string i_startingIp, string i_incrementBy, string i_ipType, int i_count, int i_startInterfaceId)
		{
			ReservedRange ret = new ReservedRange();
			ret.macRange = ReservedMacRange.GenerateMacRangeBasedOnIpRange(i_startingIp, i_incrementBy, i_ipType, i_count, i_startInterfaceId);
			ret.count = i_count;
			ret.encapsulation = "1";
			return ret;
		}

		/// <summary>
		/// Vetoes removal only when all three conditions hold: more than one reference remains, the
		/// property is atmRangeList, and the referrer is an ATMPlugin. Otherwise it returns and the
		/// removal goes ahead.
		/// </summary>
		private void beforeReferenceRemove(object i_sender,ReferenceChangeEvent i_event)
		{
			if (RefCount>1 && i_event.PropertyName=="atmRangeList" && i_event.Referrer is ATMPlugin)
			{
				ReferenceInfo[] refs=GetReferences();
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				// The module that owns this range is left out of the list of users in the message.
				StackElementPlugin cur=GetAncestor(typeof(StackElementPlugin)) as StackElementPlugin;
				Hashtable parents=new Hashtable();

				sb.AppendFormat("The ATM range '{0}' cannot be deleted because is already used by:", name);
				for(int i=0;i<refs.Length; i++)
				{
					ServerObjectBase referrer=refs[i].Referrer;
					if (referrer==null)
						continue;
					StackElementPlugin parent=null;
					if (referrer is StackElementPlugin)
						parent=referrer as StackElementPlugin;
					else
						parent=referrer.GetAncestor(typeof(StackElementPlugin)) as StackElementPlugin;
					// Each referring module is listed once, even when several of its objects
					// reference the range.
					if (parent.objectId!=cur.objectId && !parents.ContainsKey(parent))
					{
						parents[parent]=0;
						sb.Append("\r\n").Append("- module '").Append(parent.comment).Append("'");
					}
				}
				// Throwing from the before-release handler is what stops the reference from being
				// removed.
				throw new ServerException("Valdelin.VerificationError", new object[] {sb.ToString()});
			}
		}

		/// <summary>
		/// Maps an encapsulation code to the label used in the schema choices. An unknown code,
		/// including "5", returns null.
		/// </summary>
		public static string GetEncapsulationName(string i_numberEncapsulation)
		{
			switch(i_numberEncapsulation)
			{
				case "1": return "VC Mux IPv4 Routed";
				case "2": return "VC Mux Bridged Ethernet (FCS)";
				case "3": return "VC Mux Bridged Ethernet (no FCS)";
				case "4": return "VC Mux IPv6 Routed";
				case "6": return "LLC Routed AAL5 Snap";
				case "7": return "LLC Bridged Ethernet (FCS)";                       
				case "8": return "LLC Bridged Ethernet (no FCS)";                       
				case "9": return "LLC Encap PPP";                                      
				case "10": return "VC Mux PPP";
				default: return null;
			}
		}

		/// <summary>
		/// The new value is rejected when the MAC check returns a non-null message. That message is
		/// passed along with the property name and the rejected value.
		/// </summary>
		private void macChanging(object i_sender, ValueChangeEvent i_event)
		{
			string validateResult=ct.ValidateUtils.Check.MacAddress((string)i_event.NewValue);
			if (validateResult!=null)
				throw new ValidationException("Valdelin.Property.Invalid.MacAddress", new object[] {i_event.PropertyName, (string)i_event.NewValue, validateResult});
		}

		/// <summary>
		/// A reservation that carries a MAC range and an encapsulation code. It exposes the MAC
		/// range through IMacRangeHolder, so copies can be made from any holder.
		/// </summary>
		public class ReservedRange : valdelin.ct.ReservedRange, IMacRangeHolder {
			public ReservedMacRange macRange;
			public string encapsulation;

			public ReservedRange()
			{}

			public ReservedRange (int i_firstInterfaceId, string i_firstMac, string i_increment, int i_count, 
				string i_encapsulation, int i_mtu)
			: base(i_count) 
			{
				macRange=new ReservedMacRange(i_firstInterfaceId, i_firstMac, i_increment, i_count, i_mtu);
				encapsulation=i_encapsulation;
			}

			/// <summary>
			/// Copies the encapsulation only from this same type, and copies the MAC range from any
			/// IMacRangeHolder. count is then taken from the MAC range. A source of neither kind
			/// leaves macRange null and encapsulation empty.
			/// </summary>
			public ReservedRange(valdelin.ct.ReservedRange i_range)
			{
				Clear();
				if (i_range is ReservedRange)
				{
					ReservedRange rIp=i_range as ReservedRange;
					encapsulation=rIp.encapsulation;
				}
				if (i_range is IMacRangeHolder)
				{
					ReservedMacRange ipRange=(i_range as IMacRangeHolder).GetMacRange();
					macRange = new ReservedMacRange(ipRange);
					count=ipRange.count;
				}
			}

			private void Clear()
			{
				macRange=null;
				encapsulation=string.Empty;
			}

			public override valdelin.ct.ReservedRange CreateCopy()
			{
				return new ReservedRange(this);
			}

			/// <summary>
			/// A sub-range keeps the encapsulation and takes the matching slice of the MAC range
			/// when there is one. Its count is always i_count.
			/// </summary>
			public override valdelin.ct.ReservedRange CreateSubRange(int i_startIndex, int i_count)
			{
				ReservedRange res=new ReservedRange();
				res.encapsulation=encapsulation;

				if (macRange!=null)
					res.macRange=(ReservedMacRange)macRange.CreateSubRange(i_startIndex, i_count);
				res.count=i_count;
				return res;
			}

			/// <summary>
			/// A reservation without a MAC range expands to null, not to an empty list.
			/// </summary>
			public override ArrayList Expand()
			{
				if (macRange==null)
					return null;
				return macRange.Expand();
			}

		
			public ReservedMacRange GetMacRange()
			{
				return macRange;
			}
		}
	}
}
