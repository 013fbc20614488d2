using Tr=valdelin.ct.Trace;
using System;
using System.IO;
using System.Collections;
using valdelin.scs;
using valdelin.ct;
using valdelin.tscs;

namespace valdelin.ct
{
	/// <summary>Server-side class for a Stack Element Plug-In.</summary>
	public class StackElementPlugin : StackElementPluginSkeleton, GenericTestModelInterface, ITraceble
	{
		#region Constructor
		public StackElementPlugin() : base()
		{
			// Replaces the generated children list with one whose Insert checks stacking. The new
			// list reuses the schema of the list it replaces.
			m_childrenList = new myChildrenList(m_childrenList.schema, this);
			// The length check is registered before the first id is assigned, so the generated id
			// below already passes through it. makeid always yields 36 characters.
			EventInternalStackElementIdChanging += new ValueChangeHandler(StackElementPlugin_EventInternalStackElementIdChanging);
			m_internalStackElementId.v = makeid();
		}
		#endregion

		#region Trace Structure
		
		/// <summary>
		/// Tracing: This Trace object is static, so you activate it via
		/// C commands such as:
		///
		///    Tr.Levels("+P2") ;
		///
		/// or as run-time options:
		///
		///    -trace.P:2
		///
		/// Replace the number with a number between 0 and 4 to pick a level.
		/// 
		/// </summary>
		protected static Trace Tr = new Trace( "P", 1000 );

		/// <summary>
		/// Implementation of needed ITraceble interface.
		/// </summary>
		/// <param name="i_fmt"></param>
		/// <param name="i_args"></param>
		public void trace(String i_fmt, params object[] i_args)
		{
			Tr.Msg(pluginType+":"+i_fmt, i_args);
		}

		/// <summary>
		/// Implementation of needed ITraceble interface.
		/// </summary>
		/// <param name="i_fmt"></param>
		/// <param name="i_args"></param>
		public void filetrace(String i_fmt, params object[] i_args)
		{
			Tr.MsgToFile(pluginType+":"+i_fmt, i_args);
		}

		#endregion

		#region Properties
		/// <summary>Property that returns the type of a plugin.</summary>
		public virtual string pluginType 
		{
			get 
			{
				return "StackElementPlugin";
			}
		}
		#endregion

		#region Presentation Methods
		/// <summary>Method that returns the argument, this can be used to test the plugin directory service.</summary>
		public string Echo(string i_arg)
		{
			return i_arg;
		}

		/// <summary>Local implementation of pure virtual method, communicating through scs-property 'echo'.</summary>
		protected override void Echo_impl(string i_value, out string o_rval)
		{
			o_rval = i_value;
		}
		#endregion

		#region PluginDirectoryService/PluginManager interaction

		/// <summary>
		/// Return the directory information for the given plugin type.  
		/// </summary>
		/// <remarks>
		/// If not exactly one plugin is found then we raise an exception.
		/// </remarks>
		public static IPluginInfo DirectoryInfoForType(string i_pluginType)
		{
			PluginDirectoryService pluginService = Services.plugin_directory_service;
			string searchquery = "Type=" + i_pluginType;
			IPluginInfo[] infolist = pluginService._StackElementPluginInfo(searchquery);
			// Zero matches and several matches both throw, so callers can rely on getting exactly
			// one entry for the type.
			if(infolist.Length != 1)
			{
				string errid = "Valdelin.StackElementPlugin.CannotFindPluginInfo";
				throw new ServerException(errid, new object[] { i_pluginType });
			}
			return infolist[0];
		}
		/// <summary>
		/// Return the directory information about this plugin.
		/// </summary>
		public IPluginInfo DirectoryInfo()
		{
			return DirectoryInfoForType(this.pluginType);
		}
		
		/// <summary>
		/// Local implementation of pure virtual method DirectoryInfo.
		/// </summary>
		protected override void DirectoryInfo_impl(out PluginInfo o_rval)
		{
			var info = this.DirectoryInfo();
			o_rval = new PluginInfo();

			// basic info
			o_rval.sourceLocation = info.SourceLocation;
			o_rval.version = info.Version;
			o_rval.type = info.Type;
			o_rval.name = info.Name;
			o_rval.pluginClass = info.Class;

			foreach(ICardPluginInfo cpi in info.CompatibleCards)
			{
				var cpInfo = new CardPluginInfo();
				cpInfo.name = cpi.name;
				cpInfo.type = cpi.type;

				o_rval.compatibleCards.Add(cpInfo);
			}
		}

		#endregion

		#region Plugin Object Hierarchy
		/// <summary>
		/// <p>Delegate that define the method visitors.</p>
		/// </summary>
		public delegate void VisitDelegate(StackElementPlugin i_parentElement, StackElementPlugin i_currentElement, params object[] i_args);

		/// <summary>
		/// <p>Method that visits the visitdelegate recursively starting at this node going down.</p>
		/// </summary>
		public void Visit(bool i_visitFirst, StackElementPlugin i_parentElement, VisitDelegate i_delegate, params object[] i_args)
		{
			// visit first
			if (!i_visitFirst)
			{
				try
				{
					i_delegate(i_parentElement, this, i_args);
				}
				catch (Exception exc)
				{
					ServerException.RethrowSystemException(exc);
				}
			}
			// When i_visitFirst is true the delegate runs after all children, which are walked
			// from last to first. When it is false the delegate runs before the children, which
			// are walked in list order. Every exception is passed to RethrowSystemException, so a
			// failing delegate stops the rest of the walk.
			int childrencount = childrenList.Count;
			if (i_visitFirst)
			{
				for (int i = childrencount - 1; i >= 0; i--)
				{
					StackElementPlugin child = childrenList[i];
					try
					{
						child.Visit(i_visitFirst, this, i_delegate, i_args);
					}
					catch (Exception exc)
					{
						ServerException.RethrowSystemException(exc);
					}
				}
			}
			else
			{
				for (int i = 0; i < childrencount; i++)
				{
					StackElementPlugin child = childrenList[i];
					try
					{
						child.Visit(i_visitFirst, this, i_delegate, i_args);
					}
					catch (Exception exc)
					{
						ServerException.RethrowSystemException(exc);
					}
				}
			}
			// visit last.
			if (i_visitFirst)
			{
				try
				{
					i_delegate(i_parentElement, this, i_args);
				}
				catch (Exception exc)
				{
					ServerException.RethrowSystemException(exc);
				}
			}
		}


		/// <summary>
		/// <p>Visitor that collects plugins matching a query.</p>
		/// </summary>
		private static void selectCollector(StackElementPlugin i_parentElement, StackElementPlugin i_currentElement, params object[] i_args)
		{
			// i_args[0] must be the query string and i_args[1] the result ArrayList. The query is
			// read but only class "Ip" is matched.
			ArrayList resultList = (ArrayList)i_args[1];
			IPluginInfo info = i_currentElement.DirectoryInfo();
			// Each visited element looks up its own directory entry, so an element whose type is
			// not registered exactly once throws and stops the walk.
			string query = (string)i_args[0];
			// query is ignored. We only deal with this basic query
			if (info.Class == "Ip")
				resultList.Add(i_currentElement);

		}


		/// <summary>
		/// <p>Method that selects plugins from this plugin downwards according to the query
		/// as a plugin list.</p>
		/// <p>Currently the query is ignored and all plugins of class 'Ip' are selected.</p>
		/// </summary>
		public StackElementPlugin[] SelectPlugins(string i_queryString)
		{
			ArrayList resultList = SelectPluginsInternal(i_queryString);
			StackElementPlugin[] result = new StackElementPlugin[resultList.Count];
			for (int i = 0; i < resultList.Count; i++)
				result[i] = (StackElementPlugin)resultList[i];
			return result;
		}
		/// <summary>
		/// Same as SelectPlugins, but returning an ArrayList instead of an array.
		/// </summary>
		public ArrayList SelectPluginsInternal(string i_queryString)
		{
			StackElementPlugin root = this;
			ArrayList resultList = new ArrayList();
			// Traverse stack collecting all matching plugins.
			if (root != null)
				root.Visit(false, null, selectCollector, i_queryString, resultList);
			return resultList;
		}

		#endregion

		#region plugin type methods
		/// <summary>
		/// <p>Method that returns the parent plugin for this plugin.</p>
		/// </summary>
		public StackElementPlugin ancestorPlugin()
		{
			return (StackElementPlugin)GetAncestor(typeof(StackElementPlugin));
		}
		#endregion

		#region Plugin Interface Methods
		/// <summary>
		/// <p>Method that reserves a range of VlanIds.</p>
		/// </summary>
		/// <remarks>
		/// Defaults to delegating to the ancestor plugin.
		/// </remarks>
		public virtual ReservedRange im_ReserveVlanRange(Hashtable i_context,
			ulong i_runSerialNumber, long i_numberOfReservations, VlanIdRange i_vlanRange)
		{
			// At the top of the plugin chain this returns null, unlike im_ReserveRange, which
			// throws there.
			StackElementPlugin ancestor = ancestorPlugin();
			if (ancestor == null)
				return null;
			return ancestor.im_ReserveVlanRange(i_context,
				i_runSerialNumber, i_numberOfReservations, i_vlanRange);
		}
		/// <summary>
		/// <p>Method that returns a range based on the associated range request</p>
		/// </summary>
		/// <param name="i_context"></param>
		/// <param name="i_runSerialNumber"></param>
		/// <param name="i_numberOfReservations"></param>
		/// <param name="i_rangeRequest"></param>
		/// <returns></returns>
		public virtual ReservedRange im_ReserveRange(Hashtable i_context, ulong i_runSerialNumber,
			ulong i_numberOfReservations, RangeRequest i_rangeRequest)
		{
			// Each plugin passes the request up to its ancestor until one overrides this. If no
			// plugin in the chain handles it, the topmost plugin throws OperationNotSupported.
			var ancestor = this.ancestorPlugin();
			if(ancestor == null)
			{
				throw new ServerException(
					"Valdelin.StackElementPlugin.OperationNotSupported",
					new object[] { this.pluginType, "im_ReserveRange"});
			}
			return ancestor.im_ReserveRange(i_context, i_runSerialNumber, i_numberOfReservations, i_rangeRequest);
		}

		/// <summary>
		/// Derived classes should use this method 
		///  to create the specific range request.
		/// </summary>
		/// <param name="i_ipRange"></param>
		/// <returns></returns>
		public virtual RangeRequest CreateRangeRequest(IpV4V6Range i_ipRange)
		{
			return null;
		}

		protected virtual ArrayList getReservedRanges(Hashtable i_context)
		{
			// default no reserved ranges
			return null;
		}

		/// <summary>
		/// <p>Method that collects all Mac reserved ranges</p>
		/// </summary>
		private static void macReservedRangeCollector(StackElementPlugin i_parentElement,
			StackElementPlugin i_currentElement, params object[] i_args)
		{
			// i_args[0] is the context Hashtable and i_args[1] the result list. A null from
			// getReservedRanges, or entries that are not IMacRangeHolder or return a null range,
			// add nothing.
			Assert.Verify(i_args != null && i_args.Length >= 2, "macRangeCollector expects 2 parameters");
			Hashtable context = i_args[0] as Hashtable;
			Assert.Verify(context != null, "macRangeCollector expects i_args[0] as Hashtable");

			ArrayList macReservedRanges = i_args[1] as ArrayList;
			Assert.Verify(macReservedRanges != null, "macRangeCollector expects i_args[1] as ArrayList");

			var reservedRanges = i_currentElement.getReservedRanges(context);
			if(reservedRanges != null && reservedRanges.Count > 0)
			{
				foreach(var cci in reservedRanges)
				{
					var irh = cci as IMacRangeHolder;
					if(irh != null)
					{
						var macRange = irh.GetMacRange();
						if(macRange != null)
							macReservedRanges.Add(macRange);
					}
				}
			}
		}

		/// <summary>
		/// <p>Method that collects the reserved Mac ranges from this plugin downwards.</p>
		/// </summary>
		public ArrayList SelectReservedMacRangesInternal(Hashtable i_context)
		{
			StackElementPlugin root = this;
			ArrayList resultList = new ArrayList();
			// Traverse stack collecting all reserved mac ranges.
			if (root != null)
				root.Visit(false, null, macReservedRangeCollector, i_context, resultList);
			return resultList;
		}

		/// <summary>
		/// <p>Method that returns the IP ranges that plugins are reserving.</p>
		/// </summary>
		public virtual ArrayList GetIPRangeInformation()
		{
			return null;
		}

		/// <summary>
		/// <p>Method that maps Ip's to the corresponding Ip information for the ports the Ip's are on.</p>
		/// </summary>
		public virtual Hashtable GetIpToIpInfoMap(Hashtable i_context)
		{
			return null;
		}

		/// <summary>
		/// <p>Method that returns a list of ip-distribution information</p>
		/// </summary>
		public virtual ArrayList GetIpDistributionList(Hashtable i_Context)
		{
			return null;
		}

		/// <summary>
		/// <p>Method that returns true if dynamic Ips are used by this plugin on this object.</p>
		/// </summary>
		public virtual bool HasDynamicIps()
		{
			return false;
		}

		/// <summary>
		/// <p>Method that returns the Ip count accumulation in the hierarchy from this plugin.</p>
		/// </summary>
		public virtual int GetIpCount(Hashtable i_context)
		{
			return 0;
		}

		/// <summary>
		/// <p>Method that indicates if this plugin e.g. a protocol stipulates that some subordinated link
		///  layer needs to have their links up
		/// in order to function properly.</p> 
		/// <p>A protocol that responds that it requires links up will require lower layers to be up
		/// before the test can start.</p>
		/// </summary>
		public virtual bool RequireLinksUp()
		{
			return false;
		}

		/// <summary>
		/// <p>Force ARP cache refresh if applicable.</p>
		/// </summary>
		public virtual void ForceARPCacheRefresh(Hashtable i_context)
		{
		}

		/// <summary>
		/// <p>Method that fetches the complete and recursive xml information for this object.</p>
		/// </summary>
		public virtual string GetXmlForStamp()
		{
			return GetInternalXML(eSerializationDepth.kPrefetch, true);
		}


		/// <summary>
		/// <p>Method that returns within a hashtable a mapping from 
		/// <typeof>PortGroupInterface</typeof> to type <typeof>ArrayList</typeof>
		/// containing strings describing the IP-address or IP-addresses assigned
		/// on the corresponding element.
		/// </p>
		/// </summary>
		public virtual Hashtable im_GetInterfaceToAddressMap(Hashtable i_context)
		{
			return null; // no address
		}

		/// <summary>
		/// <p>Method that returns a hashtable, mapping interface->string|string[]</p>
		/// 
		/// </summary>
		public virtual Hashtable im_GetInterfaceToAddressMap(Hashtable i_context, int flags)
		{
			return this.im_GetInterfaceToAddressMap(i_context);
		}

		/// <summary>
		/// <p>Method that returns within an arraylist a mapping describing the IP-address
		/// distribution.
		/// </p>
		/// </summary>
		public virtual ArrayList im_GetDistributionInfoList(Hashtable i_context)
		{
			return null; // no address
		}
		/// <summary>
		/// <p>Method that returns protocol types of an NetworkGroup or related plugins.</p>
		/// </summary>
		protected virtual string[] im_ProtocolTypes(Hashtable i_context)
		{
			return null;
		}


		/// <summary>
		/// Method that splits a destination description into its ';'-separated components.
		/// </summary>
		protected static string[] im_DestinationSplit(string i_imDestinationDescription)
		{
			// Each ';' starts a new component, so "a;;b" gives three components, the middle one
			// empty, and a string without ';' gives one.
			string split = ";";
			string[] components = i_imDestinationDescription.Split(split.ToCharArray());
			return components;
		}

		#endregion

		#region Stacking Methods
		/// <summary>
		/// The port group must be present in the context under "PortGroup". An empty id is
		/// regenerated and stored before use. The result has the form "&lt;layer
		/// prefix&gt;-&lt;pluginType&gt;-&lt;id&gt;-", with a trailing '-' so callers can append a
		/// suffix, as im_ProvideIdForRanges does with "Ranges".
		/// </summary>
		public virtual string im_ProvideIdPrefixForStacking(Hashtable i_context)
		{
			PortGroupInterface pgInterface = (PortGroupInterface)i_context["PortGroup"];
			Assert.Verify(pgInterface != null, "PortGroup Missing from context");
			string id = internalStackElementId; /* id is part of PG */
			if (id.Length == 0)
			{
					internalStackElementId = makeid();
					id = internalStackElementId;
			}
			return String.Format("{0}-{1}-{2}-", pgInterface.GetLayerPrefix(), pluginType, id);
		}
		public virtual string im_ProvideIdForStacking(Hashtable i_context)
		{
			// This base class offers no stacking id. Plugins that others stack onto must override
			// this, or im_GetIdToStackOnto on their children throws.
			throw new ServerException("Valdelin.StackElementPlugin.OperationNotSupported",
				new object[] { pluginType, "im_ProvideIdForStacking"}) ;
		}
		public virtual string im_ProvideIdForRanges(Hashtable i_context)
		{
			return im_ProvideIdPrefixForStacking(i_context) + "Ranges";
		}

		/// <summary>
		/// Method for stacking between this plugin and the parent plugin (stack base)
		/// if this plugin is an endpoint. Defaults to returning result of 
		/// im_ProvideIdForStacking from ancestorPlugin().
		/// </summary>
		public virtual string im_GetIdToStackOnto(Hashtable i_context)
		{
			StackElementPlugin ancestor = ancestorPlugin();
			if (ancestor == null)
				return null;
			return ancestor.im_ProvideIdForStacking(i_context);
		}
		#endregion

		#region Methods for configure / deconfigure / verification.
		public virtual void TestConfigure(Hashtable i_context)
		{
		}
		public virtual void TestPostConfigure(Hashtable i_context)
		{
		}
		public virtual void TestDeconfigure(Hashtable i_context)
		{
		}

		/// <summary>
		/// Step 1 runs TestConfigure and step 2 runs TestPostConfigure. Any other step does
		/// nothing. ConfigureStepCount must stay in line with the cases handled here.
		/// </summary>
		public virtual void Configure(Hashtable i_context, int step)
		{
			switch(step)
			{
				default: // NOP
					break;
				case 1:
					TestConfigure(i_context);
					break;
				case 2:
					TestPostConfigure(i_context);
					break;		
			}
		}
		/// <summary>
		/// <p>Method that performs the given deconfiguration step.</p>
		/// </summary>
		/// <param name="i_context"></param>
		/// <param name="step"></param>
		public virtual void Deconfigure(Hashtable i_context, int step)
		{			
			// Only step 1 does work; DeconfigureStepCount returns 1 to match.
			switch (step)
			{
				default: // NOP
					break;
				case 1:
					TestDeconfigure(i_context);
					break;
			}
		}
		/// <summary>
		/// <p>Method returning the number of Configuration steps we expect to give through.</p>
		/// </summary>
		/// <returns></returns>
		public virtual int ConfigureStepCount()
		{
			return 2;
		}
		/// <summary>
		/// <p>Method returning the number of Deconfiguration steps we expect to give through.</p>
		/// </summary>
		/// <returns></returns>
		public virtual int DeconfigureStepCount()
		{
			return 1;
		}
		public virtual void TestReset(Hashtable i_context)
		{}
		public virtual void TestConfigurePhysical(Hashtable i_context)
		{}
		public virtual void TestResetAllocation()
		{}


		/// <summary>
		/// <p>Method that will be invoked to start the configuration</p>
		/// <p>Normally this is something like StartNegotiation() which affects the originator
		/// of the configuration activity.</p>
		/// </summary>
		public virtual void TestStartConfig(Hashtable i_context)
		{
		}
		public virtual void TestStopConfig(Hashtable i_context)
		{
		}

		public virtual ArrayList GetDodPackageList(Hashtable i_context)
		{
			return new ArrayList();
		}
		#endregion

		#region DTS
		public virtual object ActionBehaviorStateSave()
		{
			return null;
		}
		public virtual void ActionBehaviorStateRestore(Object i_state)
		{
		}
		#endregion DTS

		#region Methods that need to be refactored to generate the addinterface/remove interface 
		protected override void InsertPluginParent_impl(string i_pluginType, out StackElementPlugin o_newPlugin)
		{
			// Events stay off while the tree is rewired, so no handler sees the state in between,
			// where this plugin is linked under both the old parent and the new plugin.
			ExecContext.CurrentContext.DisableEvents = true;
			try
			{
			StackElementPlugin parent = (StackElementPlugin)GetAncestor(typeof(StackElementPlugin));
			Assert.Verify(parent != null);
			int ix = parent.childrenList.IndexOf(this.objectId);

			// Create new stack plugin object.
			StackElementPlugin newPlugin = (StackElementPlugin)PackageManager.CreateObject(i_pluginType);
			// This plugin becomes the only child of the new plugin, and the new plugin takes this
			// plugin's slot at the same index in the parent. The sibling order is kept.
			newPlugin.childrenList.Add(this);
			parent.childrenList[ix] = newPlugin; // Replace this with the new plugin

			o_newPlugin = newPlugin;
			}
			finally
			{
				ExecContext.CurrentContext.DisableEvents = false;
			}
		}

		/// <summary>
		/// <p>Method that removes a plugin child from this plugin, all plugins below the child will be attached
		/// to this plugiin instead.</p>
		/// </summary>
		protected override void RemovePluginChild_impl(int i_index)
		{
			var p = childrenList[i_index];
			try
			{
				ExecContext.CurrentContext.DisableEvents = true;

				// reattach, order is important, do not change
				int reordering = 0;
				// Grandchildren are taken from the end and each is inserted at i_index+1, so they
				// land in their original order right after the removed child. For example,
				// children [A,P,B] where P holds [x,y]: first [A,P,y,B], then [A,P,x,y,B], and
				// after P is removed, [A,x,y,B].
				while(p.childrenList.Count != 0)
				{
					StackElementPlugin grandchild = p.childrenList[p.childrenList.Count-1];
					try
					{
						// A grandchild that cannot stack onto this plugin is not inserted. The
						// exception is swallowed, and the grandchild is still removed from p
						// below, so it is dropped from the tree.
						CheckStackingLinkage(this.pluginType, grandchild.pluginType, null, null);
						childrenList.Insert(i_index+1, grandchild);
					}
					catch {}
					// Always remove it.
					p.childrenList.RemoveAt(p.childrenList.Count-1);
					reordering++;
				}
			}
			catch(System.Exception exc)
			{
				throw exc;
			}
			finally
			{
				// Runs even when reattaching fails: events are switched back on, and the child at
				// i_index is always removed. At this point it is still p, because the
				// grandchildren were all inserted after it.
				ExecContext.CurrentContext.DisableEvents = false;
				childrenList.RemoveAt(i_index);
			}
		}
		#endregion

		#region  Method to collect to protocol type plugin native software restore packages.
		/// <summary>
		/// <p>Method which adds the default error restore package to the i_packageList package list.</p>
		/// </summary>
		public void AddValdelinErrorPackageToList(ArrayList i_packageList)
		{
			// The path is made absolute before the duplicate check, so the same package given
			// through different relative forms is added only once.
			string ixstackErrorPackage = Path.GetFullPath(Path.Combine(Services.dataPath,"valdelinError/valdelinError.tar"));
			if(!i_packageList.Contains(ixstackErrorPackage))
				i_packageList.Add(ixstackErrorPackage);
		}
		/// <summary>
		/// <p>Method which adds the default range restore package to the i_packageList package list.</p>
		/// </summary>
		public void AddRangesPackageToList(ArrayList i_packageList)
		{
			// Add the name of a package to be used to restore the dod.
			string rangesPackage = Path.GetFullPath(Path.Combine(Services.dataPath,"ranges/ixranges.tar"));
			if(!i_packageList.Contains(rangesPackage))
				i_packageList.Add(rangesPackage);
		}
		StackElementPluginSkeleton.PluginInfo 
			createInfo(IPluginInfo i_srcInfo)
		{
			var o_cinfo = new PluginInfo();
			// basic info
			o_cinfo.sourceLocation = i_srcInfo.SourceLocation;
			o_cinfo.version = i_srcInfo.Version;
			o_cinfo.type = i_srcInfo.Type;
			o_cinfo.name = i_srcInfo.Name;
			o_cinfo.pluginClass = i_srcInfo.Class;

			foreach(ICardPluginInfo cpi in i_srcInfo.CompatibleCards)
			{
				var cpInfo = new CardPluginInfo();
				cpInfo.name = cpi.name;
				cpInfo.type = cpi.type;

				o_cinfo.compatibleCards.Add(cpInfo);
			}
			return o_cinfo;
		}

		/// <summary>
		/// A candidate must be allowed on the port group, must be able to stack onto the current
		/// parent, and must be able to take this plugin beneath it. Any exception from these checks
		/// excludes the candidate without reporting.
		/// </summary>
		protected override void InsertBeforeCandidates_impl(out PluginInfoList o_candidates)
		{
			// All stack element plugins
			IPluginInfo[] stackElementPlugins =
				Services.plugin_directory_service._StackElementPluginInfo("Type=.*");

			// Parent
			StackElementPlugin parent = (StackElementPlugin)GetAncestor(typeof(StackElementPlugin));
			o_candidates = new PluginInfoList();

			// if no parent then no stacking should be possible
			if(parent != null)
			{
				// Go through all known plugins.
				foreach(IPluginInfo p in stackElementPlugins)
				{
					try
					{
						// They are at least applicable to the Port Group
						CheckSupportedCardsAndPlugins(p.Type, getPortGroupInterface());
						// We can stack onto the parent
						CheckStackingLinkage(parent.pluginType, p.Type, null, null);
						// This plugin can go under the candidate
						CheckStackingLinkage(p.Type, pluginType, null, null);
						// Return this as a valid candidate
						var cp = createInfo(p);
						o_candidates.Add(cp);
					}
					catch (Exception) 
					{
						// No match.
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// <p>Method that checks if this plugin may be stacked in the given port group.</p>
		/// <p>The default implementation writes the stack base and this plugin to the console
		/// and accepts.</p>
		/// </summary>
		public virtual bool CheckStackAssociates(PortGroupInterface i_pgInterface, out string o_errorId, out object[] o_errorParams)
		{
			// Only logs to the console; the default always authorizes.
			var anc = i_pgInterface.GetStackBase();
			Console.WriteLine("CheckStackAssociates: base {0} id={1}, plugin {2} id={3}",
				(anc == null) ? "null" : anc.pluginType,
				(anc == null) ? 0 : anc.objectId,
				this.pluginType, this.objectId);
			o_errorId = null;
			o_errorParams = null;
			return true;
		}



		/// <summary>
		/// <p>Method that verifies that the given port group supports this plugin.</p>
		/// </summary>
		public static void CheckSupportedCardsAndPlugins(string i_pluginType, PortGroupInterface i_pgInterface)
		{
			CheckSupportedCardsAndPlugins(i_pluginType, i_pgInterface, null);
		}
		
		/// <summary>
		/// Reports whether the list yields no element; it does not read Count.
		/// </summary>
		private static bool isEmptyIList(IList i_IList)
		{
			foreach(object o in i_IList) return false ;
			return true ;
		}


		/// <summary>
		/// <p>Method that verifies that the given port group supports this plugin.</p>
		/// </summary>
		public static void CheckSupportedCardsAndPlugins(string i_pluginType, PortGroupInterface i_pgInterface, ValidationException i_vInfo)
		{
			// Requires a port group; the Verifier and the candidate search pass
			// getPortGroupInterface(), which may be null.
			Assert.Verify(i_pgInterface != null, i_pluginType + " StackElementPlugin has no PortGroupInterface");

			// Verify that the plugin is supported by the portgroup

			// Verify protocols
			IList pluginTypesSupportedByPortGroup = i_pgInterface.GetSupportedPlugins();	
			// An empty supported-plugin list on the port group means every plugin type is
			// accepted.
			if(pluginTypesSupportedByPortGroup.Count != 0)
			{
				if(!pluginTypesSupportedByPortGroup.Contains(i_pluginType))
				{
					string s = "";
					string supported = "";
					foreach(string str in pluginTypesSupportedByPortGroup)
					{
						supported +=""+s+"'"+str+"'";
						s = ",\n";
					}
					string errorid = "Valdelin.StackElementPlugin.PluginNotSupportedByApplication";
					if(i_vInfo != null) {
						i_vInfo.Add(i_pluginType, errorid, new object[] { i_pluginType, supported });
					}
					else
						throw new ServerException(errorid, new object[] { i_pluginType, supported });
				}			
			}
			
			// Verify cards
			
			// Verify that the card type is supported by the plugin
			IPluginInfo pluginInfo = DirectoryInfoForType(i_pluginType);
			// When the plugin declares no supported cards, all card checks are skipped, and so is
			// the port group's own card list.
			if( pluginInfo.supportedCards.Length > 0 )
			{
				// The card type is supported by the portgroup
				IList cardTypesSupportedByPortGroup = i_pgInterface.GetSupportedCards();

				// Every port must pass both card checks. When i_vInfo is given, each failing port
				// adds an error and the loop continues. Without it, the first failure throws.
				foreach(PortDescription pd in i_pgInterface.GetPortDescriptions())
				{
					// ---- Plugin Supported ----
					// Verify that the plugin claims to support each interface
					bool isSupported= false;

					// see if any of the plugin's supported card names matches the
					// card on this interface.
					foreach(ISupportedCardInfo ec in pluginInfo.supportedCards)
					{
						if(ec.type == pd.cardTypeName)
						{
							isSupported = true;
							break;
						}
					}

					if(!isSupported)
					{// unsupported plugin
						string s = "";
						string supported = "";
						foreach(ISupportedCardInfo ec in pluginInfo.supportedCards)
						{
							supported += "" + s + "'"+ ec.type+"'";
							s = ",\n";
						}
						string errorid = "Valdelin.StackElementPlugin.CardNotSupported";
						if(i_vInfo != null) {
							i_vInfo.Add(i_pluginType, errorid, 
								new object[] { i_pluginType, pd.cardTypeName, pd.uniquePortId, supported });
						}
						else
							throw new ServerException(errorid, 
								new object[] { i_pluginType, pd.cardTypeName, pd.uniquePortId, supported });
					}

					// ---- Port Group Interface Supported ----
					bool isEmpty = isEmptyIList(cardTypesSupportedByPortGroup);
					if(!isEmpty)
					{
						// The portgroup claims it supports 1 or more cards, so we need
						// check all of them
						foreach(string s in cardTypesSupportedByPortGroup)
						{
							if( s == pd.cardTypeName )
							{
								isEmpty = true;
								break;
							}
						}
					}
					if(!isEmpty)
						{// card not among supported cards for a project
							string s = "";
							string cards = "";
							foreach(string cType in cardTypesSupportedByPortGroup)
							{
								cards += "" + s + "'"+ cType+"'";
								s = ",\n";
							}
							string errorid = "Valdelin.StackElementPlugin.CardNotSupportedByApplication";
							if(i_vInfo != null) {
								i_vInfo.Add(i_pluginType, errorid,
									new object[] { i_pluginType, pd.cardTypeName, pd.uniquePortId, cards });
							}
							else
								throw new ServerException(errorid,
									new object[] { i_pluginType , pd.cardTypeName, pd.uniquePortId, cards });
						}
				}
			}
		}

		/// <summary>
		/// get a map of interface <-> maximum number of interfaces allowd on the interface.
		/// </summary>
		/// <returns></returns>
		public Hashtable GetMaxInterfacesPerPort()
		{

			Hashtable intfHash = new Hashtable();
			var info = DirectoryInfoForType(pluginType);
			foreach(var cpi in info.supportedCards)
			{
				// If several supported-card entries share a type, the last one wins.
				intfHash[cpi.type] = cpi.maxInterfaces;
			}
			return intfHash;
		}

		private static void recordOrThrowError(ValidationException io_vInfo, string i_origin, string i_errid, params object[] i_args)
		{
			// Without a ValidationException the first error throws; with one, errors accumulate
			// under i_origin.
			if(io_vInfo == null)
			{
				throw new ServerException(i_errid, i_args);
			}
			else
			{
				io_vInfo.Add(i_origin, i_errid, i_args);
			}
		}

		/// <summary>
		/// Check if 'inductee' is a valid inductee under 'below', which 
		/// is where it will be added in a stack.
		/// </summary>
		/// <param name="i_below">pluginType of the plugin for consideration, or null</param>
		/// <param name="i_inductee">The plugin that wants to stack onto 'below'</param>
		/// <param name="i_aboveList">List of plugins for which the below plugin is predestined, or null.</param>
		/// <param name="io_vInfo">Optional validation exception that will be collected if 
		/// 'below' + 'inductee' is an invalid combination. If no validation is passed, then a server fatal
		/// is generated.</param>
		public static void CheckStackingLinkage(string i_below, string i_inductee, string[] i_aboveList, ValidationException io_vInfo)
		{
			// A null inductee always passes, and a null i_below skips all checks. i_aboveList is
			// not read.
			if(i_inductee == null) return; // Nothing to verify

			IPluginInfo inductee = DirectoryInfoForType(i_inductee);

			if(i_below != null)
			{
				string[] goodBase = null;

				// "Root" provides no base styles, so an inductee stacks onto Root only if its own
				// canUseBaseStyles names "Root".
				if(i_below == "Root") {
					goodBase = new string[] { };
				}
				else
				{
					IPluginInfo belowInfo = DirectoryInfoForType(i_below);

					// Accept 'below' - if the 'below' tells that it provides base styles that are acceptable
					// to us.
					goodBase  = belowInfo.canProvideBaseStyles;
				}
				// With this error-injection tag, the base styles are replaced by names no plugin
				// uses, so every check fails unless the inductee lists the below type itself.
				if(Services.HasErrorInjectionTag("StackElementPlugin.GenerateUnmatchableBaseStyles"))
				{
					goodBase = new string[] {
						"UnitTest_Generated_Unmatchable_BaseStyle_1",
						"UnitTest_Generated_Unmatchable_BaseStyle_2"};
				}
				// The inductee is accepted if one of its usable base styles is the below plugin's
				// type name itself, or one of the base styles the below plugin provides. The first
				// match returns.
				foreach(string ipName in inductee.canUseBaseStyles)
				{
					if(ipName == i_below)
						return;
					foreach(string s in goodBase)
					{
						if(ipName == s)
							return;
					}
				}

				string format = "BaseStyles provided by base plugin '{0}' are: [ {1} ]\r\n" +
					"BaseStyles usable by the stacked plugin '{2}' are: [ {3} ]\r\n";

				string formattedError = 
					string.Format(format,
					i_below, string.Join(",", goodBase),
					i_inductee, string.Join(",", inductee.canUseBaseStyles));

				// Reached only when nothing matched. The failure is either collected into io_vInfo
				// or thrown, depending on whether io_vInfo is null.
				recordOrThrowError(io_vInfo, i_inductee, 
					"Valdelin.StackElementPlugin.StackingOperationNotAllowed",
					formattedError);
			}
		}
		/// <summary>
		/// <p>Method that returns the port group for a stack. Can return null.</p>
		/// </summary>
		protected PortGroupInterface getPortGroupInterface()
		{
			return (PortGroupInterface)GetAncestor(typeof(PortGroupInterface));
		}

		private static string makeid()
		{
			// A Guid string is 36 characters, 32 hex digits and 4 hyphens. Swapping each hyphen
			// for '.' keeps the length at 36, which the id-changing check requires. For example,
			// "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx" becomes
			// "xxxxxxxx.xxxx.xxxx.xxxx.xxxxxxxxxxxx".
			return Stringx.RegexReplace("-", ".", System.Guid.NewGuid().ToString());
		}

		/// <summary>
		/// <p>Verifies card and plugin support and the stack associates of this plugin.</p>
		/// </summary>
		protected override void Verifier(eValidateMode i_mode, Hashtable i_context, ValidationException i_vInfo)
		{
			// Card and plugin support errors are collected, not thrown, because i_vInfo is passed.
			// The stack-associates failure is also added to i_vInfo.
			base.Verifier(i_mode, i_context, i_vInfo);
			CheckSupportedCardsAndPlugins(pluginType, getPortGroupInterface(), i_vInfo);
			string errid = null;
			object[] args = null;
			bool authorized = CheckStackAssociates(getPortGroupInterface(), out errid, out args);
			if(!authorized)
			{
				i_vInfo.Add(pluginType, errid, args);
			}
		}

		/// <summary>
		/// Rejects any internal stack element id that is not exactly 36 characters long. The
		/// exception is thrown from the Changing event, so the property keeps its old value.
		/// </summary>
		private void StackElementPlugin_EventInternalStackElementIdChanging(object i_sender, ValueChangeEvent i_event)
		{
			string newId = (string)i_event.NewValue;
			if(newId.Length != 36)
			{
				throw new ServerException("Valdelin.StackElementPlugin.IllegalInternalStackElementId",
					new object[] { newId });
			}
		}

		#region Class
		private class myChildrenList : MAIStackElementPluginList
		{
			public myChildrenList(Schema i_schema, ServerObjectBase i_parent) :
			base(i_schema, i_parent)
			{
			}
			public override void Insert(int index, ServerObjectBase i_value)
			{	
				_chkBase(i_value);
				base.Insert(index, i_value);
			}

			private static string plugindescription(StackElementPlugin i_plugin)
			{
				// An empty comment gives just "(type)"; otherwise the result is "comment (type)".
				string s = (i_plugin.comment.Length == 0) ? "" : i_plugin.comment + " ";
				s += "(" + i_plugin.pluginType + ")";
				return s;
			}
			/// <summary>
			/// Check that the inserted plugin may be stacked onto the owner of this list.
			/// </summary>
			private void _chkBase(ServerObjectBase i_node)
			{
				Assert.Verify(i_node is StackElementPlugin, 
					"Element introduced into pluginlist not a StackElementPlugin");
				StackElementPlugin o_stackPlugin = (StackElementPlugin)i_node;

				string pluginType = o_stackPlugin.pluginType;
				StackElementPlugin parent = (StackElementPlugin)Container;

				// Without a port group, for instance while a stack is built during import, no
				// check runs here. The Verifier checks the whole stack later.
				PortGroupInterface pgi = parent.getPortGroupInterface();
				// pgi == null is a special case when we are adding plugins at
				// import stage, where we recursively build up the whole stack
				// using PortGroup.packageRootElement_property setter to set the portgroup
				// after having instantiate the stack.

				// The check will be performed once on the whole stack at once
				// using a ValidationException.
	
				if(pgi == null)
					return;

				// Throws at insertion time, because no ValidationException is passed.
				CheckStackingLinkage(parent.pluginType, pluginType, null, null);

				// Check here as well, so that the error message is raised at insertion.
				string errid; object[] args;
				var authorized = o_stackPlugin.CheckStackAssociates(pgi, out errid, out args);
				if(!authorized)
				{
					throw new ServerException(errid, args);
				}
			}
		}
		#endregion
	}
}
