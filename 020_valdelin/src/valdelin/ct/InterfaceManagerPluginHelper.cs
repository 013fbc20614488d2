/*
 * Turns plugin lifecycle steps into interface-manager XML directives, one per port description in
 * the "PortGroup" entry of the context, and hands each batch to IMExecutive.ApplyIMDirectives.
 * Every directive carries a protocol-id taken from the plugin's stacking id prefix for that
 * context, so load, start, configuration, stop and unload address the same protocol instance. The
 * error header that every method uses is set only in imh_LoadPlugin, so on a fresh instance it is
 * null until that call runs.
 */
using System.Collections;

namespace valdelin.ct
{
	public class InterfaceManagerPluginHelper
	{
		private string m_errorHeader;

		/// <summary>
		/// Delegates entirely to the plugin, so every lifecycle step gets the same id as long as
		/// the plugin returns the same prefix for the context.
		/// </summary>
		private string
		pluginInstanceId(StackElementPlugin i_plugin,
			Hashtable i_context)
		{
			return i_plugin.im_ProvideIdPrefixForStacking(i_context);
		}

		public virtual void 
		imh_LoadPlugin(
			StackElementPlugin i_plugin,
			Hashtable i_context,
			string protocolType,
			string stackingPrefixId,
			string lowerLayerId)
		{
			// For example, a protocolType of "BGP" gives the header "BGPPlugin".
			m_errorHeader = protocolType + "Plugin";

			ArrayList sentDirList	= new ArrayList();

			// The context must hold a PortGroupInterface under "PortGroup"; without one the cast
			// yields null and the loop below throws.
			PortGroupInterface pGroup =
				(PortGroupInterface)i_context["PortGroup"];

			string protoType = protocolType;

			foreach(PortDescription portDesc in pGroup.GetPortDescriptions())
			{
				IMExecutive.IMDirective IMdirective = null;

				string lowLayerId = lowerLayerId;
		
				IMdirective = new IMExecutive.IMDirective(
					m_errorHeader,portDesc,"ixim-load-protocol");
        
				IMdirective.addTagLn("protocol-id",
					pluginInstanceId(i_plugin,i_context));

				IMdirective.addTagLn("protocol",protoType);

				// The lower-layer-id tag is added only when a lower layer id is given.
				if(lowLayerId != null)
				{
					IMdirective.addTagLn("lower-layer-id",lowLayerId.ToString());
				}

				// The return value of wrapRequestTag is what gets collected; the directive object
				// itself is then discarded.
				sentDirList.Add(IMdirective.wrapRequestTag());

				IMdirective = null;
			}

			// All directives are applied together after the loop, so an exception while building
			// any one of them means none are applied.
			IMExecutive.ApplyIMDirectives(i_context,sentDirList);
		}


		public virtual void
		imh_StartPlugin(
			StackElementPlugin i_plugin,
			Hashtable i_context)
		{
			ArrayList sentDirList = new ArrayList();

			PortGroupInterface pGroup =
				(PortGroupInterface)i_context["PortGroup"];

			// Should be only one port group
			foreach(PortDescription portDesc in pGroup.GetPortDescriptions())
			{
				IMExecutive.IMDirective IMdirective =
					new IMExecutive.IMDirective(
					m_errorHeader,portDesc,"ixim-start-protocol");

				IMdirective.addTagLn("protocol-id",
					pluginInstanceId(i_plugin,i_context));

				sentDirList.Add(IMdirective.wrapRequestTag());

				IMdirective = null;
			}

			IMExecutive.ApplyIMDirectives(i_context,sentDirList);
		}

		public virtual void
		imh_SendConfigurationCommands(
			StackElementPlugin i_plugin,
			string im_commandTag,
			Hashtable i_context,
			string i_xpathExcludedProperties,
			ServerObjectBase i_node)
		{
			ArrayList sentDirList = new ArrayList();

			// A null or empty exclusion falls back to excluding internalStackElementId nodes at
			// any depth.
			if(i_xpathExcludedProperties==null || i_xpathExcludedProperties.Length==0)
			{
				i_xpathExcludedProperties = "//internalStackElementId";
			}

			PortGroupInterface pGroup =
				(PortGroupInterface)i_context["PortGroup"];

			// Should be only one port group
			foreach(PortDescription portDesc in pGroup.GetPortDescriptions())
			{
				IMExecutive.IMDirective IMdirective =
					new IMExecutive.IMDirective(
					m_errorHeader,portDesc,"ixim-pass");

				IMdirective.addTagLn("protocol-id",
					pluginInstanceId(i_plugin,i_context));
        
				// The node's property values are written between <batch> and </batch> using
				// im_commandTag, minus whatever the XPath excludes.
				IMdirective.addLn("<batch>");
			
				IMdirective.addPropertyNodeValues(
					i_node,
					im_commandTag,
					i_xpathExcludedProperties);
        
				IMdirective.addLn("</batch>");

				sentDirList.Add(IMdirective.wrapRequestTag());

				IMdirective = null;
			}
						
			IMExecutive.ApplyIMDirectives(i_context,sentDirList);
		}

		public virtual void 
		imh_StopPlugin(StackElementPlugin i_plugin,
			Hashtable i_context)
		{
			ArrayList sentDirList = new ArrayList();

			PortGroupInterface pGroup =
				(PortGroupInterface)i_context["PortGroup"];

			// Should be only one port group
			foreach(PortDescription portDesc in pGroup.GetPortDescriptions())
			{
				IMExecutive.IMDirective IMdirective = null;
        
				IMdirective = new IMExecutive.IMDirective(
					m_errorHeader,portDesc,"ixim-stop-protocol");

				IMdirective.addTagLn("protocol-id",
					pluginInstanceId(i_plugin,i_context));

				sentDirList.Add(IMdirective.wrapRequestTag());

				IMdirective = null;
			}

			IMExecutive.ApplyIMDirectives(i_context,sentDirList);
		}

		public virtual void 
		imh_UnLoadPlugin(StackElementPlugin i_plugin,
			Hashtable i_context)
		{
			ArrayList sentDirList = new ArrayList();

			PortGroupInterface pGroup =
				(PortGroupInterface)i_context["PortGroup"];

			// Should be only one port group
			foreach(PortDescription portDesc in pGroup.GetPortDescriptions())
			{

				IMExecutive.IMDirective IMdirective =
					new IMExecutive.IMDirective(
					m_errorHeader,portDesc,"ixim-unload-protocol");

				IMdirective.addTagLn("protocol-id",
					pluginInstanceId(i_plugin,i_context));

				sentDirList.Add(IMdirective.wrapRequestTag());

				IMdirective = null;
			}

			IMExecutive.ApplyIMDirectives(i_context,sentDirList);
		}
	}
}
