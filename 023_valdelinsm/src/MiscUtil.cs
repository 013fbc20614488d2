/*
 * Shows errors to the user through the ExceptionDialog. Client exceptions are first flattened into
 * an ExceptionWrapper that carries the id, the message, the timestamp as text and a detail block,
 * and the dialog's help file is pointed at a file next to the running assembly. Other exceptions
 * are handed to the dialog as they are.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace valdelin.sm
{
	public class MiscUtil
	{
        /// <summary>
        /// CodeBase is a file URI, so it is turned into a local path via Uri before the folder is taken.
        /// </summary>
        static MiscUtil()
        {
            ms_HelpFile = string.Empty;
            Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            System.Uri uri = new Uri(thisExe.CodeBase);
            ms_HelpFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(uri.LocalPath), kHelpFile);
        }
        private const string kHelpFile = "error_help.chm";
        private static readonly string ms_HelpFile;

        static private valdelin.gt.ExceptionWrapper WrapException(valdelin.clcs.ClientException e)
        {
            valdelin.gt.ExceptionWrapper ew = new valdelin.gt.ExceptionWrapper();

            ew.m_messageId = e.ExceptionId;
            ew.m_message = e.Message;
            System.DateTime when = e.TimeStamp;
            ew.m_time = when.ToString();

            // The detail block starts with the current clock time, not the exception's own
            // timestamp, which already went into m_time. Type, source and message follow, then the
            // stack trace.
            string dtlmsg = System.String.Format("System time: {0}\r\n", System.DateTime.Now.ToString());
            dtlmsg += System.String.Format("Exception type : {0}\r\n", e.GetType().ToString());
            dtlmsg += System.String.Format("Source : {0}\r\n", e.Source);
            dtlmsg += System.String.Format("Message : {0}\r\n\r\n", e.Message);
            dtlmsg += e.StackTrace;
            ew.m_stackTrace = dtlmsg;
            return ew;
        }

        //	Show an error to the user.
        static public void ShowException(Control owner, valdelin.clcs.ClientException e)
        {
            // HelpFilename is assigned before Show. The System.Exception overload below leaves it
            // unchanged.
            valdelin.gt.ExceptionDialog.HelpFilename = ms_HelpFile;
            valdelin.gt.ExceptionDialog.Show(owner, WrapException(e));
        }


        static public void ShowException(Control owner, System.Exception e)
        {
            valdelin.gt.ExceptionDialog.Show(owner, e);
        }
    }
}
