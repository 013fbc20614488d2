/*
 * Sends batches of XML requests to an interface manager over one client connection per port and
 * returns the responses in the same order as the requests. ApplyIMDirectives first flushes any
 * buffered directives, then applyIMDirectivesToPorts splits lists longer than 100 into chunks, and
 * applyIMDirectives groups each chunk by port, sends the first sendable directive for every port,
 * and loops on Socket.Select, sending a port's next directive only after its previous response
 * arrives. All per-batch state lives in static maps that clearMaps empties after each batch or
 * failure. A Timer carrying the batch counter is armed through IMMonitor; if it fires while the
 * batch is still running and a port is down, the timed-out flag ends the loops. Directives flagged
 * as monitor requests are never sent here; they are moved to a shared list, and applyIMDirectives
 * waits for that list to empty before returning.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;
using System.Net.Sockets;
using System.Threading;
using log4net;
using valdelin.tscs;

namespace valdelin.ct
{
    /// <summary>
    /// Every member is static, so all callers share the same maps; only the request counter and the
    /// monitor list are guarded by locks in this code.
    /// </summary>
    public class IMExecutive {

        /// <summary>
        /// Writes through the class-wide Trace instance; checkMessages uses it to log each raw
        /// response.
        /// </summary>
        static internal void traceF(string i_fmt, params object [] i_args) {
            Tr.Msg(i_fmt, i_args);
        }

        private static Trace Tr = new Trace("IMExecutive", 200);

        #region Inner classes

        /// <summary>
        /// One request for one port: the add* and wrap* calls build m_xmlRequest step by step, and
        /// m_responseTag is what checkMessages uses to recognise the matching reply.
        /// </summary>
        public class IMDirective : ITraceble {

            /// <summary>
            /// Each time the methods below are called they accumulate an XML request.
            /// Once applied to the interface manager,  the request-response are placed
            /// in the same portDescriptionToIMDirectiveList sub-list and the response
            /// is accumulated. At the end of the test script execution,  the regression
            /// comparison is made for only the response.
            /// </summary>
            public string m_errorHeader;

            /// <summary>
            /// request is IM request, response is IM response.
            /// </summary>
            public string m_xmlRequest;

            /// <summary>
            /// is like "discover-racks", not including the "-response"
            /// </summary>
            public string m_responseTag;

            /// <summary>
            /// Read from _portDescription on each access, so reset() changes both addresses and no
            /// separate fields need updating. The proxy is the chassis machine named by the port.
            /// </summary>
            public string m_proxyAddress {
                // Computed on every read from the port's chassis via ChassisConfig.ChassisHost, so
                // it always matches the current _portDescription.
                get {
                    return ChassisConfig.ChassisHost(_portDescription.chassis);
                }
            }

            /// <summary>
            /// Reading either address property with a null _portDescription throws
            /// NullReferenceException; sendIMDirectiveRequest checks for null before using them.
            /// </summary>
            public string m_targetAddress {
                get {
                    return _portDescription.managementIp;
                }
            }

            /// <summary>
            /// Used as the key into every per-port map, so directives whose PortDescriptions
            /// compare equal in a Hashtable share one client and are sent one at a time in list
            /// order.
            /// </summary>
            public PortDescription _portDescription;

            //Used by all IM requests that require monitoring
            public bool m_InterfaceManagerMonitorRequest = false;
            //monitor interface on which to call to send this response
            public IMMonitorInterface m_IMMonitorInterface = null;

            /*backward compatibility for client code*/
            public IMDirective(string i_errorHeader, PortDescription i_portDescription,
                               string i_responseTag, bool monitorFlag, IMMonitorInterface monitor) {
                // With monitorFlag true, sendNextRequest never sends this directive but moves it
                // onto ms_InterfaceManagerMonitorRequestList instead.
                this.m_errorHeader = i_errorHeader;
                /*m_xmlRequest will be there (should be empty) but not used*/
                this.reset(i_portDescription, i_responseTag, "");
                //See above comment for variable's description
                this.m_InterfaceManagerMonitorRequest = monitorFlag;
                this.m_IMMonitorInterface = monitor;
            }

            /*backward compatibility for client code*/
            public IMDirective(PortDescription i_portDescription,
                               string i_responseTag, bool monitorFlag, IMMonitorInterface monitor) {
                // With an empty header, error messages built in checkMessages begin with a single
                // space.
                this.m_errorHeader = string.Empty;
                /*m_xmlRequest will be there (should be empty) but not used*/
                this.reset(i_portDescription, i_responseTag, "");
                this.m_InterfaceManagerMonitorRequest = monitorFlag;
                this.m_IMMonitorInterface = monitor;
            }

            /// <summary>
            /// This form and the next leave m_IMMonitorInterface null, and the directive is always
            /// sent normally.
            /// </summary>
            public IMDirective(string i_errorHeader, PortDescription i_portDescription,
                               string i_responseTag) {
                this.m_errorHeader = i_errorHeader;
                /*m_xmlRequest will be there (should be empty) but not used*/
                this.reset(i_portDescription, i_responseTag, "");
                this.m_InterfaceManagerMonitorRequest = false;
            }
            /*backward compatibility for client code*/
            public IMDirective(PortDescription i_portDescription,
                               string i_responseTag) {
                this.m_errorHeader = string.Empty;
                /*m_xmlRequest will be there (should be empty) but not used*/
                this.reset(i_portDescription, i_responseTag, "");
                this.m_InterfaceManagerMonitorRequest = false;
            }

            /// <summary>
            /// Replaces port, tag and body together; the proxy and target addresses follow the new
            /// port automatically because they are derived on read.
            /// </summary>
            public void reset(PortDescription i_portDescription, string i_responseTag, string i_xmlRequest)
            {
                _portDescription = i_portDescription;
                m_responseTag = i_responseTag;
                m_xmlRequest = i_xmlRequest;
            }

            /// <summary>
            /// For chassis 1, card 2, port 3 this gives "1;2;3".
            /// </summary>
            public string PortSpec() {
                return string.Format("{0};{1};{2}", _portDescription.chassis, _portDescription.card, _portDescription.port);
            }

            #region xml

            /// <summary>
            /// The static helpers build text in a caller-owned string passed by ref, not in
            /// m_xmlRequest.
            /// </summary>
            static public void addTempLn(ref string io_temp, string i_line) {
                io_temp += i_line;
                io_temp += "\n";
            }

            /// <summary>
            /// For tag "name" and value "eth0" this appends "&lt;name&gt;eth0&lt;/name&gt;\n"; the
            /// value is inserted as-is, so any markup in it becomes part of the XML.
            /// </summary>
            static public void addTempTagLn(ref string io_temp, string tag, string i_value) {
                io_temp += string.Format("<{0}>{1}</{0}>\n", tag, i_value);
            }

            /// <summary>
            /// Unlike the format overload below, this one appends no trailing newline.
            /// </summary>
            public IMDirective addLn(string i_line) {
                m_xmlRequest += i_line;
                return this;
            }

            public IMDirective addLn(string fmt, params object[] i_args) {
                m_xmlRequest += string.Format(fmt, i_args);
                m_xmlRequest += "\n";
                return this;
            }

            /// <summary>
            /// The value is rendered by string.Format, so a null value yields an empty element such
            /// as "&lt;x&gt;&lt;/x&gt;".
            /// </summary>
            public IMDirective addTagLn(string tag, object value) {
                string fmt = "<{0}>{1}</{0}>\n";
                m_xmlRequest += string.Format(fmt, tag, value);
                return this;
            }

            /// <summary>
            /// Chosen over the object overload when the value is a string; the output is the same.
            /// </summary>
            public IMDirective addTagLn(string tag, string i_value) {
                m_xmlRequest  += string.Format("<{0}>{1}</{0}>\n", tag, i_value);
                return this;
            }

            /// <summary>
            /// For example addTagLn("speed", "{0}M", 100) appends
            /// "&lt;speed&gt;100M&lt;/speed&gt;\n".
            /// </summary>
            public IMDirective addTagLn(string tag, string i_format, params object [] i_args) {
                string value = string.Format(i_format, i_args);
                string fmt   = "<{0}>{1}</{0}>\n";
                m_xmlRequest += string.Format(fmt, tag, value);
                return this;
            }

            /// <summary>
            /// Wraps the whole accumulated body, so call it after all add* calls; with tag
            /// "discover-racks" the body is enclosed in &lt;discover-racks-request&gt; ...
            /// &lt;/discover-racks-request&gt;.
            /// </summary>
            public IMDirective wrapRequestTag() {
                wrapTag(m_responseTag + "-request");
                return this;
            }

            /// <summary>
            /// Each call wraps everything built so far, so repeated calls nest outward.
            /// </summary>
            public IMDirective wrapTag(string tag) {
                m_xmlRequest = "<" + tag + ">\n" + m_xmlRequest + "</" + tag + ">\n";
                return this;
            }

            /// <summary>
            /// Same as wrapRequestTag but adds a request-id attribute; requestId is inserted
            /// without escaping.
            /// </summary>
            public IMDirective wrapRequestTagForId(string requestId) {
                string requestTag = m_responseTag + "-request";
                m_xmlRequest = "<" + requestTag + " request-id=\"" + requestId + "\">\n" + m_xmlRequest + "</" + requestTag + ">\n";
                return this;
            }

            /// <summary>
            /// Serializes the node deeply, indented, inside an element named i_tagName; the text is
            /// read from the StringWriter after the flush and before the writers are closed.
            /// </summary>
            static string getXML(ServerObjectBase i_node, string i_tagName) {
                SerializationContext ctx = new SerializationContext(XProtocolObjectSkeleton.eSerializationDepth.kDeep, false);
                StringWriter output      = new StringWriter();
                XmlTextWriter xmlWriter  = new XmlTextWriter(output);
                ITypeSerializer sez      = XmlIMSerializer.GetSerializer(i_node.GetType());
                xmlWriter.Formatting     = System.Xml.Formatting.Indented;
                xmlWriter.WriteStartElement(i_tagName);
                sez.Serialize(ctx, xmlWriter, i_node);
                xmlWriter.WriteEndElement();
                xmlWriter.Flush();
                string dot1x = output.ToString();
                xmlWriter.Close();
                output.Close();
                return dot1x;
            }

            /// <summary>
            /// Appends a node's serialized properties minus the direct Comment and childrenList
            /// children of the root and any extra nodes matched by i_xpathExcludes, which is joined
            /// to the default expression as an XPath union.
            /// </summary>
            public IMDirective addPropertyNodeValues(ServerObjectBase i_node, string i_tagName, string i_xpathExcludes) {
                string s1 = getXML(i_node, i_tagName);
                string x = "/*/Comment | /*/childrenList";
                if (i_xpathExcludes != null && i_xpathExcludes != "") {
                    x += " | " + i_xpathExcludes;
                }
                XmlDocument docDot1x = XmlUtil.StringToDoc(s1);
                XmlNodeList excludes = XmlUtil.SelectNodes(docDot1x, x);
                // When nothing matches, the serializer's indented text is appended unchanged;
                // otherwise the reparsed document's OuterXml is used.
                if (excludes.Count > 0) {
                    foreach (XmlNode xRemove in excludes) {
                        if (xRemove.ParentNode != null) {
                            xRemove.ParentNode.RemoveChild(xRemove);
                        }
                    }
                    s1 = docDot1x.OuterXml;
                }
                m_xmlRequest += s1;
                return this;
            }

            #endregion xml

            #region ITraceble Members

            /// <summary>
            /// IMDirective does not override ToString here, so the prefix is the type name.
            /// </summary>
            public void trace(String i_fmt, params object [] i_args) {
                Tr.Msg(this.ToString() + ":" + i_fmt, i_args);
            }
            public void filetrace(String i_fmt, params object [] i_args) {
                Tr.MsgToFile(this.ToString() + ":" + i_fmt, i_args);
            }
            /// <summary>
            /// Inside IMDirective this Tr hides the outer class's Tr, so directive traces go to the
            /// "P" trace rather than "IMExecutive".
            /// </summary>
            protected static Trace Tr = new Trace("P", 1000);

            #endregion
        }

        /// <summary>
        /// Pairs a directive with its position in the list given to applyIMDirectives, so a
        /// response can be put back at the same index.
        /// </summary>
        private class DirectiveInfo {
            public IMDirective	m_directive;
            public int			m_index;
            public DirectiveInfo(IMDirective d, int i) {
                m_directive = d;
                m_index     = i;
            }
        }

        /// <summary>
        /// Pairs that position with the response text recorded by checkMessages.
        /// </summary>
        private class ResultInfo {
            public int m_index;
            public string m_response;
            public ResultInfo(int i, string r) {
                m_index    = i;
                m_response = r;
            }
        }
        #endregion

        #region static maps
        /// <summary>
        /// Public and guarded by ms_staticLock; sendNextRequest adds monitor directives, and
        /// applyIMDirectives polls until the list is empty.
        /// </summary>
        public static ArrayList ms_InterfaceManagerMonitorRequestList = new ArrayList();
        /// <summary>
        /// Per-batch maps: one client per port, each client's socket back to its port, and the
        /// sockets passed to Socket.Select.
        /// </summary>
        private static Hashtable ms_portDescToClientMap;
        private static Hashtable ms_socketToPortDescMap;
        private static ArrayList ms_readSocketList;
        /// <summary>
        /// Despite its name, holds the DirectiveInfo currently awaiting a response for each port;
        /// an empty table means the batch is done.
        /// </summary>
        private static Hashtable ms_portDescToResponseTag;
        /// <summary>
        /// Holds each port's queue of directives not yet sent.
        /// </summary>
        private static Hashtable ms_portDescToIMDirectiveList;
        private static ArrayList ms_resultInfoList;
        /// <summary>
        /// Filled by BufferIMDirectives and sent ahead of the next ApplyIMDirectives list.
        /// </summary>
        private static ArrayList ms_bufferedIMDirectives = new ArrayList();
        /// <summary>
        /// Set from the caller's context; while null, isPortDown reports a port down, so a timer
        /// expiry ends the batch.
        /// </summary>
        private static WeakReference ms_chassisConfig = null;
        /// <summary>
        /// Set by TimerEventHandler, read by the wait loops, and reset once the timeout has been
        /// reported.
        /// </summary>
        private static bool ms_imTimedOut = false;
        private static int TIME_PER_DIRECTIVE = 120; // time in seconds
        /// <summary>
        /// Batch counter: each Timer carries the value current when it was armed, and the counter
        /// moves on when a batch finishes.
        /// </summary>
        private static int ms_imRequestCount = 1;
        private static readonly LockableBase ms_countLock = new LockableBase();
        public static readonly LockableBase ms_staticLock = new LockableBase();
        /// <summary>
        /// Filled by ChassisConfig.IsAnyPortDown through a ref argument and used as the timeout
        /// exception's argument.
        /// </summary>
        private static string ms_downPorts = string.Empty;

        #endregion

        #region Constructor

        static IMExecutive() {
            ms_portDescToClientMap = new Hashtable();
            ms_socketToPortDescMap = new Hashtable();
            ms_readSocketList = new ArrayList();
            ms_portDescToResponseTag = new Hashtable();
            ms_portDescToIMDirectiveList = new Hashtable();
            ms_resultInfoList = new ArrayList();
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Stops on the first error.
        /// </summary>
        public static string[] ApplyIMDirectives(Hashtable i_context, ArrayList i_imDirectiveList) {
            return IMExecutive.ApplyIMDirectives(i_context, i_imDirectiveList, false);
        }

        /// <summary>
        /// Buffered directives run first and outside this try, so their failures always propagate.
        /// With i_continueOnErrors true, a failure clears the maps and returns null; null is also
        /// returned for an empty list.
        /// </summary>
        public static string[] ApplyIMDirectives(Hashtable i_context, ArrayList i_imDirectiveList,
                                                 bool i_continueOnErrors) {
            ApplyBufferedIMDirectives(i_context);
            try {
                return applyIMDirectivesToPorts(i_context, i_imDirectiveList, i_continueOnErrors);
            } catch (System.Exception e) {
                clearMaps();
                if (!i_continueOnErrors) {
                    ServerException.RethrowSystemException(e);
                }
            }
            return null;
        }

        /// <summary>
        /// Always runs with i_continueOnErrors false; the finally empties the buffer and drops the
        /// chassis reference even on failure, so a failed buffered directive is not sent again.
        /// </summary>
        public static void ApplyBufferedIMDirectives(Hashtable i_context) {
            try {
                try {
                    applyIMDirectivesToPorts(i_context, ms_bufferedIMDirectives, false);
                } catch (System.Exception e) {
                    ServerException.RethrowSystemException(e);
                }
            } finally {
                ms_chassisConfig = null;
                ms_bufferedIMDirectives.Clear();
            }
        }

        /// <summary>
        /// Each element is cast to IMDirective, so any other element type throws
        /// InvalidCastException.
        /// </summary>
        public static void BufferIMDirectives(ArrayList i_directives) {
            foreach (IMDirective directive in i_directives) {
                ms_bufferedIMDirectives.Add(directive);
            }
        }

        #endregion

        #region Private methods

        /// <param name="i_context">the testCasePort executing DEPENDENCY_INFORMATION_DIRECTIVE</param>
        /// <param name="i_imDirectiveList">list of Interface Manager directives</param>
        /// <param name="i_continueOnErrors">if true a failed Interface Manager operation will
        /// not throw and exception,  instead it return false</param>
        /// <returns>list of the complete responses from the interface manager. [response]</returns>
        static private string[] applyIMDirectivesToPorts(Hashtable i_context, ArrayList i_imDirectiveList, bool i_continueOnErrors) {
           // the IM does not do well with more than 100 directives at a time
           if(i_imDirectiveList.Count > 100)
           {
              // Example: 250 directives give 250 / 100 = 2 iterations, then 2 * 100 < 250 makes it
              // 3, covering [0,100), [100,200) and [200,250).
              string[] results = new string[i_imDirectiveList.Count];
              int count = i_imDirectiveList.Count;
              int iterations = count / 100;
              if(iterations * 100 < count)
                 iterations++;

              for(int q=0; q < iterations; q++)
              {
                int first = q * 100;
                int upper = first + 100;
                upper = (upper < count) ? upper : count;

                // Each chunk's results are indexed from 0, so they are copied back starting at the
                // chunk's offset.
                ArrayList subset = i_imDirectiveList.GetRange(first, (upper-first));
                string[] subResults = applyIMDirectives(i_context, subset, i_continueOnErrors);

                int index=first;
                foreach(string r in subResults)
                {
                   results[index] = r;
                   index++;
                }
                // The pause follows every chunk including the last, so 250 directives spend at
                // least 6 seconds sleeping.
                Thread.Sleep(2000); //let the IM catch its breath and go after last batch
              }
              return results;
            }
            // Lists of 100 or fewer go straight through without chunking or pausing.
            return applyIMDirectives(i_context, i_imDirectiveList, i_continueOnErrors);
        }

       static private string[] applyIMDirectives(Hashtable i_context, ArrayList i_imDirectiveList,
                                                 bool i_continueOnErrors) {
            // An empty list arms no timer and leaves the counter unchanged.
            if (i_imDirectiveList.Count == 0) {
                return null;
            }
            // Without a ChassisConfig entry the previous reference stays, which after clearMaps is
            // null.
            if (i_context != null && i_context.ContainsKey("ChassisConfig")) {
                ms_chassisConfig =
                    new WeakReference((ChassisConfig)i_context["ChassisConfig"]);
            }

            // The counter is snapshotted under lock so the timer can later tell whether this batch
            // is still running.
            int imRequestCount = 0;
            using (new Lock(ms_countLock)) {
                imRequestCount = ms_imRequestCount;
            }
            Timer timer = new Timer(imRequestCount);
            timer.Handler += new TimerHandler(TimerEventHandler);
            // The timer is armed before any request goes out, so it covers the whole batch.
            IMMonitor.SetTimer(timer, IMExecutive.TIME_PER_DIRECTIVE);
                   
            // Each port gets one request now; the loop below runs until no port has an outstanding
            // request or the timeout flag is set.
            makePortDescToDirectiveListMap(i_imDirectiveList);
            sendInitialRequests();
            while (!allRequestsDone()) {
                checkForIMResponses(i_continueOnErrors);
            }
            // Advancing the counter makes any still-pending timer for this batch do nothing.
            using (new Lock(ms_countLock)) {
                ms_imRequestCount++;
            }

            // The timeout throw skips clearMaps below; ApplyIMDirectives's catch clears the maps
            // on that path. Failures while logging the requests are swallowed.
            if (ms_imTimedOut) {
                ms_imTimedOut = false;
                try {
                    Services.Log.Write("Failed to get a response for an IM directive request: ");
                    foreach (IMDirective dir in i_imDirectiveList) {
                        Services.Log.Write(dir.m_xmlRequest);
                    }
                } catch (Exception e) {
                    e.ToString();
                }
                if (!i_continueOnErrors) {
                    throw new ServerException("Valdelin.IMExecutive.ResponseFailure", ms_downPorts);
                }
            }

            // Slots with no response stay null, e.g. monitor directives or directives left unsent
            // after a timeout when continuing on errors.
            string[] results = new string[i_imDirectiveList.Count];
            foreach (ResultInfo info in ms_resultInfoList) {
                results[info.m_index] = info.m_response;
            }
            clearMaps();

            // make sure any monitoring requests are done before
            // sending then to the ANA so that the ANA does not
            // confuse these monitoring request-responses with
            // the regular request-responses.
            while (true) {
                // Polls every 500 ms until the monitor list is empty, with no upper bound on the
                // wait.
                using (new Lock(ms_staticLock)) {
                    if (ms_InterfaceManagerMonitorRequestList.Count <= 0) {
                        break;
                    }
                }
                Thread.Sleep(500);
            }

            return results;
        }

        /// <summary>
        /// If the counter still equals the timer's value, the batch is still running: a down port
        /// sets the timeout flag, otherwise a new timer is armed. Example: batch 5 arms a timer
        /// holding 5; if the batch finished, the counter is 6 and the handler does nothing.
        /// </summary>
        public static void TimerEventHandler(Object sender, EventArgs e) {
            Timer timer = (Timer) sender;
            Object data = timer.m_eventData;
            int oldIMRequestCount = (int) data;
            bool restart = false;
            using (new Lock(ms_countLock)) {
                // processMessages() can update ms_imReqCount during this point in time.
                if (oldIMRequestCount == ms_imRequestCount) {
                    if (isPortDown()) {
                        ms_imTimedOut = true;
                    }
                    else {
                        restart = true;
                    }
                }
            }
            if (restart) {
                // The counter is read here outside the lock.
                Timer newTimer = new Timer(ms_imRequestCount);
                newTimer.Handler += new TimerHandler(TimerEventHandler);
                IMMonitor.SetTimer(newTimer, IMExecutive.TIME_PER_DIRECTIVE);
            }
        }

        /// <summary>
        /// Checks only ports with an outstanding request; with no chassis reference it reports a
        /// port down.
        /// </summary>
        private static bool isPortDown() {
            ArrayList pdescs = new ArrayList();
            foreach (PortDescription pDesc in ms_portDescToResponseTag.Keys) {
                pdescs.Add(pDesc);
            }
            return (ms_chassisConfig == null) ||
                ((ChassisConfig) ms_chassisConfig.Target).IsAnyPortDown(pdescs, ref ms_downPorts);
        }

        /// <summary>
        /// Keeps list order within each port's queue; m_index is the position in this list,
        /// relative to the chunk.
        /// </summary>
        private static void makePortDescToDirectiveListMap(ArrayList i_imDirectiveList) {
            int directiveIndexCnt = 0;
            foreach (IMDirective directive in i_imDirectiveList) {
                PortDescription portDescription = directive._portDescription;
                DirectiveInfo dInfo = new DirectiveInfo(directive, directiveIndexCnt);
                if (ms_portDescToIMDirectiveList.ContainsKey(portDescription)) {
                    ArrayList dirList = (ArrayList) ms_portDescToIMDirectiveList[portDescription];
                    dirList.Add(dInfo);
                } else {
                    ArrayList dirList = new ArrayList();
                    dirList.Add(dInfo);
                    ms_portDescToIMDirectiveList[portDescription] = dirList;
                }
                directiveIndexCnt++;
            }
        }

        /// <summary>
        /// Resets only per-batch state; the buffer, monitor list, counter and timeout flag are left
        /// untouched.
        /// </summary>
        private static void clearMaps() {
            ms_portDescToClientMap.Clear();
            ms_socketToPortDescMap.Clear();
            ms_readSocketList.Clear();
            ms_portDescToResponseTag.Clear();
            ms_portDescToIMDirectiveList.Clear();
            ms_resultInfoList.Clear();
            ms_chassisConfig = null;
        }

        /// <summary>
        /// Creates one client per port on first use and registers its socket for Select, then
        /// records the directive as outstanding before sending it. A null port means nothing is
        /// sent and that slot stays null.
        /// </summary>
        private static void sendIMDirectiveRequest(DirectiveInfo i_dInfo) {
            IMDirective directive = i_dInfo.m_directive;
            PortDescription portDescription = directive._portDescription;
            if (portDescription != null) {
               IXmlProtocolClient xmlProtocolClient =
                    (IXmlProtocolClient) ms_portDescToClientMap[portDescription];
                if (xmlProtocolClient == null) {
                    // The notifier is bound to the thread that sends the request.
                    EventSystem.Notifier notifier = new EventSystem.Notifier(Thread.CurrentThread);
                    xmlProtocolClient = new IXmlProtocolClient(notifier,
                                                               directive.m_proxyAddress, directive.m_targetAddress);
                    Socket socket = xmlProtocolClient.GetSocketDescriptor();
                    ms_readSocketList.Add(socket);
                    ms_socketToPortDescMap[socket] = portDescription;
                    ms_portDescToClientMap[portDescription] = xmlProtocolClient;
                }
                ms_portDescToResponseTag[portDescription] = i_dInfo;
                xmlProtocolClient.SendIMRequest(directive.m_xmlRequest);
            }
        }

        private static void sendInitialRequests() {
            foreach (PortDescription pDesc in ms_portDescToIMDirectiveList.Keys) {
                sendNextRequest(pDesc);
            }
        }

        /// <summary>
        /// Select removes sockets that are not readable from the list it is given, so it is handed
        /// a fresh copy each pass; the timeout is 1,000,000 microseconds, one second.
        /// </summary>
        private static void checkForIMResponses(bool i_continueOnErrors) {
            ArrayList readableSockets = null;
            while (!ms_imTimedOut) {
                readableSockets = (ArrayList) ms_readSocketList.Clone();
                if (readableSockets.Count != 0) {
                    Socket.Select(readableSockets, null, null, 1000000);
                }
                if (readableSockets.Count != 0) {
                    break;
                }
            }
            if (ms_imTimedOut) {
                return;
            }
            foreach (Socket rSocket in readableSockets) {
                PortDescription pDesc =
                    (PortDescription) ms_socketToPortDescMap[rSocket];
                IXmlProtocolClient xmlProtocolClient =
                    (IXmlProtocolClient) ms_portDescToClientMap[pDesc];
                // A read that returns no messages leaves the port waiting on its current request.
                ArrayList messages = xmlProtocolClient.ReceiveIMMessage();
                if (messages.Count != 0) {
                    // If checkMessages throws, nothing more is sent for that port and the
                    // exception propagates out of the loop.
                    checkMessages(messages, pDesc, i_continueOnErrors);
                    sendNextRequest(pDesc);
                }
            }
        }

        /// <summary>
        /// Scans the port's queue from the front: monitor directives ahead of the first ordinary
        /// one move to the monitor list, and that ordinary one is sent. Example: [M1, M2, D3, M4]
        /// moves M1 and M2, sends D3 and keeps M4 for the next call.
        /// </summary>
        private static void sendNextRequest(PortDescription i_pDesc) {
            ArrayList directiveList = (ArrayList) ms_portDescToIMDirectiveList[i_pDesc];
            ArrayList remList = new ArrayList();
            DirectiveInfo dInfo = null;
            IMDirective directive = null;
            //find the next directive we can send
            foreach (DirectiveInfo dI in directiveList) {
                dInfo = dI;
                directive = dInfo.m_directive;
                if (directive.m_InterfaceManagerMonitorRequest == false) {
                    break;
                }
                using (new Lock(IMExecutive.ms_staticLock)) {
                    ms_InterfaceManagerMonitorRequestList.Add(directive);
                }
                directive = null;
                remList.Add(dInfo);
            }

            // Removal happens after the scan because changing an ArrayList inside its foreach
            // throws InvalidOperationException.
            foreach (DirectiveInfo d in remList) {
                directiveList.Remove(d);
            }

            // Reached with null when the queue is empty or ends with monitor directives; the port
            // then has no outstanding request.
            if (directive == null) {
                return;
            }

            directiveList.Remove(dInfo);
            sendIMDirectiveRequest(dInfo);
        }

        /// <summary>
        /// Done once no port awaits a response or the timer has flagged a timeout.
        /// </summary>
        static private bool allRequestsDone() {
            if (ms_portDescToResponseTag.Count == 0 || ms_imTimedOut) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the last message is kept. The result is recorded before any error check, so a
        /// failed reply still fills its slot when errors are ignored.
        /// </summary>
        private static void checkMessages(ArrayList i_messages, PortDescription i_pDesc, bool i_continueOnErrors) {
            string message = null;
            foreach (string m in i_messages) {
                message = m;
            }
            DirectiveInfo dInfo = (DirectiveInfo) ms_portDescToResponseTag[i_pDesc];
            string tag = dInfo.m_directive.m_responseTag;
            ResultInfo rInfo = new IMExecutive.ResultInfo(dInfo.m_index, message);
            ms_resultInfoList.Add(rInfo); //the order here does not indicate index
            ms_portDescToResponseTag.Remove(i_pDesc);
            traceF("=== IM response:\n{0}\n", message);
            try {
                // look for interface manager error
                //if we can convert response to doc and the root element is not a response then
                //we should have an InterfaceManagerException
                string error = null;
                try {
                    XmlDocument doc = XmlUtil.StringToDoc(message);
                    XmlNode rootElement = doc.DocumentElement;
                    if (rootElement == null) { //doesn't even covert to docuemnt
                        error = message;
                    }
                    // With tag "discover-racks", only a root named discover-racks-response or
                    // discover-racks-preliminary-response counts as success; any other root
                    // becomes "name: innerXml", and text that fails to parse is used raw.
                    if ((rootElement.LocalName != tag + "-response") &&      //expected response
                        (rootElement.LocalName != tag + "-preliminary-response")) {
                        error = rootElement.LocalName + ": " + rootElement.InnerXml; //unexpected response
                    }
                }
                catch (Exception) {
                    error = message; //didn't convert to valid XML because it is probably unparsable text
                }

                // The error-injection tag turns an otherwise good reply into an error.
                if ((error == null) && (Services.HasErrorInjectionTag("IMExecutive.GenerateErrorOnReply"))) {
                    error = "Artificially-Injected-Error";
                }


                if (error != null) {
                    string errorString = "UnknownError";
                    string valdelinErrorCode = "Valdelin.TestServer.InterfaceManagerExecutiveError";
                    string description = error;
                    try {
                        // Text before the first '<' is dropped before wrapping. Example: "fault:
                        // <error>E1</error><display>Bad port</display>" yields errorString "E1",
                        // description "Bad port", and the message header + " E1: Bad port".
                        int sIdx = error.IndexOf('<');
                        if (sIdx < 0) {
                            sIdx = 0;
                        }
                        int length = error.Length - sIdx;
                        string editedError = "<InterfaceManagerException>" + error.Substring(sIdx, length) +
                                             "</InterfaceManagerException>";
                        XmlDocument myDoc = new XmlDocument();
                        myDoc.XmlResolver = null;
                        myDoc.LoadXml(editedError);
                        XmlElement root = myDoc.DocumentElement;
                        // Only direct child elements of the wrapper are read; a later error or
                        // display element overwrites an earlier one.
                        for (XmlNode chi = root.FirstChild; chi != null; chi = chi.NextSibling) {
                            if (chi.NodeType == XmlNodeType.Element) {
                                root = (XmlElement) chi;
                                if (root.Name == "error") {
                                    errorString = root.InnerText;
                                }
                                else if (root.Name == "display") {
                                    description = root.InnerText;
                                }
                            }
                        }
                        // This ServerException is not an XmlException, so it goes to the outer
                        // catch; the throw below runs only when the wrapped text fails to parse.
                        throw new ServerException(valdelinErrorCode,
                                                  i_pDesc.ToString(),
                                                  dInfo.m_directive.m_errorHeader + " " + errorString + ": " +
                                                  description);
                    }
                    catch (XmlException e) {
                        Console.WriteLine("Error in xml parsing" + e.Message);
                    }

                    throw (new ServerException(valdelinErrorCode, i_pDesc.ToString(),
                                               dInfo.m_directive.m_errorHeader + " " + error));
                }
            }
            catch (Exception e) {
                // When continuing on errors the exception is dropped, and the caller goes on to
                // send the port's next directive.
                if (!i_continueOnErrors) {
                    clearMaps();
                    ServerException.RethrowSystemException(e);
                }
            }
        }
        #endregion

        /// <summary>
        /// Empties the per-batch maps; the buffered directives and the monitor list are untouched.
        /// </summary>
        public static void OnDeconfigure() {
          IMExecutive.clearMaps();
        }
    }
}
