/*
 * Checks the wire form of a proxy request without contacting a server: Init is never called on the
 * context, and the XPBootstrap proxy with id 42 is only the request's target. BuildInt32Test makes
 * one Int32Test call with an in, an inout and an out argument. One test parses the message this
 * produces, one feeds a hand-written reply back and captures the callback's arguments, and one
 * checks the order of calls that the request enforces.
 */
using System;
using System.Text;
using System.Xml;

using NUnit.Framework;

namespace valdelin.clcs.ut {
/// <summary>
/// The request a proxy builds, as the server's XmlRequestContext reads it, and the reply mapped
/// back to the out arguments.
/// </summary>
[TestFixture]
public class TestFixture_Request {
    private ITransactionContext m_context = null;
    private XPBootstrap m_bootstrap = null;

    [SetUp]
    public void Setup() {
        m_context = TransactionFactory.Factory.CreateTransactionContext();
        // The id 42 reappears in the message as the address "ts/42".
        m_bootstrap = (XPBootstrap)m_context.CreateOrGetObject(typeof(XPBootstrap), 42);
    }

    private IXProtocolRequest BuildInt32Test() {
        IXProtocolRequest request = m_context.CreateProtocolRequest(m_bootstrap);
        // The order matters: BeginRequest, then AddMethod, then arguments, then EndRequest.
        // ArgumentsOutsideAMethodAreRefused shows that earlier steps out of order throw.
        request.BeginRequest();
        request.AddMethod("Int32Test");
        request.AddInt32Arg(7, eArgumentDirection.kIn);
        request.AddInt32Arg(8, eArgumentDirection.kInOut);
        request.AddInt32Arg(9, eArgumentDirection.kOut);
        request.EndRequest();
        return request;
    }

    [Test]
    public void RequestWithInAndOutArguments() {
        byte[] message = BuildInt32Test().GetMessage();

        // One NUL-terminated UTF-8 document per message.
        Assert.AreEqual(0, message[message.Length - 1]);
        XmlDocument dom = new XmlDocument();
        // The trailing NUL is cut off before decoding, because LoadXml rejects that character.
        dom.LoadXml(Encoding.UTF8.GetString(message, 0, message.Length - 1));

        XmlElement root = dom.DocumentElement;
        Assert.AreEqual("object-request", root.Name);
        Assert.AreEqual("XPBootstrap", root.GetAttribute("type"));
        Assert.AreEqual("ts/42", root.GetAttribute("address"));
        // Only the presence of a request id is checked, not its value.
        Assert.IsNotEmpty(root.GetAttribute("request-id"));
        Assert.AreEqual("Int32Test", root["method"].InnerText);

        XmlNodeList args = root.SelectNodes("argument");
        Assert.AreEqual(3, args.Count);
        string[] directions = { "in", "inout", "out" };
        for (int i = 0; i < 3; i++) {
            XmlElement arg = (XmlElement)args[i];
            Assert.AreEqual(directions[i], arg.GetAttribute("direction"));
            Assert.AreEqual("int32", arg.GetAttribute("type"));
        }
        Assert.AreEqual("7", args[0].InnerText);
        Assert.AreEqual("8", args[1].InnerText);
        // An out argument carries no value: the server supplies it.
        Assert.AreEqual("", args[2].InnerText);
    }

    [Test]
    public void ReplyFillsInOutAndOutArgumentsInOrder() {
        IXProtocolRequest request = BuildInt32Test();
        object[] result = null;
        request.Callback = delegate(object[] i_argv, ClientException i_ex) { result = i_argv; };

        XmlDocument reply = new XmlDocument();
        // The reply carries two int32 values, one for each argument the server returns: inout and
        // out.
        reply.LoadXml("<object-response request-id=\"1\"><retval type=\"int32\">80</retval><retval type=\"int32\">90</retval></object-response>");
        // Only the first retval element is passed, yet the test expects both values, so the
        // request also reads the sibling that follows.
        request.ProcessResponse(reply.DocumentElement["retval"]);

        // Traced: the in argument 7 gets no slot, the inout 8 comes back as 80, and the out
        // argument comes back as 90.
        Assert.AreEqual(new object[] { 80, 90 }, result);
    }

    [Test]
    public void ArgumentsOutsideAMethodAreRefused() {
        IXProtocolRequest request = m_context.CreateProtocolRequest(m_bootstrap);
        // AddMethod before BeginRequest throws.
        Assert.Throws<InvalidOperationException>(delegate { request.AddMethod("Ping"); });
        request.BeginRequest();
        // An argument before any method throws.
        Assert.Throws<InvalidOperationException>(delegate { request.AddInt32Arg(1, eArgumentDirection.kIn); });
        request.AddMethod("Ping");
        // A second method in the same request throws.
        Assert.Throws<InvalidOperationException>(delegate { request.AddMethod("Ping"); });
    }
}
}
