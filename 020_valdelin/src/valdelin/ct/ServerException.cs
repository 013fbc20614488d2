/*
 * An exception that carries an ordered list of Status records. Each public constructor goes
 * through constructIError, which looks up the catalog text for an id and fills its %n%
 * placeholders from the arguments. It then records the creating frame, a formatted stack trace and
 * the time as the first Status, appends the statuses of any nested error, and writes the error to
 * the service log. Message returns the expanded text and ToString adds the first status's origin
 * and trace. The static helpers wrap foreign exceptions and report caller locations from stack
 * frames.
 */
using System;
using System.Collections;
using System.Diagnostics;


namespace valdelin.ct
{

    public class ServerException : System.Exception
    {
        /// <summary>
        /// The constructors in this class record kError in every Status they create.
        /// </summary>
        public enum eSeverity
        {
            kOk             = 0,
            kFatal          = 10,
            kError          = 20,
            kRetryableError = 30,
            kWarning        = 40,
            kInformational  = 50,
            kInternal       = 100,
            kInternal_UnitTest = 101,
            kDebug          = 200
        };

        public struct Status
        {
            public Status(string i_statusId, eSeverity i_severity, string i_origin, DateTime i_time,
                          string i_traceText, object[] i_parameters)
            {
                statusId = i_statusId;
                severity = i_severity;
                origin = i_origin;
                time = i_time;
                traceText = i_traceText;
                // Parameters are kept as strings, with null arguments stored as the text <null>.
                parameters = new string[i_parameters.Length];

                for (int i = 0; i < i_parameters.Length; i++)
                {
                    if (i_parameters[i] == null)
                    {
                        this.parameters[i] = "<null>";
                    }
                    else
                    {
                        this.parameters[i] = i_parameters[i].ToString();
                    }
                }
            }

            public string statusId;
            public eSeverity severity;
            public string origin;
            public DateTime   time;
            public string   traceText;
            public string[]  parameters;
        };

        public Status[] statusInfo
        {
            // not static, called in instance context.
            get
            {
                // Returns a new array, so callers cannot change the recorded list. The first
                // element is this exception's own status and nested statuses follow it.
                return (Status[])m_statusInfo.ToArray(typeof(Status));
            }
        }

        public override String Message
        {
            get
            {
                return m_text;
            }
        }

        public override string ToString()
        {
            // Only the first status is reported here; nested statuses are reachable only through
            // statusInfo. This relies on at least one status having been added, which the
            // protected parameterless constructor does not do.
            Status firstError = (Status)(m_statusInfo[0]);

            string s = string.Format("{0}\n\nOrigin: {1}\nStackTrace: {2}\n", m_text, 
                                     firstError.origin, firstError.traceText);

            return s;
        }

        public static ServerException WrapSystemException(System.Exception i_exception)
        {
            // An exception that is already a ServerException is returned unchanged and keeps its
            // own trace and statuses.
            if (i_exception is ServerException)
            {
                return (ServerException)i_exception;
            }

            // Skipping one frame drops WrapSystemException itself, so the recorded trace starts at
            // its caller. The wrapped exception's full text becomes the single message argument.
            return new ServerException(new System.Diagnostics.StackTrace(1, true),
                                       "Valdelin.CaughtSystemException", i_exception.ToString());
        }

        public static void RethrowSystemException(System.Exception i_exception)
        {
            throw WrapSystemException(i_exception);
        }

        static private string ThisSourceLocation()
        {
            return ThisSourceLocation(1);
        }

        static private string ThisSourceLocation(int i_skipFrames)
        {
            // The number of frames skipped is 2 plus i_skipFrames. Through the parameterless
            // overload that is 3, which drops both overloads and their caller, so frame 0 is the
            // caller's caller.
            System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace((2 + i_skipFrames), true);
            return ThisSourceLocation(trace);
        }


        static private string ThisSourceLocation(System.Diagnostics.StackTrace i_stackTrace)
        {
            // Only frame 0 is used. Without debug symbols the file name is null and
            // GetFileLineNumber returns 0.
            System.Diagnostics.StackFrame frame = i_stackTrace.GetFrame(0);

            string fileName = frame.GetFileName();
            if (fileName == null) fileName = "<Unknown File>";

            string sourceLocation = string.Format("Method {0};file {1};line {2};\n",
                                        frame.GetMethod(), fileName, frame.GetFileLineNumber());

            return sourceLocation;
        }

        static public string ThisMethodName()
        {
            return ThisMethodName(1);
        }

        static public string ThisMethodName(int i_skipFrames)
        {
            // One extra frame covers this overload. From ThisMethodName() the count is 2, which
            // skips both overloads, so the name returned is that of the method that called
            // ThisMethodName().
            int numSkipped = 1 + i_skipFrames;
            System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace(numSkipped, false);
            return trace.GetFrame(0).GetMethod().Name;
        }

        // Protected constructor
        protected ServerException(System.Diagnostics.StackTrace i_trace, string i_id, params object[] i_args)
        {
            constructIError(i_trace, null, eSeverity.kError, null, i_id, i_args);
        }

        public ServerException(string i_id, params object[] i_args)
        {
            constructIError(null, null, eSeverity.kError, null, i_id, i_args);
        }

        /// <summary>
        /// The chained constructor runs first, so this exception's status sits at index 0 and each
        /// nested error's statuses follow in list order. Every element must be a ServerException or
        /// the foreach cast throws. The log entry is written before the nested statuses are
        /// appended.
        /// </summary>
        public ServerException(ArrayList i_existingErrors, string i_id, params object[] i_args) :
            this(i_id, i_args)
        {
            // Append the existing errors 
            foreach (ServerException error in i_existingErrors)
            {
                m_statusInfo.AddRange(error.m_statusInfo);
            }
        }

        protected void constructIError(System.Diagnostics.StackTrace i_stackTrace, 
                                       ServerException i_existingError,
                                       eSeverity i_severity, string i_origin, 
                                       string i_id, params object[] i_args)
        {
            System.Diagnostics.StackTrace st = i_stackTrace;
            if (i_stackTrace == null)
            {
                // Skipping 2 frames drops constructIError and the constructor that called it, so
                // frame 0 is whatever invoked that constructor, such as a subclass constructor
                // that chains to it.
                st = new System.Diagnostics.StackTrace(2, true);
            }

            if ((i_origin == null) || i_origin.Length == 0)
            {
                // A null or empty origin defaults to frame 0's method, file and line.
                i_origin = ThisSourceLocation(st);
            }

            // Create the catalog error message
            m_text = MessageDB.GetErrorMessage(i_id);
            // The arguments are applied to the text here. The Status built next keeps them
            // separately, converted to strings.
            m_text = expandMessageText(m_text, i_args);
        
            // Copy to I-Error
            Status status = new Status(i_id, i_severity, i_origin, DateTime.Now,
                                       FormatStackTrace(st, 0),
                                       i_args);
            // The new status is added before the nested errors so it stays first. Its trace holds
            // every frame of st, because a frame count of 0 means all frames.
            m_statusInfo.Add(status);
            
            // Append the existing errors 
            if (i_existingError != null)
            {
                m_statusInfo.AddRange(i_existingError.m_statusInfo);
            }

            // Log the exception 
            Services.Log.Write(
                Log.eLevel.kError, i_id + ":\n" + ToString() + "\n");
        }

        static public string FormatStackTrace(System.Diagnostics.StackTrace i_stackTrace, int i_maxFrameCount)
        {
            // A null trace is replaced by one that starts at the caller of FormatStackTrace.
            if (i_stackTrace == null)
            {
                i_stackTrace = new StackTrace(1, true);
            }

            // A count of zero or less means all frames. For a 5-frame trace and a count of 2, two
            // lines are written followed by a "..." line.
            if (i_maxFrameCount <= 0)
            {
                i_maxFrameCount = i_stackTrace.FrameCount;
            }
        
            string trace = "";
        
            for (int i = 0; i < i_maxFrameCount; i++)
            {
                StackFrame frame = i_stackTrace.GetFrame(i);
                string fileName = frame.GetFileName();
                if (fileName == null) fileName = "<Unknown File>";

                trace += string.Format("{0};file {1};line {2};\n",
                                frame.GetMethod(), fileName, frame.GetFileLineNumber());
            }

            if (i_maxFrameCount != i_stackTrace.FrameCount)
            {
                trace += "...\n";
            }

            return trace;
        }

        protected ServerException()
        {
        }

        protected static string expandMessageText(string i_msgText, params object[] i_args)
        {
            string msg = i_msgText;

            // With null arguments the catalog text is returned as is, without string.Format, so
            // braces in it stay literal.
            if (i_args != null)
            {
                for (int i = 0; i < i_args.GetLength(0); i++)
                {
                    // Convert parameters to their C# equivalent
                    // Parameters are %xx%, where xx starts at 1
                    string indexTxt = "%" + (i + 1).ToString() + "%";
                    // Placeholders are one-based in catalog text and zero-based for string.Format.
                    // With arguments ("A", 5), "Port %1% failed: %2%" becomes "Port {0} failed:
                    // {1}" and then "Port A failed: 5". The closing % keeps %1% from matching
                    // inside %10%.
                    string paramTxt = "{" + i.ToString() + "}";   // C# indexing is based on 0

                    msg = msg.Replace(indexTxt, paramTxt);
                }

                try
                {
                    // A formatting failure, such as a brace in the catalog text that string.Format
                    // cannot match, does not escape. The message is replaced by a diagnostic
                    // holding the unformatted text and the exception.
                    msg = string.Format(msg, i_args);
                }
                catch (System.Exception e)
                {
                    msg = "valdelin.MessageCatalogError: Error referencing or formatting message: " + msg;
                    msg += "\n";
                    msg += e.ToString();
                }
            }

            return msg;
        }

        /// <summary>
        /// Statuses in order: this exception's own first, then those of any nested errors.
        /// </summary>
        protected ArrayList m_statusInfo = new ArrayList();
        protected string m_text = string.Empty;
    }
}
