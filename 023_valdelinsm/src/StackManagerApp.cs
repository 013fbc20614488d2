/*
 * Runs the stack manager as a modal GUI-framework dialog over a test model and rolls back edits on
 * cancel. ShowDialog snapshots the model as deep XML, builds the form, and takes
 * StackManagerPlugin through its init and mode-load calls in order before showing the dialog.
 * While closing, onClosing compares the current XML with the snapshot to offer saving. An OK
 * result must pass validation in ContinueOnOk, or the close is cancelled. A Cancel result reloads
 * the snapshot, then the window position is saved and the cache emptied.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace valdelin.sm
{
	public class StackManagerApp
	{
		//data
		valdelin.clcs.GenericTestModel		m_genericTest = null; 
		valdelin.clcs.TestServer				m_testServer = null;
		Hashtable							m_GuiOptions = new Hashtable();

		/// <summary>
		/// Deep XML snapshot taken when the dialog opens. It is used both to detect changes and to
		/// restore the model on cancel.
		/// </summary>
		string			    m_oldXmlConfig = string.Empty;

		guiFramework.GuiForm			m_dialog = null;
        private StackManagerPlugin m_plugin = null;
		//methods
		public StackManagerApp(valdelin.clcs.GenericTestModel i_testServerModel, valdelin.clcs.TestServer i_testServer)
		{
			m_testServer = i_testServer;
			m_genericTest = i_testServerModel;
            // Every instance starts with the DialogMode option set.
            SetUIOption("DialogMode", "DialogMode");
		}

		public string SetUIOption (string key, string val) 
		{
			m_GuiOptions[key] = val;
			return (string)m_GuiOptions[key];
		}
			
		public string UnSetUIOption (string key) 
		{
			try 
			{
				// A missing key yields null, because the Hashtable indexer returns null and Remove
				// ignores absent keys. An empty string comes back only if the cast fails, and then
				// the entry stays in place.
				string str =(string)m_GuiOptions[key];
				m_GuiOptions.Remove(key);
				return str;
			}
			catch (Exception )
			{
				return "";
			}
		
		}

		public System.Collections.Hashtable UIOptions
		{
			get
			{
				return m_GuiOptions;
			}
			set
			{
				m_GuiOptions = value;
			}
		}

		public string metaSchemaResolver(string i_type)
		{
			return valdelin.clcs.ClientObjectBase._GetMetaschema(i_type);
		}
		public DialogResult ShowDialog(System.Windows.Forms.IWin32Window i_wnd)
		{
            try
            {
                // Taken before any UI exists, so it holds the state a cancel must restore.
                m_genericTest._GetXml(valdelin.clcs.XProtocolObject.eSerializationDepth.kDeep, false, ref m_oldXmlConfig);

                guiFramework.FrameworkLoader.FrameworkInfo frameworkInfo = new guiFramework.FrameworkLoader.FrameworkInfo();
                guiFramework.GuiFrameworkForm frm2 = new guiFramework.GuiFrameworkForm(frameworkInfo,null,this.UIOptions);

                m_plugin = new StackManagerPlugin();
                m_dialog = frm2.CreateGuiForm() as guiFramework.GuiForm;
                m_dialog.SetAsMaster();
                //Init plugin
                m_plugin.Init(frm2, new Hashtable(), this.UIOptions);
                // The plugin lifecycle calls run in this order: modules initialised, before and
                // after mode load, then command creation.
                m_plugin.OnModulesInitialized();
                m_plugin.BeforeModeLoaded(m_dialog,"");
                m_plugin.AfterModeLoaded(m_dialog,"");
                m_plugin.ForceCommandsCreation(m_testServer, m_genericTest._Property.Container as valdelin.clcs.Session, m_genericTest);
                m_dialog.Caption = "Valdelin Stack Manager";
                frm2.GetMessageDispatcher();
                m_dialog.Visible = false;
                // Both handlers are attached before ShowDialog, so Load can restore the saved
                // position and Closing can veto the close.
                m_dialog.Load +=new EventHandler(OnLoad);
                m_dialog.Closing += new System.ComponentModel.CancelEventHandler(onClosing);
                m_dialog.Refresh();  

                DialogResult res;

                //use this version to ensure working when plugged in
                if (i_wnd != null)
                {
                    res = m_dialog.ShowDialog(i_wnd);
                }
                else
                {
                    res = m_dialog.ShowDialog();
                }
                // A cancelled session reloads the snapshot and invalidates the model.
                if(res == DialogResult.Cancel)
                {
                    m_genericTest._SetXml(m_oldXmlConfig, false);
                    m_genericTest._Invalidate();
                }

	
                valdelin.sm.tools.AppConfig.WritePosition(m_dialog);
                m_dialog.Dispose();
                // Emptied on the normal path and again in finally, which also covers the exception
                // paths.
                CachingMap.Empty();

                return res;
            }
            catch (System.StackOverflowException soe)
            {
                MiscUtil.ShowException(null, soe);
            }
            catch (System.Exception ex)
            {
                MiscUtil.ShowException(null, ex);
            }
            finally
            {
                CachingMap.Empty();
            }
            // Reached only after an exception was shown.
            return DialogResult.Cancel;
		}

		public bool ContinueOnOk()
		{
			try
			{
				using(new WaitCursor(m_dialog ))
				{
					valdelin.clcs.XProtocolObject.eValidateMode	op = valdelin.clcs.XProtocolObject.eValidateMode.kDefaultValidation;
					// Validation errors arrive as a ClientException, handled below. Reaching the
					// return means the model validated.
					m_genericTest._Validate(op);
					return true;
				}
			}
			catch(valdelin.clcs.ClientException ce)
			{
				MiscUtil.ShowException(m_dialog ,ce);
				string msg = "This configuration has errors.  Would you like to fix the errors before exiting?";
				DialogResult res = MessageBox.Show(m_dialog , msg, "Validation Error", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, 
					MessageBoxDefaultButton.Button1);
	
				// Yes (fix errors) returns false and keeps the dialog open. No returns true and
				// lets it close.
				return (res == DialogResult.No);		//exit without fixing
			}
		}

        /// <summary>
        /// Called when the window is closing
        /// Basically closing is cancled
        ///  a) if doing OK, but validation fails
        ///  b) if doing Cancel, but config modified and user confirmed not to exit
        /// 
        /// </summary>
        private void onClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Abort is rewritten to Cancel and closes at once, skipping the change prompt and
            // validation.
            if (m_dialog.DialogResult == DialogResult.Abort)
            {
                m_dialog.DialogResult = DialogResult.Cancel;
                return;
            }

            if (m_dialog.DialogResult == DialogResult.Cancel)
            {
                string newXmlConfig = null;
                m_genericTest._GetXml(valdelin.clcs.XProtocolObject.eSerializationDepth.kDeep, false, ref newXmlConfig);
                // Changes are detected by plain string comparison of the current deep XML with the
                // snapshot.
                if (newXmlConfig != m_oldXmlConfig)
                {
                    string s = "The configuration has changed" + "\n\r" +
                               "Do you want save the changes?";

                    DialogResult res = MessageBox.Show(m_dialog, s, "Stack Manager", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    // Cancel keeps the dialog open. No closes it as Cancel. Yes turns the result
                    // into OK, so the validation below then runs.
                    if (res == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                    else if (res == DialogResult.Yes)
                    {
                        m_dialog.DialogResult = DialogResult.OK;
                    }

                }
            }
            if (m_dialog.DialogResult == DialogResult.OK)
            {
                // The close goes ahead only if validation passed or the user chose to exit anyway.
                e.Cancel = !ContinueOnOk();
            }
        }

	   public DialogResult ShowDialog()
		{
			return ShowDialog(null);
		}

		public void Dispose()
		{
		}
		private void OnLoad(object sender, EventArgs e)
		{
            // Restores the window position saved by WritePosition on an earlier close.
            valdelin.sm.tools.AppConfig.LoadPosition(m_dialog);
		}
	}
}
