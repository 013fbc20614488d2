/*
 * Hosts a multiline text box in a docked "Log" region of the framework window and adds one
 * time-stamped line for each session event. The constructor builds the control, wraps it in a
 * panel and docks it. If the plugin's remote context is already connected, it also registers
 * EventHandler with the session. EventHandler turns each event and optional exception into text
 * through EventToText. NewText then appends that text on the control's thread and keeps the newest
 * line in view.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using valdelin.scs;

using guiFramework.shared;

using valdelin.clcs;

namespace valdelin.sm
{
	internal class LogContext
	{
		/// <summary>
		/// The text box fills its parent and scrolls vertically. Because HideSelection is false,
		/// the caret selection set by NewText stays shown even when the box loses focus.
		/// </summary>
		public class LogControl: TextBox
		{
			public LogControl()
			{
                Dock = DockStyle.Fill;
                Location = new System.Drawing.Point(0, 0);
                Name = "m_LogControl";
                TabIndex = 7;
                HideSelection = false;
                Multiline = true;
                ScrollBars = ScrollBars.Vertical;
			}
		}
		private StackManagerPlugin Plugin = null;
        private LogControl TextDisplay = null;

		internal LogContext(StackManagerPlugin i_plugin)
		{
            Plugin = i_plugin;

            //Create and set log control
            TextDisplay = new LogControl();

			// Create a panel to hold the log control
            guiFramework.shared.framework.IPanel panel = FWFactory.ViewManager.CreatePanel(Plugin, TextDisplay, 
                "Framework.DockableView.LogContext");

            // Create a dockable region for hosting the log panel
            guiFramework.shared.framework.IDockRegion region = FWFactory.ViewManager.CreateDocRegion();     
            // The caption and a 200-pixel starting height are set before the region is added to
            // the main region and given the panel.
            region.Caption = "Log";
            region.Height = 200;

            // Add the dockable region to the main region
            FWFactory.ViewManager.GetMainRegion().AddChild(region, true);

            // Add the Log panel into the region
            region.SetChild(panel, true);

            // The handler is registered only here, so a connection made after this constructor
            // runs does not register it.
            if (Plugin.RemoteContext.Connected == true)
            {
                // Register event handler
                Plugin.RemoteContext.Session.RegisterSystemEvent(new Session.SystemEventHandler(EventHandler));
            }
		}

		/// <summary>
		/// Entries are read by the numeric value of Session.eEventType, so their order must follow
		/// that enum. The 28 entries cover values 0 to 27, and some names appear twice, at
		/// different indexes.
		/// </summary>
		private static string [] EventStrings =
			{
                "Unconfigured",
                "Reboot Ports",
                "Take Ownership",
                "Reset",
                "Dod Packages Load Stack",
                "Dod Packages Unload Stack",
                "Configured",
                "Configure Stack",
                "Post Configure Stack",
                "Deconfigure Stack",
                "Release Ownership",
                "Other",
                "Reset Stack",
                "Run Grat Arp",
                "Wait Link Up",
                "Run State Configured",
                "Unconfigured",
                "Configured",
                "Take Ownership",
                "Release Ownership",
                "Reset",
                "Download On Demand Packages Load",
                "Download On Demand Packages Unload",
                "Configured Physical",
                "Running",
                "Ready",
                "Validate",
                "Removed Configuration",
			};

        /// <summary>
        /// Casts the event to int and reads that slot. A value below 0 or above 27 throws
        /// IndexOutOfRangeException, which becomes an empty string. For example, 1 gives "Reboot
        /// Ports" and 30 gives "".
        /// </summary>
        private string EventToText(Session.eEventType ev)
		{
			try
			{
				return EventStrings[(int) ev];
			}
			catch (IndexOutOfRangeException)
			{
				return "";
			}
		}

        /// <summary>
        /// Builds "&lt;event name&gt; &lt;exception message&gt; &lt;event message&gt;" and skips
        /// each part whose source is null. For example, event 1 with message "done" and no
        /// exception gives "Reboot Ports done".
        /// </summary>
        public void EventHandler(Session.EventData i_eventData, ClientException i_exception)
		{
			string msg = "";
			if (i_eventData != null)
				msg += EventToText(i_eventData.eventType) + ' ';
			if (i_exception != null)
				msg += i_exception.Message + ' ';
			if (i_eventData != null)
				msg += i_eventData.eventMessage;
			NewText(msg);
		}

		private delegate void NewTextDelegate(string text);
		public void NewText(string text)
		{
			// Session events arrive on the client library's thread, so the text is added on the
			// log control's own thread, in the order the events came.
			if (TextDisplay.InvokeRequired)
			{
				// BeginInvoke queues the call and returns at once, so the event thread never waits
				// for the UI.
				TextDisplay.BeginInvoke(new NewTextDelegate(NewText), new object[]{text});
				return;
			}
			DateTime now = DateTime.Now;

			TextDisplay.Name = "Log Screen";
			// Each call rewrites the whole Text with the new line added. "T" with invariant info
			// gives a time like 14:05:09, followed by ": ", the text and CRLF.
			TextDisplay.Text = TextDisplay.Text + 
				now.ToString("T", System.Globalization.DateTimeFormatInfo.InvariantInfo) + ": " + text + "\r\n";
			TextDisplay.Focus();

			int newcursorposition;
			newcursorposition = TextDisplay.Text.Length;
			// An empty selection at the very end of the text, followed by ScrollToCaret, keeps the
			// newest line visible.
			TextDisplay.Select(newcursorposition, 0);
			TextDisplay.ScrollToCaret();
		}
	}
}
