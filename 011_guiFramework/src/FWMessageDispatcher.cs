/*
 * Delivers string commands with arguments to modules held in an OrderedMap keyed by module Guid.
 * Send targets one module and returns its reply, and Broadcast calls every module in map order.
 * All calls are moved to the framework form's thread first, so modules always receive OnMessage on
 * that thread. A null sender is reported to receivers as Guid.Empty.
 */
using System;
using System.Windows.Forms;
using guiFramework.shared.framework;
using guiFramework.shared.module;

namespace guiFramework
{
	public class FWMessageDispatcher:IMessageDispatcher
	{
		public FWMessageDispatcher(GuiFrameworkForm i_framework,OrderedMap i_Modules)
		{
			m_framework = i_framework;
			m_Modules = i_Modules;
		}

		#region IMessageDispatcher Members

		public bool HasModule(Guid i_ModuleId)
		{
			if (m_framework.InvokeRequired)
			{
				Delegate_HasModule sd = new Delegate_HasModule(HasModule);
				object[] args = new object[1] {i_ModuleId};		
				return (bool)(m_framework.Invoke(sd, args));
			}
			else
				return (m_Modules[i_ModuleId] != null);
		}

		public object Send(IModule Sender,Guid ReceiverModuleId,String sCommand,params object[] Args)
		{
			if (m_framework.InvokeRequired)
			{
				SendDelegate sd = new SendDelegate(Send);
				// Args goes in as a single element, so when Invoke calls Send again, the params
				// array arrives unchanged instead of being spread out.
				object[] args = new object[]{Sender,ReceiverModuleId,sCommand,Args};		
				return m_framework.Invoke(sd, args);
			}
			else
			{
				object ret = null;
				// This runs on the UI thread already, so HasModule answers directly. An unknown
				// receiver makes Send return null.
				if (HasModule(ReceiverModuleId) == true)
				{
					IModule receiver = (IModule)m_Modules[ReceiverModuleId];
					if (Sender != null)
						ret = receiver.OnMessage(Sender.GetId(),sCommand,Args);
					else
						ret = receiver.OnMessage(Guid.Empty,sCommand,Args);
				}
				return ret;
			}
		}
		
		public void Broadcast(IModule Sender,String sCommand,params object[] Args)
		{
			if (m_framework.InvokeRequired)
			{
				BroadcastDelegate sd = new BroadcastDelegate(Broadcast);
				object[] args = new object[]{Sender,sCommand,Args};		
				m_framework.Invoke(sd, args);
			}
			else
			{
				// Walks the framework's module map by position and looks each module up through
				// its key. The sender receives its own broadcast too.
				for(int i = 0; i < m_framework.m_Modules.Count; i++)
				{
					IModule receiver = m_framework.m_Modules[m_framework.m_Modules.GetKeyAt(i)] as IModule;
					if (Sender != null)
						receiver.OnMessage(Sender.GetId(),sCommand,Args);
					else
						receiver.OnMessage(Guid.Empty,sCommand,Args);
				}
			}
		}

		#endregion

		private delegate bool Delegate_HasModule(Guid i_ModuleId);
		private delegate object SendDelegate(IModule Sender,Guid ReceiverModuleId,String sCommand,params object[] Args);
		private delegate void BroadcastDelegate(IModule Sender,String sCommand,params object[] Args);

		private volatile OrderedMap	m_Modules;
		private GuiFrameworkForm m_framework;
	}
}
