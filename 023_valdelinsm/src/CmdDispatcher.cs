/*
 * Turns each stack-manager command into work on the plugin's remote test model, tree and view, and
 * shows any ClientException in a message box instead of letting it escape. Most handlers flush the
 * current view before talking to the server, then refresh the tree or view afterwards so the UI
 * matches the model. Save, open, import, export and append move the test or single nodes to and
 * from XML files, and m_file records the path that a plain Save writes to. Configure and
 * deconfigure run through session callbacks that set m_configured, which the configured-properties
 * command reads later.
 */
#region Using directives

using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

using valdelin.clcs;
using valdelin.sm;
using valdelin.sm.tools;
using guiFramework.shared.framework;
using DevExpress.XtraTreeList;

#endregion

namespace valdelin.sm
{
	internal class CmdDispatcher
    {	
        /// <summary>
        /// Switches on renaming in the shared tree control once, when the dispatcher is built, so
        /// OnRename can later put a node into edit mode.
        /// </summary>
        internal CmdDispatcher(StackManagerPlugin i_plugin)
        {
			m_plugin = i_plugin;
			m_configured = false;
			ITreeControl treeControl = m_plugin.TreeContext.ITreeControl;
			treeControl.EnableRename = true;
        }		

		internal void OnAssignPorts(ICommand i_command)
		{
			try 
			{
				// The port dialog is modal, so the hardware list below is repopulated only after
				// the user closes it; with no current view there is nothing to repopulate.
				PortSelectDlg dlg = new PortSelectDlg(m_plugin.RemoteContext.Test);
				dlg.ShowDialog();
				dlg.Dispose();

				PortGroupView view = m_plugin.ViewContext.CurrentView;

				if (view != null) 
				{
					view.PopulateHardware();
				}
			}
			catch (System.StackOverflowException e)
			{
				MiscUtil.ShowException(null, e);
			}
			catch (ClientException exception) 
			{
				MiscUtil.ShowException(null, exception);
			}
		}

		internal void OnAddGroup(ICommand i_command)
		{
			try 
			{
				using (new WaitCursor(m_plugin.ViewContext.TopLevelControl))
				{
					// Nothing happens unless a category is selected in the tree, because the new
					// group is filed under that category.
					if (m_plugin.TreeContext.SelectedCategory != null)
					{
						GenericTestModel.PortGroup_List	groupList	= m_plugin.RemoteContext.Test.portGroupList;
						PortGroup		newGroup	= null;

						newGroup = PortGroup._Create(m_plugin.RemoteContext.Context);
						// The group joins the list before it is named, so assignUniqueGroupName
						// sees it among the existing groups and must skip it by reference.
						groupList.Add(newGroup);

						// 'stack' is the only mandatory property, creation by hand is required.
						if (newGroup.stack == null) 
						{
							newGroup.stack = EthernetPlugin._Create(m_plugin.RemoteContext.Context);
						}

						newGroup.name = "New Group";

						assignUniqueGroupName(newGroup);
						newGroup.category = m_plugin.TreeContext.SelectedCategory;

						AppConfig.SetGlobalModified();

						// Sync with server
						m_plugin.RemoteContext.Context.SyncAll();

						// Add node to the tree control
						m_plugin.TreeContext.Add(newGroup);
						// Change to new group
						m_plugin.ViewContext.Select(newGroup, newGroup.stack);
					}			
				}
			}
			catch (ClientException exception) 
			{
				MiscUtil.ShowException(null, exception);
			} 
        }

		internal void OnRename(ICommand i_command)    
		{
			try 
			{
				ITreeControl treeControl = m_plugin.TreeContext.ITreeControl;

				// Only the selected node is edited; it is made editable first, because BeginEdit
				// follows directly on the same node.
				ITreeNode treeNode = treeControl.SelectedNode1;
				treeNode.Editable = true;
				treeNode.BeginEdit();
			}
			catch (ClientException exception) 
			{
				MiscUtil.ShowException(null, exception);
			}
        }
		
		internal void OnValidate(ICommand i_command)
		{
			try 
			{
				using (new WaitCursor(m_plugin.ViewContext.TopLevelControl))
				{
					GC.Collect();

					m_plugin.ViewContext.View.Focus(); 
					m_plugin.ViewContext.Flush();
					// The success box below is shown only when validation throws no
					// ClientException, since the catch returns early.
					m_plugin.RemoteContext.Test._Validate(XProtocolObject.eValidateMode.kDefaultValidation);
				}
			}
			catch (ClientException exception) 
			{
				MiscUtil.ShowException(null, exception);
				return ;
			}

			string appTitle			= ResourceConfig.String("res.AppTitle");
            string msgValidateOK	= ResourceConfig.String("res.ConfigValidateOK");

            MessageBox.Show(null, msgValidateOK,
                appTitle, 
                MessageBoxButtons.OK, 
                MessageBoxIcon.Information);
		}
	
		internal void OnConfig(ICommand i_command)
		{
			try
			{
				using (new WaitCursor(m_plugin.ViewContext.TopLevelControl))
				{
					GC.Collect();

					m_plugin.ViewContext.View.Focus(); 
					m_plugin.ViewContext.Flush();
				
					// The call returns before the outcome is known; configExceptionHandlerCallBack
					// receives the result and sets m_configured only on success.
					m_plugin.RemoteContext.Session.ConfigureTest(  
						new ArgumentsCallback(configExceptionHandlerCallBack)  
						);
				}
			}
			catch (ClientException exception)
			{
				MiscUtil.ShowException(null, exception);
				return ;
			}
		}
	
		internal void OnDeconfig(ICommand i_command)
		{
			try 
			{
				using (new WaitCursor(m_plugin.ViewContext.TopLevelControl))
				{
					GC.Collect();

					// Remote any cached ARP table
					GenericTestModel.PortGroup_List	groupList	= m_plugin.RemoteContext.Test.portGroupList;
					// Every group's ARP cache is refreshed before the test is deconfigured.
					foreach (PortGroup group in groupList)
					{
						group.ForceARPCacheRefresh();
					}

					m_plugin.RemoteContext.Session.DeconfigureTest(  
						new ArgumentsCallback(deconfigExceptionHandlerCallBack)  
						);
				}
			}
			catch (ClientException exception)
			{
				MiscUtil.ShowException(null, exception);
			}
		}
	
		internal void OnSaveAs(ICommand i_command)
		{
			StreamWriter		stream	= null;
			try
			{
				m_plugin.ViewContext.View.Focus(); 
				m_plugin.ViewContext.Flush();

				SaveFileDialog dlg = new SaveFileDialog ();
				// Only one file type is offered, and DefaultExt with AddExtension appends ".ixn"
				// when the user types a name without an extension.
				dlg.Filter			= "Ixlevik network configuration (*.ixn)|*.ixn";
				dlg.AddExtension	= true;
				dlg.CheckFileExists	= false;
				dlg.DefaultExt		= "ixn";
				if (dlg.ShowDialog () == DialogResult.OK)
				{
					string	data	= "";
					stream = File.CreateText(dlg.FileName);
					// The test takes the file's base name before serialisation, so the saved XML
					// carries the new name; for "C:\cfg\lab1.ixn" the name becomes "lab1".
					m_plugin.RemoteContext.Test.name = Path.GetFileNameWithoutExtension(dlg.FileName);
					m_plugin.RemoteContext.Test._GetXml(XProtocolObject.eSerializationDepth.kDeep, true, ref data );
					stream.Write(data);
				
					AppConfig.ClearGlobalModified();
					// From here on, Save writes to this path without asking.
					m_file = dlg.FileName;
				}
			}
			catch (ClientException exception)
			{
				MiscUtil.ShowException(null, exception);
			}
            catch (Exception exception)
            {
                MiscUtil.ShowException(null, exception);
            }
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			}
		}

		internal void OnSave(ICommand i_command)
		{
			// With no path yet (fresh start, or an opened .its file), Save falls back to Save As,
			// which fills m_file when the user confirms.
			if (m_file.Length == 0)
			{
				OnSaveAs(i_command);
				return;
			}
			StreamWriter		stream	= null;
			try
			{
				string	data	= "";
				// CreateText replaces any existing file; the stream is closed in finally even if
				// serialisation throws.
				stream = File.CreateText(m_file);
				m_plugin.RemoteContext.Test.name = Path.GetFileNameWithoutExtension(m_file);
				m_plugin.RemoteContext.Test._GetXml(XProtocolObject.eSerializationDepth.kDeep, true, ref data);
				stream.Write(data);
				
				AppConfig.ClearGlobalModified();
			}
			catch (ClientException exception)
			{
				MiscUtil.ShowException(null, exception);
			}
            catch (Exception exception)
            {
                MiscUtil.ShowException(null, exception);
            }
			finally
			{
				if (stream != null)
				{
					stream.Close();
				}
			}
		}

		internal void OnOpen(ICommand i_command)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "Ixlevik network configuration (*.ixn)|*.ixn|IxApplifier configuration (*.its)|*.its|All files (*.*)|*.*";
			if (dlg.ShowDialog () == DialogResult.OK)
			{
				StreamReader		stream	= null;
				try
				{
					using (new WaitCursor(m_plugin.ViewContext.TopLevelControl))
					{
						m_plugin.ViewContext.Flush();

						// Open 'its' configuration using some conversion rules. 
						String its = Path.GetExtension(dlg.FileName);
						// The extension is compared case-sensitively, so only a lowercase ".its"
						// goes through the import path; anything else is read as native XML.
						if (its == ".its") 
						{
							GenericTestModel.StringVector log = new GenericTestModel.StringVector();
							stream = File.OpenText(dlg.FileName);
							String[] its_cfg = {stream.ReadToEnd()};
 							// Conversion notes come back through log; when there are any, a
 							// non-modal dialog lists them so the main window stays usable.
 							m_plugin.RemoteContext.Test.ImportItsConfig(its_cfg[0], ref log);
							if (log.Count > 0) 
							{
								String[] msgs = new String[log.Count];

								log.CopyTo(msgs);
								ItsConvResultsDlg rd = new ItsConvResultsDlg(msgs);
								// Use Show to let the user update the history collection 
								// when he clicks on the 'History' button.
								rd.Show();
							}
						}
						// Open default configuration type.
						else 
						{
							stream = File.OpenText(dlg.FileName);
							string typeIxn = "Unknown";
							string strData = stream.ReadToEnd();
							// A file that begins with a comment header is rejected. The text
							// between the first '=' and the first "</" names its type:
							// "<Comment>type=Foo</Comment>" gives equalPos 13 and closePos 17, so
							// Substring(14, 3) is "Foo". Without both markers in that order, the
							// type stays "Unknown". The thrown exception reaches the catch below
							// and is shown to the user.
							if (strData.StartsWith("<Comment>"))
							{
								int equalPos = strData.IndexOf('=');
								int closePos = strData.IndexOf("</");
								if (equalPos > 0 && closePos > equalPos)
								{
									typeIxn = strData.Substring(equalPos + 1, closePos - equalPos - 1);
								}
								string message = String.Format("Unable to apply {0} configuration to the {1}.", typeIxn, "Test");
								throw new System.IO.FileLoadException(
									message,
									dlg.FileName);
							}
							m_plugin.RemoteContext.Test._SetXml(strData, false);
							// Only a native file that loads without an exception becomes the Save
							// target; an .its import leaves m_file unchanged.
							m_file = dlg.FileName;
						}
					}
				}
				catch (Exception exception)
				{
					// Every exception from reading or loading ends up here, and it is shown over
					// the active form.
					MiscUtil.ShowException(Form.ActiveForm, exception);
				}
				finally
				{
					if (stream != null)
					{
						stream.Close();
					}
					// This cleanup runs after success and failure alike: the cache is emptied, the
					// test and chassis config are invalidated, the test is renamed after the
					// chosen file, the tree is rebuilt, the selection is cleared and the modified
					// flag is reset.
					CachingMap.Empty();
					m_plugin.RemoteContext.Test._Invalidate();
					m_plugin.RemoteContext.Test.name = Path.GetFileNameWithoutExtension(dlg.FileName);
					m_plugin.RemoteContext.Test.chassisConfig._Invalidate();
                    m_plugin.TreeContext.RefreshRoot(true);
					m_plugin.ViewContext.Select(null);
					AppConfig.ClearGlobalModified();
				}
			}
		}

		internal void OnImport(ICommand i_command)
		{
			try 
			{
				// Import and export act on the selected tree object and do nothing when none is
				// selected.
				if (m_plugin.TreeContext.SelectedObject != null) 
				{
					DoImport(m_plugin.TreeContext.SelectedObject);
				}
			}
			catch (ClientException exception) 
			{
				MiscUtil.ShowException(null, exception);
			}
		}

		internal void OnAppend(ICommand i_command)
		{
			try 
			{
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.CheckFileExists	= true;
				dlg.Filter = "Ixlevik network configuration (*.ixn)|*.ixn|All files (*.*)|*.*";
				if (dlg.ShowDialog () == DialogResult.OK)
				{
					GenericTestModel.PortGroup_List	groupList	= m_plugin.RemoteContext.Test.portGroupList;
					// The appended group is created empty, added to the test's list, and then
					// filled from the file.
					PortGroup		newGroup	= PortGroup._Create(m_plugin.RemoteContext.Context);

					// Add the new group to the collection
					groupList.Add(newGroup);
					// Transfer data to the framed group
					TestServerUtil.ImportFromXml(newGroup, dlg.FileName);					

					// The name loaded from the file may clash with an existing group, so it gets a
					// numeric suffix when needed.
					assignUniqueGroupName(newGroup);

                    // Add node to the tree control
                    m_plugin.TreeContext.Add(newGroup);
				}
			}
			catch (ClientException exception) 
			{
				MiscUtil.ShowException(null, exception);
			}
			catch (Exception exception)
			{
				MiscUtil.ShowException(null, exception);
			}
		}

		internal void OnExport(ICommand i_command)
		{
			try 
			{
				if ( m_plugin.TreeContext.SelectedObject != null) 
				{
					DoExport(m_plugin.TreeContext.SelectedObject);
				}
			}
			catch (ClientException exception) 
			{
				MiscUtil.ShowException(null, exception);
			}
		}

		internal void DoExport(ClientObjectBase node) 
		{
			SaveFileDialog dlg = new SaveFileDialog ();
			dlg.Filter="Ixlevik network configuration (*.ixn)|*.ixn";
			if (dlg.ShowDialog () == DialogResult.OK)
			{
				// Writes only the given node and its content, not the whole test.
				TestServerUtil.ExportToXml(node, dlg.FileName, true);
			}
		}

		public void DoImport(ClientObjectBase node) 
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.CheckFileExists	= true;
			dlg.Filter = "Ixlevik network configuration (*.ixn)|*.ixn|All files (*.*)|*.*";
			if (dlg.ShowDialog () == DialogResult.OK)
			{
				try 
				{
					// The cache is emptied before the node is overwritten from the file.
					CachingMap.Empty();
					TestServerUtil.ImportFromXml(node, dlg.FileName);
				}
				catch (System.IO.FileLoadException exception)
				{
					// A FileLoadException gets a plain warning box using its own message; other
					// failures go through the common exception display.
					string	title	= ResourceConfig.String("res.ImportFailed");
					MessageBox.Show( 
						exception.Message, 
						title,
						MessageBoxButtons.OK, 
						MessageBoxIcon.Warning );
				}
				catch (ClientException exception)
				{
					MiscUtil.ShowException(null, exception);					
				}
				catch (Exception exception)
				{
					MiscUtil.ShowException(null, exception);
				}
				
				// The tree and view are refreshed whenever a file was chosen, even after a failed
				// import.
				m_plugin.TreeContext.RefreshRoot();
				m_plugin.ViewContext.RefreshView();
			}
		}	

		internal void OnProperties(ICommand i_command)
		{
			try 
			{
				// Only port groups have an IP viewer; for other selections the command does
				// nothing.
				if (m_plugin.TreeContext.SelectedObject is PortGroup) 
				{
					m_plugin.ViewContext.Flush();
					PortGroup group =  (PortGroup)m_plugin.TreeContext.SelectedObject;
                    IPViewerDlg ds = new IPViewerDlg(group);
					ds.ShowDialog();
				}
			}
			catch (ClientException exception) 
			{
				MiscUtil.ShowException(null, exception);
			}
		}

		internal void OnStartTest(ICommand i_command)
		{		
			try
			{
				// The view is focused and flushed before the test starts, the same order used by
				// validate, configure and save.
				m_plugin.ViewContext.View.Focus(); 
				m_plugin.ViewContext.Flush();
				m_plugin.RemoteContext.Session.StartTest();
			}
			catch (ClientException exception)
			{
				MiscUtil.ShowException(null, exception);
			}
		}

		internal void OnStopTest(ICommand i_command)
		{		
			try 
			{			
				m_plugin.ViewContext.Flush();
				m_plugin.RemoteContext.Session.StopTest();
			}
			catch (ClientException exception)
			{
				MiscUtil.ShowException(null, exception);
			}
		}
	
		internal void OnCancelTest(ICommand i_command)
		{		
			try
			{			
				// Cancel goes straight to the session without flushing the view.
				m_plugin.RemoteContext.Session.CancelTest();
			}
			catch (ClientException exception)
			{
				MiscUtil.ShowException(null, exception);
			}
		}

		internal void OnConfiguredProperties(ICommand i_command)
		{
			try 
			{
				if (m_plugin.TreeContext.SelectedObject is PortGroup) 
				{
					m_plugin.ViewContext.Flush();
					PortGroup pgDesign 		= (PortGroup)m_plugin.TreeContext.SelectedObject;
					PortGroup pgConfigured 	= null;
					// The session is invalidated before runningTest is read.
					m_plugin.RemoteContext.Session._Invalidate();
					
					// m_configured is true only after a configure callback arrived without an
					// exception and no deconfigure callback has come since; otherwise the warning
					// is shown.
					if (m_configured)
					{
						if(m_plugin.RemoteContext.Session.runningTest != null)
						{				
						
							GenericTestModel testModel 	= (GenericTestModel)m_plugin.RemoteContext.Session.runningTest;
							// The running test's groups are matched to the design group by name
							// only. The scan runs from the end, so when names repeat, the group
							// with the highest index is used.
							for (int portGroupIndex = testModel.portGroupList.Count-1; portGroupIndex >= 0; portGroupIndex--)
							{
								PortGroup portGroup = testModel.portGroupList[portGroupIndex];
								if (portGroup.name == pgDesign.name)
								{
									pgConfigured = portGroup;
									break;
								}
							}			

							IPViewerDlg ds = new IPViewerDlg(pgConfigured);
							ds.ShowDialog();
						}
						else
						{
							string sError = "Configuration has not been applied";
							MessageBox.Show(sError, 
											"Error", 
											MessageBoxButtons.OK, 
											MessageBoxIcon.Warning,
											MessageBoxDefaultButton.Button1);
						}
					}
					else
					{
						string sError = "Configuration has not been applied";
						MessageBox.Show(sError, 
										"Error", 
										MessageBoxButtons.OK, 
										MessageBoxIcon.Warning,
										MessageBoxDefaultButton.Button1);
					}
				}
			}
			catch (ClientException exception) 
			{
				MiscUtil.ShowException(null, exception);
			}
		}
	
		internal void OnRefresh(ICommand i_command)
		{
			try
			{
				if (m_plugin.RemoteContext.Connected) 
				{
					m_plugin.RemoteContext.Test._Invalidate();
					m_plugin.RemoteContext.Test._PrefetchAll();
				}
				m_plugin.TreeContext.RefreshRoot();	
			}
			catch (ClientException exception)
			{
				MiscUtil.ShowException(null, exception);
			}
        }

		internal void OnOk(ICommand i_command)
		{
			GC.Collect();

			m_plugin.ViewContext.View.Focus(); 

			// DialogResult is set before Close so the caller of the hosting form's dialog sees OK;
			// OnCancel does the same with Cancel.
			FWFactory.Form.DialogResult = DialogResult.OK;
			FWFactory.Form.Close();
		}

		internal void OnCancel(ICommand i_command)
		{	
			try 
			{
				GC.Collect();

				FWFactory.Form.DialogResult = DialogResult.Cancel;
				FWFactory.Form.Close();
			}
			catch (ClientException exception)
			{
				MiscUtil.ShowException(null, exception);
			}
		}

		internal void OnHelp(ICommand i_command)
		{
			try 
			{
				String nodeName = String.Empty;
                // The active (or master) form is passed along with the selected object's runtime
                // type name, which stays empty when nothing is selected.
                Object failover = FWFactory.Form;
                Object current  = m_plugin.TreeContext.SelectedObject;

				if (current != null)
				{
					nodeName = current.GetType().Name;
				}
				StackManagerHelp.Launch(failover, nodeName);
			}
			catch (ClientException exception)
			{
				MiscUtil.ShowException(null, exception);
			}
		}
	
		internal void OnRemove(ICommand i_command)
		{
			try
			{
				// Port groups and stack elements are removed differently; any other selection is
				// ignored.
				if (m_plugin.TreeContext.SelectedObject is PortGroup) 
				{
					RemoveGroup(null, (PortGroup)m_plugin.TreeContext.SelectedObject);
				} 
				else if (m_plugin.TreeContext.SelectedObject is StackElementPlugin) 
				{
					RemoveNode(null, (StackElementPlugin)m_plugin.TreeContext.SelectedObject);
				}
			} 
			catch (ClientException exception) 
			{
				MiscUtil.ShowException(null, exception);
			}
		}


		internal void OnEditForm(ICommand i_command)
		{
			try 
			{
				// The edit command is skipped when the view has no stack form.
				DataDrivenForm form = m_plugin.ViewContext.GetStackForm();
				if (form != null) 
				{
					form.EditForm();
				}
			}
			catch (ClientException exception) 
			{
				MiscUtil.ShowException(null, exception);
			} 
			catch (Exception exception) 
			{
				MiscUtil.ShowException(null, exception);
			}
		}

		internal void RemoveGroup(Control i_base, PortGroup i_group)
		{
			string	title	= ResourceConfig.String("res.AppTitle");
			string	prompt	= ResourceConfig.String("res.DeleteWarn");
			if (MessageBox.Show( 
				prompt, 
				title,
				MessageBoxButtons.YesNo, 
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button1 ) == DialogResult.Yes)
			{
				// Removal happens only after the user answers Yes, and the selection is then
				// cleared because the group no longer exists.
				RemoveGroup(i_group);
                m_plugin.TreeContext.RefreshRoot();
				m_plugin.ViewContext.Select(null);
			}
		}

		internal void RemoveGroup(PortGroup i_group)
		{
			// The group is removed by object id rather than by reference.
			m_plugin.RemoteContext.Test.portGroupList.Remove(i_group._ObjectId);
		}

		internal void RemoveNode(Control i_base, StackElementPlugin i_node)
		{
			// Nodes that TestServerUtil.CanDelete rejects are left alone without a prompt.
			if (TestServerUtil.CanDelete(i_node))
			{
				string	title	= ResourceConfig.String("res.AppTitle");
				string	prompt	= ResourceConfig.String("res.DeleteWarn");
				if (MessageBox.Show( 
					prompt, 
					title,
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1 ) == DialogResult.Yes)
				{
					ClientObjectBase parent = RemoveNode(i_node);
					m_plugin.TreeContext.RefreshRoot();
					// The view is rebuilt around whatever held the removed node: a parent element,
					// the stack of a parent group, or nothing.
					if (parent is StackElementPlugin) 
					{
						m_plugin.ViewContext.RebuildView((StackElementPlugin)parent);
					} 
					else if (parent is PortGroup) 
					{
						m_plugin.ViewContext.RebuildView(((PortGroup)(parent)).stack);
					} 
					else 
					{
						m_plugin.ViewContext.RebuildView(null);
					}
				}
			}
		}

		internal ClientObjectBase RemoveNode(StackElementPlugin i_node)
		{
			// The node's owning property decides how it is detached: from a list of sub-nodes, or
			// from a single sub-node slot.
			Property	nodeParent	= i_node._Property;
			if (nodeParent is PropertySubNodeList) 
			{
				PropertySubNodeList collection = (PropertySubNodeList)nodeParent;
				if (collection.Container is PortGroup) 
				{
					PortGroup pGroup = (PortGroup)collection.Container;
					// A list owned by a port group is its global plugin list, so the node is
					// removed by object id.
					pGroup.globalPluginList.Remove(i_node._ObjectId);
				} 
				else if (collection.Container is StackElementPlugin) 
				{
					StackElementPlugin parentNode	= (StackElementPlugin)collection.Container;
					// Under a parent element, the node is removed by its position in the
					// collection, and the parent is then invalidated.
					int index	= collection.IndexOf(i_node._ObjectId);
					parentNode.RemovePluginChild(index);
					parentNode._Invalidate();
				}
			} 
			else if (nodeParent is PropertySubNode) 
			{
				PropertySubNode subNodeParent = (PropertySubNode)nodeParent;
				// A single-slot parent is cleared by setting its value to null.
				subNodeParent.Value	= null;
			}

			// The cache is emptied on every path, and the container is returned so callers can
			// rebuild the view around it.
			CachingMap.Empty();
			return nodeParent.Container;
		}

		private	delegate	void	ShowExceptionDelegate(ClientException i_exception);
		public	void	ShowException(ClientException i_exception)
		{
			// Configure and deconfigure callbacks can arrive on a thread other than the one that
			// owns the form. In that case the call is re-sent through Invoke to the form's thread,
			// where the else branch displays the exception.
			if (FWFactory.Form.InvokeRequired) 
			{
				FWFactory.Form.Invoke(new ShowExceptionDelegate(ShowException), new object[]{i_exception});
			} 
			else 
			{
				MiscUtil.ShowException(null, i_exception);
			}
		}
		
		private void configExceptionHandlerCallBack(object[] i_argv, ClientException i_exception)
		{	  				
			if (i_exception != null)
			{		
				ShowException(i_exception);
			}
			else
			{
				// Only a successful configure sets the flag that OnConfiguredProperties checks.
				m_configured = true;
			}
		}

		private void deconfigExceptionHandlerCallBack(object[] i_argv, ClientException i_exception)
		{	  				
			// The flag is cleared even if deconfiguration reported an exception.
			m_configured = false;
			if (i_exception != null)
			{							
				ShowException(i_exception);
			}
		}

		private void assignUniqueGroupName(PortGroup i_newGroup)
		{
			GenericTestModel.PortGroup_List groupList = m_plugin.RemoteContext.Test.portGroupList;
			// Each clash bumps copyCount and renames the group to rootName plus the count, then
			// rescans the whole list from the start. Suffixes never stack: if "New Group" and "New
			// Group 1" both exist, the names tried are "New Group 1" and then "New Group 2". The
			// loop ends once a full pass finds no other group with the same name.
			int copyCount = 0;
			string rootName = i_newGroup.name;
			bool bIsConflict = true;
			while (bIsConflict) 
			{
				bIsConflict = false;
				foreach (PortGroup group in groupList) 
				{
					if ((i_newGroup != group) && (group.name == i_newGroup.name)) 
					{
						copyCount++;
						bIsConflict = true;
						i_newGroup.name = String.Format("{0} {1}", rootName, copyCount);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns false when the group already has a global plugin whose type name equals the
		/// requested type, so each type appears at most once among a group's globals.
		/// </summary>
		public static bool CanAddGlobal(PortGroup i_group, StackElementPlugin.PluginInfo i_info)
		{
			bool bRet = true;
			foreach (StackElementPlugin plugin in i_group.globalPluginList) 
			{
				if (plugin._TypeName == i_info.type) 
				{
					bRet = false;
					break;
				}
			}
			return bRet;
		}

		/// <summary>
		/// True only when all three arguments are non-null and the element's object id is among the
		/// group's candidate stack points for the requested type.
		/// </summary>
		public static bool CanStackTail(PortGroup i_group, StackElementPlugin i_element, StackElementPlugin.PluginInfo i_info)
		{
			bool bRet = false;
			if ((i_element != null) && (i_group != null) && (i_info != null)) 
			{
				PortGroup.StackElementPluginList stackList = null;
				i_group.CandidateStackPointRefs(i_info.type, ref stackList);
				foreach (StackElementPlugin point in stackList) 
				{
					if (point._ObjectId == i_element._ObjectId) 
					{
						bRet = true;
						break;
					}
				}
			}
			return bRet;
		}

		/// <summary>
		/// Set and cleared only by the configure and deconfigure callbacks; it starts false.
		/// </summary>
		private bool m_configured;

		private StackManagerPlugin m_plugin = null;

		/// <summary>
		/// Target path for OnSave. It is empty until Save As succeeds or a native file is opened
		/// without an exception.
		/// </summary>
		private string m_file = string.Empty;

    }
}
