/*
 * Runs round-trip tests of a client transaction context against a test server. Before each test,
 * Setup calls ServerProcess.Run and opens a fresh context on localhost at ServerProcess.Port, and
 * TearDown closes it. Most tests get object 1 as a TestServerPrivate through CreateOrGetObject and
 * ask it for an XPBootstrap through a ref argument. They then call that bootstrap's typed test
 * methods and assert what comes back in the ref arguments, using private helpers per type. One
 * test replaces the server with a raw TcpListener to check that Init fails when the connection is
 * closed.
 */
#define DEBUG_OUTPUT

using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using NUnit.Framework;

#pragma warning disable 0219,0414

namespace valdelin.clcs.ut {
/// <summary>
/// Summary description for Communication test fixutre.
/// </summary>
[TestFixture]
public class TestFixture_Communication {
#region Callback test
    /// <summary>
    /// Holds a name and an ArgumentsCallback bound to its own Callback method, so a reply can be
    /// printed under that name.
    /// </summary>
    private class TestCallback {
        /// <summary>
        /// Created once in the constructor and bound to this instance, so every invocation reaches
        /// the same m_name.
        /// </summary>
        public readonly ArgumentsCallback callback;
        private string m_name;
        public TestCallback(string i_name) {
            m_name = i_name;
            callback = new ArgumentsCallback(Callback);
        }

        /// <summary>
        /// With an exception, only the exception is printed and i_argv is left untouched. Otherwise
        /// the arguments are printed as a call, e.g. name "Ping" and argv {1, 2} gives "void
        /// Ping(1, 2);". ToString is called on each element, so every element must be non-null.
        /// </summary>
        private void Callback(object[] i_argv, ClientException i_ex) {
            if (i_ex != null) {
                System.Console.WriteLine(i_ex.ToString());
                return;
            }
            
            System.Console.Write("void {0}(", m_name);
            // Counts the elements written so far, so the ", " separator goes only before the
            // second and later ones.
            int i = 0;
            foreach (object o in i_argv) {
                if (i > 0) System.Console.Write(", ");
                System.Console.Write(o.ToString());
                i++;
            }
            System.Console.WriteLine(");");
        }
    }
#endregion

#region data
    /// <summary>
    /// Request text for Ping: the request id and address are attributes of object-request, and the
    /// method name is a child element.
    /// </summary>
    private const string kPING = "<object-request request-id=\"3\" address=\"ts/1\"><method>Ping</method></object-request>";
    /// <summary>
    /// Same shape as kPING with one out argument whose type is named in its attribute. Verbatim
    /// strings double the quotes instead of escaping them.
    /// </summary>
    private const string kLIST = @"<object-request request-id=""1"" address=""ts/1"">" +
        "<method>GetClassVersionList</method>" +
        @"<argument type=""XProtocolObject.ClassVersionList"" direction=""out""/>" +
        "</object-request>";

    /// <summary>
    /// Replaced in every Setup and closed in every TearDown, so no test sees another test's
    /// context.
    /// </summary>
    private ITransactionContext m_context = null;

    /// <summary>
    /// Kept as fields rather than locals because the TestDeadlock callbacks run outside that test
    /// method and still need to reach the bootstrap.
    /// </summary>
    private TestServerPrivate m_testServer = null;
    private XPBootstrap       m_bootstrap = null;
#endregion
//-------------------------------------------------------------------
//
//  SetUp
//
//-------------------------------------------------------------------
    [SetUp]
    public void Setup() {
        // Run comes before Init, which connects to localhost at ServerProcess.Port.
        ServerProcess.Run();
        m_context = TransactionFactory.Factory.CreateTransactionContext();
        m_context.Init("localhost", ServerProcess.Port);
    }

    [TearDown]
    public void TearDown() {
        // Closes the context that Setup opened for this test.
        m_context.Close();
    }

#region TestIXProtocolRequest
//-------------------------------------------------------------------
//
//  void TestIXProtocolRequest()
//
//-------------------------------------------------------------------
    [Test]
    public void TestIXProtocolRequest() {
        // Builds a request by hand in the order BeginRequest, AddMethod, EndRequest, addressed to
        // the context's TestServer. The test passes as long as queueing and SyncAll throw nothing.
        IXProtocolRequest request = m_context.CreateProtocolRequest(m_context.TestServer);

        request.BeginRequest();
        request.AddMethod("Ping");
        request.EndRequest();

        m_context.QueueRequest(request, false, false);
        m_context.SyncAll();
    }
#endregion

#region File tests

    /// <summary>
    /// Writes "test data" (9 bytes with StreamWriter's default UTF-8) into a source stream and
    /// wraps source and destination in RemoteFile. It then calls FileTest and compares the full
    /// contents of both streams byte by byte.
    /// </summary>
    private void _TestFileSmall(XPBootstrap i_bootstrap) {
        MemoryStream to = new MemoryStream();

        MemoryStream from = new MemoryStream();
        StreamWriter os = new StreamWriter(from);
        os.Write("test data");
        os.Flush();
        // After the write and Flush the position sits at 9, the end. Resetting it to 0 makes the
        // stream read from its first byte.
        from.Position = 0;
        RemoteFile fromFile = new RemoteFile(from);
        RemoteFile toFile   = new RemoteFile(to);

        i_bootstrap.FileTest(fromFile, toFile);

        // The destination stream is read only after WaitOne on its RemoteFile returns. ToArray
        // then takes the whole buffer whatever the position.
        toFile.WaitOne();

        Assert.IsTrue(IsEqual(from.ToArray(), to.ToArray()));
    }
    /// <summary>
    /// Same round trip as _TestFileSmall with 10000 copies of the 9-byte text, so 90000 bytes pass
    /// through FileTest.
    /// </summary>
    private void _TestFileLarge(XPBootstrap i_bootstrap) {
        MemoryStream to = new MemoryStream();

        MemoryStream from = new MemoryStream();
        StreamWriter os = new StreamWriter(from);
        // Everything is written before the single Flush below. StreamWriter may push parts to the
        // stream earlier, but all bytes are there once Flush returns.
        for (int i = 0; i < 10000; i++) {
            os.Write("test data");
        }
        os.Flush();
        from.Position = 0;
        RemoteFile fromFile = new RemoteFile(from);
        RemoteFile toFile   = new RemoteFile(to);

        i_bootstrap.FileTest(fromFile, toFile);

        toFile.WaitOne();

        Assert.IsTrue(IsEqual(from.ToArray(), to.ToArray()));
    }
#endregion

    [Test]
    public void TestDeadlock() {
        // Each Int8Test here uses the callback form, and each callback tries a blocking call on
        // the same bootstrap from inside the callback. The callbacks expect a ClientException
        // instead of a hang.
        m_testServer = (TestServerPrivate) m_context.CreateOrGetObject(typeof(TestServerPrivate), 1);
        m_testServer.CreateTestObject(ref m_bootstrap);
        // SyncAll on the bootstrap's own context follows each callback-form request. The second
        // request's callback itself calls SyncAll.
        m_bootstrap.Int8Test(1, 2, 3, new ArgumentsCallback(wrongImplementation));
        m_bootstrap._Context.SyncAll();
        m_bootstrap.Int8Test(1, 2, 3, new ArgumentsCallback(wrongImplementation1));
        m_bootstrap._Context.SyncAll();
        
    }
    
    /// <summary>
    /// Makes a synchronous ref-argument Int8Test from inside the callback. The call must throw
    /// ClientException, because reaching Assert.IsTrue(false) fails with an AssertionException,
    /// which the catch below does not take. i_argv and i_exception are ignored.
    /// </summary>
    private void wrongImplementation(object [] i_argv, ClientException i_exception) {
        sbyte i1, i2;
        i1 = 2;
        i2 = 2;
        try {
            m_bootstrap.Int8Test(1, ref i1, ref i2);
            Assert.IsTrue(false);
        }
        catch (ClientException e) {
            System.Console.WriteLine(e.Message);
        }
    }

    /// <summary>
    /// Calls SyncAll on the same context from inside a callback, which must throw ClientException.
    /// Returning normally hits the failing assertion.
    /// </summary>
    private void wrongImplementation1(object [] i_argv, ClientException i_exception) {
        try {
            m_bootstrap._Context.SyncAll();
            Assert.IsTrue(false);
        }
        catch (ClientException e) {
            System.Console.WriteLine(e.Message);
        }
    }

    /// <summary>
    /// A server that closes the connection after reading the first request: Init has to fail
    /// instead of waiting for its reply for ever.
    /// </summary>
    [Test]
    public void TestServerClosesConnection() {
        // Port 0 lets the operating system pick a free loopback port. The client reads the actual
        // port back from LocalEndpoint.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        // The fake server accepts exactly one connection, reads it one byte at a time, and then
        // disposes the socket through using, which closes the connection.
        new Thread(delegate() {
            using (Socket socket = listener.AcceptSocket()) {
                // Reads up to the zero byte that ends the request, then closes.
                byte[] buffer = new byte[1];
                // Stops on a zero byte, or when Receive returns 0 because the peer has already
                // closed. Either way the connection is closed without any reply.
                while (socket.Receive(buffer) == 1 && buffer[0] != 0) {
                }
            }
        }).Start();
        Exception error = null;
        // Init runs on its own thread so the test can give up after a timeout instead of blocking.
        // error is captured by the closure and read only after Join reports that the thread ended.
        Thread client = new Thread(delegate() {
            try {
                TransactionFactory.Factory.CreateTransactionContext().Init("localhost",
                    ((IPEndPoint)listener.LocalEndpoint).Port);
            }
            catch (Exception e) {
                error = e;
            }
        });
        // A background thread does not keep the process alive if Init never returns.
        client.IsBackground = true;
        client.Start();
        // Waits at most 10000 ms, which is 10 seconds. The result is false if Init is still
        // running at that point.
        bool ended = client.Join(10000);
        // Stopped before the assertions, so the listener is released whether or not they pass.
        listener.Stop();
        Assert.IsTrue(ended);
        // Also fails when error is null, that is, when Init returned normally.
        Assert.IsInstanceOf<ClientException>(error);
    }

#region Primitives
//-------------------------------------------------------------------
//
//  TestPrimitives
//
//-------------------------------------------------------------------
    [Test]
    public void TestPrimitives() {
        // Runs the file round trips first, then each primitive type through its helper. Each
        // helper takes two inputs plus, for the integer types, the expected results.
        TestServerPrivate testServer = (TestServerPrivate) m_context.CreateOrGetObject(
            typeof(TestServerPrivate), 1);
        XPBootstrap bootstrap = null;
        testServer.CreateTestObject(ref bootstrap);
        _TestFileSmall(bootstrap);
        _TestFileLarge(bootstrap);
        byte[] o = new byte[] { (byte) 'a', (byte) 'b', (byte) 'c',
                                              (byte) 'd', (byte) '\n' };
        // Replaces the 5-byte array with 10,000,000 bytes cycling through 25 letters. i % 25 gives
        // 0 to 24, so the letters run from 'a' to 'y', and e.g. i = 26 gives 'b'.
        o = new byte[10000000];
        for (int i = 0; i < 10000000; i++) {
            o[i] = (byte) ('a' + (i % 25));
        }
        // The expected values are each input plus one: (11, 17) gives (12, 18). The second and
        // third cases move the results to the type's maximum and to one above its minimum, without
        // overflowing.
        _TestInt8(bootstrap,  11, 17,  12, 18);
        _TestInt8(bootstrap, 126, 17, 127, 18);
        _TestInt8(bootstrap, -128, 17, -127, 18);

        _TestInt16(bootstrap,  11, 17,  12, 18);
        _TestInt16(bootstrap, 32766, 17, 32767, 18);
        _TestInt16(bootstrap, -32768, 17, -32767, 18);

        _TestInt32(bootstrap,  11, 17,  12, 18);
        _TestInt32(bootstrap, 2147483646, 17, 2147483647, 18);
        _TestInt32(bootstrap, -2147483648, 17, -2147483647, 18);

        _TestInt64(bootstrap,  11, 17,  12, 18);
        _TestInt64(bootstrap, 9223372036854775806L, 17, 9223372036854775807L, 18);
        _TestInt64(bootstrap, -9223372036854775808L, 17, -9223372036854775807L, 18);

        // The four calls cover every combination of the two inputs. _TestBool expects value2 to
        // become !value1 and value3 to become the negated original value2.
        _TestBool(bootstrap, false, false);
        _TestBool(bootstrap, false, true);
        _TestBool(bootstrap, true,  false);
        _TestBool(bootstrap, true,  true);

        // Expects each value plus 1.0, e.g. -3.5 gives -2.5 and -7.5 gives -6.5. These values are
        // exact in binary, so == is a valid comparison.
        _TestDouble(bootstrap,  3.5,  7.5);
        _TestDouble(bootstrap, -3.5, -7.5);

        // Expects each string doubled, e.g. "a" gives "aa". The later cases carry XML markup
        // characters and CDATA delimiters, the same markup the request strings above use.
        _TestString(bootstrap, "a", "b");
        _TestString(bootstrap, "<&abc>", "<&def>");
        _TestString(bootstrap, "<![CDATA[ some stuff ]]>", "]]> <![CDATA[");

        // Octets are expected to be passed through unchanged: value2 receives value1, and value3
        // receives the original value2.
        _TestOctets(bootstrap, "a", "b");
        _TestOctets(bootstrap, "<&abc>", "<&def>");
        _TestOctets(bootstrap, "<![CDATA[ some stuff ]]>", "]]> <![CDATA[");
    }
#endregion

#region Enums
//-------------------------------------------------------------------
//
//  TestEnums
//
//-------------------------------------------------------------------
    [Test]
    public void TestEnums() {
        // Reading anEnum from a new MyStruct only needs the default construction. The round trip
        // itself is done by _testEnums.
        TestServerPrivate testServer = (TestServerPrivate) m_context.CreateOrGetObject(
            typeof(TestServerPrivate), 1);
        XPBootstrap bootstrap = null;
        testServer.CreateTestObject(ref bootstrap);

        XPBootstrap.MyStruct myStruct = new XPBootstrap.MyStruct();
        XPBootstrap.eMyEnum myEnum = myStruct.anEnum; 

        // Expects value2 to receive kSymbol1 and value3 to receive the original kSymbol2.
        _testEnums(bootstrap, XPBootstrap.eMyEnum.kSymbol1, 
                               XPBootstrap.eMyEnum.kSymbol2);
    }
#endregion

#region List
//-------------------------------------------------------------------
//
//  TestList
//
//-------------------------------------------------------------------
    [Test]
    public void TestList() {
        // Every list helper fills a 2-element value1 and a 3-element value2 and checks the first
        // element and the count of each result, so a swapped or truncated reply shows up.
        TestServerPrivate testServer = (TestServerPrivate) m_context.CreateOrGetObject(
            typeof(TestServerPrivate), 1);
        XPBootstrap bootstrap = null;
        testServer.CreateTestObject(ref bootstrap);

        _TestListInt8(bootstrap);
        _TestListInt16(bootstrap);
        _TestListInt32(bootstrap);
        _TestListInt64(bootstrap);

        _TestListBool(bootstrap);
        _TestListDouble(bootstrap);
        _TestListString(bootstrap);
        _TestListOctets(bootstrap);
        _TestListEnum(bootstrap);

        _TestListList(bootstrap);
    }
#endregion

#region Struct
//-------------------------------------------------------------------
//
//  TestStruct
//
//-------------------------------------------------------------------
    [Test]
    public void TestStruct() {
        // myStruct1 holds every type minimum and kSymbol1, and myStruct2 holds every maximum,
        // kSymbol2 and one list entry. StructTest is expected to copy myStruct1 into myStruct2 and
        // the original myStruct2 into myStruct3.
        TestServerPrivate testServer = (TestServerPrivate) m_context.CreateOrGetObject(
            typeof(TestServerPrivate), 1);
        XPBootstrap bootstrap = null;
        testServer.CreateTestObject(ref bootstrap);

        // anOctets, aStruct and aList are used right after construction, so a new MyStruct has to
        // create them.
        XPBootstrap.MyStruct myStruct1 = new XPBootstrap.MyStruct();

        XPBootstrap.MyStruct myStruct2 = new XPBootstrap.MyStruct();
        XPBootstrap.MyStruct myStruct3 = new XPBootstrap.MyStruct();

        XPBootstrap.MyStruct myStruct4 = new XPBootstrap.MyStruct();
        XPBootstrap.MyStruct myStruct5 = new XPBootstrap.MyStruct();

        myStruct1.anInt8 = sbyte.MinValue;
        myStruct1.anInt16 = short.MinValue;
        myStruct1.anInt32 = int.MinValue;
        myStruct1.anInt64 = long.MinValue;
        myStruct1.aBool = false;
        myStruct1.aDouble = 5.5;
        myStruct1.aString = "abc";
        myStruct1.anOctets.AddRange(ToBytes("def"));
        myStruct1.anEnum = XPBootstrap.eMyEnum.kSymbol1;
        myStruct1.aStruct.anInt32 = 3;

        myStruct2.anInt8 = sbyte.MaxValue;
        myStruct2.anInt16 = short.MaxValue;
        myStruct2.anInt32 = int.MaxValue;
        myStruct2.anInt64 = long.MaxValue;
        myStruct2.aBool = true;
        myStruct2.aDouble = -6.5;
        myStruct2.aString = "ghi";
        myStruct2.anOctets.AddRange(ToBytes("jkl"));
        myStruct2.anEnum = XPBootstrap.eMyEnum.kSymbol2;
        myStruct2.aStruct.anInt32 = 9;
        myStruct2.aList.Add(5);

        // Clones are taken before the call because myStruct2 is passed by ref and overwritten. The
        // clones keep the values the results are compared with.
        myStruct4 = (XPBootstrap.MyStruct) myStruct1.Clone();
        myStruct5 = (XPBootstrap.MyStruct) myStruct2.Clone();

        // Compared through Equals on the whole struct, not field by field.
        bootstrap.StructTest(myStruct1, ref myStruct2, ref myStruct3);
        Assert.IsTrue(myStruct2.Equals(myStruct4));
        Assert.IsTrue(myStruct3.Equals(myStruct5));
    }
#endregion

#region Tests
    /// <summary>
    /// Expects i_value2 to receive i_value1 and value3 to receive the original i_value2, which is
    /// why both are saved before the call.
    /// </summary>
    private void _testEnums(XPBootstrap i_bootstrap, XPBootstrap.eMyEnum i_value1,
                                                    XPBootstrap.eMyEnum i_value2) {
        XPBootstrap.eMyEnum value3 = XPBootstrap.eMyEnum.kSymbol1;
        XPBootstrap.eMyEnum result1 = i_value1;
        XPBootstrap.eMyEnum result2 = i_value2;

        i_bootstrap.EnumTest(i_value1, ref i_value2, ref value3);
        Assert.IsTrue(i_value2 == result1);
        Assert.IsTrue(value3 == result2);
        Assert.IsTrue(value3 == result2);
    }
//-------------------------------------------------------------------
//
//  _TestInt8
//
//-------------------------------------------------------------------
    private void _TestInt8(XPBootstrap i_bootstrap, sbyte i_value1, sbyte i_value2,
                                                    sbyte i_result1, sbyte i_result2) {
        // Two-step form: the first overload sends the three values and returns a GenericCallback
        // through out. The second takes that callback and fills value2 and value3 by ref. With
        // (11, 17) both are expected back as (12, 18).
        sbyte value1 = i_value1;
        sbyte value2 = i_value2;
        sbyte value3 = 0;

        GenericCallback callback;
        // value3 is sent as 0, and only the second call's ref results are asserted.
        i_bootstrap.Int8Test(out callback, value1, value2, value3);
        i_bootstrap.Int8Test(callback, ref value2, ref value3);
        Assert.AreEqual(value2, i_result1);
        Assert.AreEqual(value3, i_result2);
    }
//-------------------------------------------------------------------
//
//  _TestInt16
//
//-------------------------------------------------------------------
    private void _TestInt16(XPBootstrap i_bootstrap, Int16 i_value1, Int16 i_value2, Int16 i_result1, Int16 i_result2) {
        // value3 starts at 0 and is overwritten by the call. E.g. (32766, 17) is expected to come
        // back as (32767, 18).
        Int16 value3 = 0;

        i_bootstrap.Int16Test(i_value1, ref i_value2, ref value3);
        Assert.AreEqual(i_value2, i_result1);
        Assert.AreEqual(value3,   i_result2);
    }
//-------------------------------------------------------------------
//
//  _TestInt32
//
//-------------------------------------------------------------------
    private void _TestInt32(XPBootstrap i_bootstrap, Int32 i_value1, Int32 i_value2, Int32 i_result1, Int32 i_result2) {
        Int32 value3 = 0;

        i_bootstrap.Int32Test(i_value1, ref i_value2, ref value3);
        Assert.IsTrue(i_value2 == i_result1);
        Assert.IsTrue(value3 == i_result2);
    }
//-------------------------------------------------------------------
//
//  _TestInt64
//
//-------------------------------------------------------------------
    private void _TestInt64(XPBootstrap i_bootstrap, Int64 i_value1, Int64 i_value2, Int64 i_result1, Int64 i_result2) {
        Int64 value3 = 0;

        i_bootstrap.Int64Test(i_value1, ref i_value2, ref value3);
        Assert.IsTrue(i_value2 == i_result1);
        Assert.IsTrue(value3 == i_result2);
    }
//-------------------------------------------------------------------
//
//  _TestBool
//
//-------------------------------------------------------------------
    private void _TestBool(XPBootstrap i_bootstrap, bool i_value1, bool i_value2) {
        // result2 is computed before the call because i_value2 is overwritten through ref. E.g.
        // inputs (true, false) expect i_value2 false and value3 true.
        bool value3 = false;
        bool result2 = !i_value2;

        i_bootstrap.BoolTest(i_value1, ref i_value2, ref value3);
        Assert.IsTrue(i_value2 == !i_value1);
        Assert.IsTrue(value3 == result2);
    }
//-------------------------------------------------------------------
//
//  _TestDouble
//
//-------------------------------------------------------------------
    private void _TestDouble(XPBootstrap i_bootstrap, double i_value1, double i_value2) {
        double value3 = 0.0;
        // Computed before the call for the same ref reason. Inputs 3.5 and 7.5 expect 4.5 and 8.5.
        double result1 = i_value1 + 1.0;
        double result2 = i_value2 + 1.0;

        i_bootstrap.DoubleTest(i_value1, ref i_value2, ref value3);
        Assert.IsTrue(i_value2 == result1);
        Assert.IsTrue(value3 == result2);
    }
//-------------------------------------------------------------------
//
//  _TestString
//
//-------------------------------------------------------------------
    private void _TestString(XPBootstrap i_bootstrap, string i_value1, string i_value2) {
        string value3 = "";
        // "<&abc>" is expected back as "<&abc><&abc>". The doubled values are built before
        // i_value2 is overwritten.
        string result1 = i_value1 + i_value1;
        string result2 = i_value2 + i_value2;

        i_bootstrap.StringTest(i_value1, ref i_value2, ref value3);
        Assert.IsTrue(i_value2 == result1);
        Assert.IsTrue(value3 == result2);
    }
//-------------------------------------------------------------------
//
//  ToBytes
//
//-------------------------------------------------------------------
    internal static byte[] ToBytes(string i_str) {
        // StreamWriter's default encoding is UTF-8 without a byte order mark, so "abc" gives the 3
        // bytes 0x61 0x62 0x63. ToArray returns everything written, whatever the position.
        MemoryStream stream = new MemoryStream();
        StreamWriter writer = new StreamWriter(stream);
        writer.Write(i_str);
        writer.Flush();
        return stream.ToArray();
    }
//-------------------------------------------------------------------
//
//  IsEqual
//
//-------------------------------------------------------------------
    internal static bool IsEqual(byte[] i_1, byte[] i_2) {
        // Lengths differ means false at once. Equal lengths are compared element by element until
        // the first mismatch, e.g. {1, 2} against {1, 3} is false at index 1. Two empty arrays are
        // equal, and a null argument throws on Length.
        if (i_1.Length == i_2.Length) {
            for (int i = 0; i < i_1.Length; i++) {
                if (i_1[i] != i_2[i]) {
                    return false;
                }
            }
            return true;
        }
        else {
            return false;
        }
    }
//-------------------------------------------------------------------
//
//  _TestOctets
//
//-------------------------------------------------------------------
    private void _TestOctets(XPBootstrap i_bootstrap, string i_value1, string i_value2) {
        // Clones hold the expected values, because value2 is replaced through ref. value3 starts
        // as an empty array.
        byte[] value1 = ToBytes(i_value1);
        byte[] value2 = ToBytes(i_value2);
        byte[] value3 = new byte[0];
        byte[] result1 = (byte[]) value1.Clone();
        byte[] result2 = (byte[]) value2.Clone();

        i_bootstrap.OctetsTest(value1, ref value2, ref value3);
        Assert.IsTrue(IsEqual(value2, result1));
        Assert.IsTrue(IsEqual(value3, result2));
    }
//-------------------------------------------------------------------
//
//  _TestListInt8
//
//-------------------------------------------------------------------
    private void _TestListInt8(XPBootstrap i_bootstrap) {
        // Starts value1 at -128 and value2 at 127, so the first elements show both the range ends
        // and which list ended up where.
        XPBootstrap.ListInt8 value1 = new XPBootstrap.ListInt8();
        XPBootstrap.ListInt8 value2 = new XPBootstrap.ListInt8();
        XPBootstrap.ListInt8 value3 = new XPBootstrap.ListInt8();

        value1.Add(-128);
        value1.Add(8);
        value2.Add(127);
        value2.Add(-3);
        value2.Add(9);
        i_bootstrap.ListTestInt8(value1, ref value2, ref value3);
        Assert.IsTrue(value2[0] == -128);
        Assert.IsTrue(value2.Count == 2);
        Assert.IsTrue(value3[0] == 127);
        Assert.IsTrue(value3.Count == 3);
    }
//-------------------------------------------------------------------
//
//  _TestListInt16
//
//-------------------------------------------------------------------
    private void _TestListInt16(XPBootstrap i_bootstrap) {
        XPBootstrap.ListInt16 value1 = new XPBootstrap.ListInt16();
        XPBootstrap.ListInt16 value2 = new XPBootstrap.ListInt16();
        XPBootstrap.ListInt16 value3 = new XPBootstrap.ListInt16();

        value1.Add(-32768);
        value1.Add(8);
        value2.Add(32767);
        value2.Add(-3);
        value2.Add(9);
        i_bootstrap.ListTestInt16(value1, ref value2, ref value3);
        Assert.IsTrue(value2[0] == -32768);
        Assert.IsTrue(value2.Count == 2);
        Assert.IsTrue(value3[0] == 32767);
        Assert.IsTrue(value3.Count == 3);
    }
//-------------------------------------------------------------------
//
//  _TestListInt32
//
//-------------------------------------------------------------------
    private void _TestListInt32(XPBootstrap i_bootstrap) {
        XPBootstrap.ListInt32 value1 = new XPBootstrap.ListInt32();
        XPBootstrap.ListInt32 value2 = new XPBootstrap.ListInt32();
        XPBootstrap.ListInt32 value3 = new XPBootstrap.ListInt32();

        value1.Add(-2147483648);
        value1.Add(8);
        value2.Add(2147483647);
        value2.Add(-3);
        value2.Add(9);
        i_bootstrap.ListTestInt32(value1, ref value2, ref value3);
        Assert.IsTrue(value2[0] == -2147483648);
        Assert.IsTrue(value2.Count == 2);
        Assert.IsTrue(value3[0] == 2147483647);
        Assert.IsTrue(value3.Count == 3);
    }
//-------------------------------------------------------------------
//
//  _TestListInt64
//
//-------------------------------------------------------------------
    private void _TestListInt64(XPBootstrap i_bootstrap) {
        XPBootstrap.ListInt64 value1 = new XPBootstrap.ListInt64();
        XPBootstrap.ListInt64 value2 = new XPBootstrap.ListInt64();
        XPBootstrap.ListInt64 value3 = new XPBootstrap.ListInt64();

        value1.Add(-9223372036854775808);
        value1.Add(8);
        value2.Add(9223372036854775807);
        value2.Add(-3);
        value2.Add(9);
        i_bootstrap.ListTestInt64(value1, ref value2, ref value3);
        Assert.IsTrue(value2[0] == -9223372036854775808);
        Assert.IsTrue(value2.Count == 2);
        Assert.IsTrue(value3[0] == 9223372036854775807);
        Assert.IsTrue(value3.Count == 3);
    }
//-------------------------------------------------------------------
//
//  _TestListBool
//
//-------------------------------------------------------------------
    private void _TestListBool(XPBootstrap i_bootstrap) {
        // r1 equals value1[0], so value2 is expected to start with true. value3 must start with
        // false, the original value2[0].
        XPBootstrap.ListBool value1 = new XPBootstrap.ListBool();
        XPBootstrap.ListBool value2 = new XPBootstrap.ListBool();
        XPBootstrap.ListBool value3 = new XPBootstrap.ListBool();

        bool r1 = true;

        value1.Add(true);
        value1.Add(false);
        value2.Add(false);
        value2.Add(true);
        value2.Add(true);
        i_bootstrap.ListTestBool(value1, ref value2, ref value3);
        Assert.IsTrue(value2[0] == r1);
        Assert.IsTrue(value2.Count == 2);
        Assert.IsTrue(!value3[0]);
        Assert.IsTrue(value3.Count == 3);
    }
//-------------------------------------------------------------------
//
//  _TestListDouble
//
//-------------------------------------------------------------------
    private void _TestListDouble(XPBootstrap i_bootstrap) {
        // The large negative entry is sent but not asserted. Only the first elements and the
        // counts are checked.
        XPBootstrap.ListDouble value1 = new XPBootstrap.ListDouble();
        XPBootstrap.ListDouble value2 = new XPBootstrap.ListDouble();
        XPBootstrap.ListDouble value3 = new XPBootstrap.ListDouble();

        value1.Add(5.5);
        value1.Add(8.4);
        value2.Add(7.5);
        value2.Add(-62500000000.0);
        value2.Add(23.3);
        i_bootstrap.ListTestDouble(value1, ref value2, ref value3);
        Assert.IsTrue(value2[0] == 5.5);
        Assert.IsTrue(value2.Count == 2);
        Assert.IsTrue(value3[0] == 7.5);
        Assert.IsTrue(value3.Count == 3);
    }
//-------------------------------------------------------------------
//
//  _TestListString
//
//-------------------------------------------------------------------
    private void _TestListString(XPBootstrap i_bootstrap) {
        XPBootstrap.ListString value1 = new XPBootstrap.ListString();
        XPBootstrap.ListString value2 = new XPBootstrap.ListString();
        XPBootstrap.ListString value3 = new XPBootstrap.ListString();

        value1.Add("abc");
        value1.Add("def");
        value2.Add("ghi");
        value2.Add("jkl");
        value2.Add("mno");
        i_bootstrap.ListTestString(value1, ref value2, ref value3);
        Assert.IsTrue(value2[0] == "abc");
        Assert.IsTrue(value2.Count == 2);
        Assert.IsTrue(value3[0] == "ghi");
        Assert.IsTrue(value3.Count == 3);
    }
//-------------------------------------------------------------------
//
//  _TestListOctets
//
//-------------------------------------------------------------------
    private void _TestListOctets(XPBootstrap i_bootstrap) {
        // Elements are compared with IsEqual because == on byte arrays compares references, not
        // contents.
        XPBootstrap.ListOctets value1 = new XPBootstrap.ListOctets();
        XPBootstrap.ListOctets value2 = new XPBootstrap.ListOctets();
        XPBootstrap.ListOctets value3 = new XPBootstrap.ListOctets();

        value1.Add(ToBytes("abc"));
        value1.Add(ToBytes("def"));
        value2.Add(ToBytes("ghi"));
        value2.Add(ToBytes("jkl"));
        value2.Add(ToBytes("mno"));
        i_bootstrap.ListTestOctets(value1, ref value2, ref value3);
        Assert.IsTrue(IsEqual(value2[0], ToBytes("abc")));
        Assert.IsTrue(IsEqual(value3[0], ToBytes("ghi")));
        Assert.IsTrue(value2.Count == 2);
        Assert.IsTrue(value3.Count == 3);
    }
//-------------------------------------------------------------------
//
//  _TestListEnum
//
//-------------------------------------------------------------------
    private void _TestListEnum(XPBootstrap i_bootstrap) {
        // value2 starts with kSymbol3, which value1 lacks, so value3[0] == kSymbol3 shows that
        // value3 got the original value2.
        XPBootstrap.ListEnum value1 = new XPBootstrap.ListEnum();
        XPBootstrap.ListEnum value2 = new XPBootstrap.ListEnum();
        XPBootstrap.ListEnum value3 = new XPBootstrap.ListEnum();

        value1.Add(XPBootstrap.eMyEnum.kSymbol1);
        value1.Add(XPBootstrap.eMyEnum.kSymbol2);
        value2.Add(XPBootstrap.eMyEnum.kSymbol3);
        value2.Add(XPBootstrap.eMyEnum.kSymbol2);
        value2.Add(XPBootstrap.eMyEnum.kSymbol1);
        i_bootstrap.ListTestEnum(value1, ref value2, ref value3);
        Assert.IsTrue(value2[0] == XPBootstrap.eMyEnum.kSymbol1);
        Assert.IsTrue(value2.Count == 2);
        Assert.IsTrue(value3[0] == XPBootstrap.eMyEnum.kSymbol3);
        Assert.IsTrue(value3.Count == 3);
    }
//-------------------------------------------------------------------
//
//  _TestListList
//
//-------------------------------------------------------------------
    private void _TestListList(XPBootstrap i_bootstrap) {
        // Nested lists: each outer list holds one ListInt8 with one element. 5 is expected to move
        // into value2 and 3 into value3.
        XPBootstrap.ListList value1 = new XPBootstrap.ListList();
        XPBootstrap.ListList value2 = new XPBootstrap.ListList();
        XPBootstrap.ListList value3 = new XPBootstrap.ListList();
        XPBootstrap.ListInt8 subvalue1 = new XPBootstrap.ListInt8();
        XPBootstrap.ListInt8 subvalue2 = new XPBootstrap.ListInt8();

        // The counts checked before the call confirm that new lists start empty and that Add nests
        // the inner list, so a failure after the call points at the round trip.
        Assert.IsTrue(value1.Count == 0);
        Assert.IsTrue(value2.Count == 0);
        subvalue1.Add(5);
        subvalue2.Add(3);
        value1.Add(subvalue1);
        value2.Add(subvalue2);
        Assert.IsTrue(value1.Count == 1);
        Assert.IsTrue(value1[0].Count == 1);
        Assert.IsTrue(value2.Count == 1);
        Assert.IsTrue(value2[0].Count == 1);
        // value3 goes in empty and must come back with the original single-element nested list.
        i_bootstrap.ListTestList(value1, ref value2, ref value3);
        Assert.IsTrue(value2[0][0] == 5);
        Assert.IsTrue(value3[0][0] == 3);
        Assert.IsTrue(value2.Count == 1);
        Assert.IsTrue(value2[0].Count == 1);
        Assert.IsTrue(value3.Count == 1);
        Assert.IsTrue(value3[0].Count == 1);
    }
#endregion
    }
}
