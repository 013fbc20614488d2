using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Xml;

using NUnit.Framework;

using valdelin.tscs;

namespace valdelin.ct.ut
{
	/// <summary>
	/// Requests sent to the XPServer over a loopback socket, the way a client sends them: one XML
	/// document, ended by a zero byte, per request and per reply.
	/// </summary>
	[NUnit.Framework.TestFixture]
	public class TestFixture_XPServer
	{
		[NUnit.Framework.TestFixtureSetUp]
		public void Fixture_Setup()
		{
			PackageManager.RegisterClass(XPUnitTestOSkeleton._classInfo);
			PackageManager.RegisterClass(XPBootstrapSkeleton._classInfo);
			XPServer.Instance.Start();
		}

		/// <summary>
		/// Sends one request and returns the reply document.
		/// </summary>
		private XmlDocument call(string i_request)
		{
			using (TcpClient client = new TcpClient("127.0.0.1", XPServer.Instance.Port))
			{
				client.ReceiveTimeout = 20000;
				NetworkStream stream = client.GetStream();
				byte[] request = Encoding.UTF8.GetBytes(i_request + "\0");
				stream.Write(request, 0, request.Length);

				MemoryStream reply = new MemoryStream();
				int b;
				while ((b = stream.ReadByte()) > 0)
				{
					reply.WriteByte((byte)b);
				}
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(Encoding.UTF8.GetString(reply.ToArray()));
				return doc;
			}
		}

		/// <summary>
		/// An id the server does not know, with the type of a registered class: the server creates
		/// the object under that id and runs the method on it.
		/// </summary>
		[NUnit.Framework.Test()]
		public void Test_MethodOfRegisteredClass()
		{
			XmlDocument reply = call(
				"<object-request request-id=\"17\" address=\"ts/900000001\" type=\"XPUnitTestO\">" +
				"<method>GetTestStringO</method><argument direction=\"out\" type=\"string\"/>" +
				"</object-request>");

			XmlElement root = reply.DocumentElement;
			NUnit.Framework.Assert.AreEqual("object-response", root.Name, root.OuterXml);
			NUnit.Framework.Assert.AreEqual("17", root.GetAttribute("request-id"));
			XmlElement retval = (XmlElement)root.SelectSingleNode("retval");
			NUnit.Framework.Assert.AreEqual("string", retval.GetAttribute("type"));
			NUnit.Framework.Assert.AreEqual("my most excellent string", retval.InnerText);
		}

		private static string request(string i_id, string i_address, string i_method, string i_arguments)
		{
			return "<object-request request-id=\"" + i_id + "\" address=\"ts/" + i_address + "\" type=\"XPBootstrap\">" +
				"<method>" + i_method + "</method>" + i_arguments + "</object-request>";
		}

		private static string retval(XmlDocument i_reply)
		{
			NUnit.Framework.Assert.AreEqual("object-response", i_reply.DocumentElement.Name, i_reply.OuterXml);
			XmlNode retval = i_reply.DocumentElement.SelectSingleNode("retval");
			return (retval == null) ? null : retval.InnerText;
		}

		/// <summary>
		/// A file goes up in a transfer context, through a method that takes a file and returns
		/// one, and comes back down block by block until the empty end block.
		/// </summary>
		[NUnit.Framework.Test()]
		public void Test_FileRoundTrip()
		{
			byte[] content = Encoding.ASCII.GetBytes("file transfer content");
			string upId = retval(call(request("1", "900000003", "_CreateFileTransferContext",
				"<argument direction=\"out\" type=\"int64\"/>")));
			retval(call(request("2", "900000003", "_WriteFileBlock",
				"<argument type=\"int64\">" + upId + "</argument>" +
				"<argument type=\"octets\">" + Convert.ToBase64String(content) + "</argument>")));
			string downId = retval(call(request("3", "900000003", "FileTest",
				"<argument type=\"file\">" + upId + "</argument><argument direction=\"out\" type=\"file\"/>")));

			MemoryStream received = new MemoryStream();
			while (true)
			{
				byte[] block = Convert.FromBase64String(retval(call(request("4", "900000003", "_ReadFileBlock",
					"<argument type=\"int64\">" + downId + "</argument><argument type=\"int32\">8</argument>" +
					"<argument direction=\"out\" type=\"octets\"/>"))));
				if (block.Length == 0)
					break;
				received.Write(block, 0, block.Length);
			}
			retval(call(request("5", "900000003", "_CloseFileTransferContext",
				"<argument type=\"int64\">" + upId + "</argument>")));

			NUnit.Framework.Assert.AreEqual(content, received.ToArray());
		}

		/// <summary>
		/// A type no class is registered for fails the request, with the catalog's error id.
		/// </summary>
		[NUnit.Framework.Test()]
		public void Test_UnregisteredClass()
		{
			XmlDocument reply = call(
				"<object-request request-id=\"18\" address=\"ts/900000002\" type=\"NoSuchClass\">" +
				"<method>GetTestStringO</method><argument direction=\"out\" type=\"string\"/>" +
				"</object-request>");

			XmlElement root = reply.DocumentElement;
			NUnit.Framework.Assert.AreEqual("object-failure", root.Name, root.OuterXml);
			NUnit.Framework.Assert.AreEqual("18", root.GetAttribute("request-id"));
			NUnit.Framework.Assert.AreEqual("Valdelin.PackageManager.UnknownClass",
				root.SelectSingleNode("ixlevik-status/id").InnerText);
		}
	}
}
