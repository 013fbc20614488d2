/*
 * Holds one status report, made of a time, a numeric code and a text, and moves it to and from
 * XML. SaveToXml writes a MessageReport element with ReportTime, Code and Message children in that
 * order. LoadFromXml reads them back by position rather than by name, so both methods must keep
 * the same order.
 */
using System;
using System.Xml;

namespace TestScheduler
{
	public class MessageReport
	{
        public const string XmlMessageReport = "MessageReport";
        const string XmlReportTime = "ReportTime";
        const string XmlCode = "Code";
        const string XmlMessage = "Message";

        DateTime reportTime;
        int code;
        string message;

		public MessageReport(int code, string message)
		{
            // Stamps the report with the local time at construction.
            this.reportTime = DateTime.Now;
            this.code       = code;
            this.message    = message;
		}

        public MessageReport(XmlNode msgReportNode)
        {
            LoadFromXml(msgReportNode);
        }

        public DateTime ReportTime 
        {
            get
            {
                return reportTime;
            }
            set
            {
                reportTime = value;
            }
        }

        public int Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        public string Message
        {
            get
            {
                return message;
            }
            set
            {
                message = value;
            }
        }

        public void SaveToXml(XmlTextWriter xmlWriter)
        {
            xmlWriter.WriteStartElement(XmlMessageReport);
            // The time is written with DateTime.ToString and read back with DateTime.Parse, both
            // using the current culture's format.
            xmlWriter.WriteElementString(XmlReportTime, this.reportTime.ToString());
            xmlWriter.WriteElementString(XmlCode, this.code.ToString());
            xmlWriter.WriteElementString(XmlMessage, this.message);
            xmlWriter.WriteEndElement();
        }

        public void LoadFromXml(XmlNode msgReportNode)
        {
            // Each child's FirstChild must be its text node; a child with no text makes FirstChild
            // null, and reading its Value then throws.
            this.reportTime = DateTime.Parse(msgReportNode.ChildNodes[0].FirstChild.Value);
            this.code       = int.Parse(msgReportNode.ChildNodes[1].FirstChild.Value);
            this.message    = msgReportNode.ChildNodes[2].FirstChild.Value;
        }
	}
}
