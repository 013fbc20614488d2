/*
 * Drives the client object library against a running server. Each test creates or fetches remote
 * objects through the context, changes properties, lists and references, pushes the changes with
 * SyncAll, drops cached state with InvalidateAll or _Invalidate, and reads values back so they
 * come from the server. Several tests use the bootstrap's _GetPrefetchCount to assert how many
 * fetches a sequence of reads costs. TestEvents checks an event round trip through a callback that
 * sets a shared flag.
 */
using System;
using System.Xml.XPath;
using System.Threading;
using System.Net.Sockets;
using System.IO;

using NUnit.Framework;

namespace valdelin.clcs.ut
{
    /// <summary>
    /// Tests against a live server on localhost, the one ServerProcess starts; each test gets a
    /// fresh context and a handle to test server object 1, and depends on the server's fixed
    /// default values such as "xyz", "qrt" and "dzz".
    /// </summary>
    [TestFixture]
    public class TestFixture_RemoteObject
	{
		ITransactionContext m_context;
		TestServerPrivate m_testServer;

		[SetUp]
		public void Setup()
		{
			// Runs before every test, so each test gets its own context bound to the server's
			// port, and test object 1 is fetched or created through CreateOrGetObject.
			ServerProcess.Run();
			m_context = TransactionFactory.Factory.CreateTransactionContext();
			m_context.Init("localhost", ServerProcess.Port);
			m_testServer = (TestServerPrivate)m_context.CreateOrGetObject(typeof(TestServerPrivate), 1L);
		}

		[TearDown]
		public void TearDown()
		{
			// Closing the context after each test keeps one test's connection and cached objects
			// out of the next test.
			m_context.Close();
		}

		[Test]
		public void UnknownObjectException()
		{
			// Both blocks only print exceptions, so the test passes whether or not the calls on
			// these freshly created objects throw.
			XPBootstrap newBootstrap = XPBootstrap._Create(m_testServer._Context);
			try
			{
				short i = 0;
				short j = 1;
				short k = 2;
				newBootstrap.Int16Test(i, ref j, ref k);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}

			try
			{
				XPUnitTestC newData = XPUnitTestC._Create(newBootstrap._Context);
				XPUnitTestD newRef = XPUnitTestD._Create(newBootstrap._Context);
				newData.secondReference = newRef;
				newRef._SetXml("", false);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
			}
		}

		[Test]
		public void TestMultiRelated()
		{
			XPBootstrap newBootstrap = null;
			// Fresh bootstrap and unit test objects come from server calls that return them
			// through ref parameters, and most tests start this way.
			m_testServer.CreateTestObject(ref newBootstrap);
			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);
			unitTestOrig._Context.SyncAll();

			// test both single related and multi related objects
			unitTestOrig.polymorphicSubNode = XPUnitTestC._Create(newBootstrap._Context);
			// The asserts after this sync expect the server to have put one D object into
			// subNodeListD and to have set it as the new C object's secondReference.
			unitTestOrig._Context.SyncAll();

			Assert.IsTrue(unitTestOrig.subNodeListD.Count == 1);
			Assert.IsTrue(unitTestOrig.polymorphicSubNode.secondReference != null);
			Assert.IsTrue(unitTestOrig.polymorphicSubNode.secondReference == unitTestOrig.subNodeListD[0]);

			// The node is added to the list, removed from it and then cleared, with a sync after
			// each step; these steps have no asserts and only need to run without throwing.
			unitTestOrig.polymorphicSubNodeList.Add(unitTestOrig.polymorphicSubNode);
			unitTestOrig._Context.SyncAll();

			unitTestOrig.polymorphicSubNodeList.RemoveAt(0);
			unitTestOrig._Context.SyncAll();

			unitTestOrig.polymorphicSubNode = null;
			unitTestOrig._Context.SyncAll();
		}

		[Test]
		public void TestNewObjectAccess()
		{
			XPUnitTestA unitTest1 = XPUnitTestA._Create(m_context);
			String strA = string.Empty;
			unitTest1.GetTestStringA(ref strA);
			
			// the server should have already set the value, this will 
			// cause the value to be sync'ed from the server
			Assert.IsTrue(strA == "xyz");
		}

	
		[Test]
		public void TestObjectNode()
		{
			XPBootstrap newBootstrap = null;
			m_testServer.CreateTestObject(ref newBootstrap);
			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);

			XPUnitTestA subTestA = null;
			XPUnitTestC subTestC = null;
			subTestA = unitTestOrig.polymorphicSubNode;
			Assert.IsTrue(subTestA == null);
			subTestC = (XPUnitTestC)m_context.CreateNewObject(typeof(XPUnitTestC));
			unitTestOrig.polymorphicSubNode = subTestC;

			// this will block
			String str = subTestC.stringVarC;
			// The C default "qrt" and the inherited "xyz" must come from the server, because the
			// object was created locally and never given these values.
			Assert.IsTrue(str == "qrt");

			str = subTestC.stringVar;
			Assert.IsTrue(str == "xyz");

			// change the strings
			subTestC.stringVar = "123";
			subTestC.stringVarC = "321";

			// subNode is read without ever being set and still carries the server default "dzz".
			XPUnitTestD subTestD = subTestC.subNode;
			str = subTestD.stringVarD;
			Assert.IsTrue(str == "dzz");
			subTestD.stringVarD = "d";

			// test lists
			XPUnitTestA.XPUnitTestD_List listD = subTestC.subNodeList;
			
			XPUnitTestD childD = (XPUnitTestD)subTestC._Context.CreateNewObject(typeof(XPUnitTestD));
			listD.Add(childD);
			childD.stringVarD = "dddd";

			XPUnitTestD[] array = listD.ToArray();
			// Before any sync the list already returns the local child with its local value.
			Assert.IsTrue(array[0].stringVarD == "dddd");
			Assert.IsTrue(array[0].stringVarD == "dddd");
			
			foreach (XPUnitTestD childD1 in listD)
			{
				Console.WriteLine(childD1);
			}
			// Pushes both string changes, the changed subNode and the new list child, so the
			// server calls after it can see them.
			subTestC._Context.SyncAll();

			String strA = null, strC = null;
			subTestC.GetTestStringA(ref strA);
			Assert.IsTrue(strA == "123");
			subTestC.GetTestStringC(ref strC);
			Assert.IsTrue(strC == "321");
			
			listD = subTestC.subNodeList;
			Assert.IsTrue(listD.Count == 1);
			childD = listD[0];
			str = childD.stringVarD;
			Assert.IsTrue(str == "dddd");
				
			subTestD = subTestC.subNode;
			str = subTestD.stringVarD;
			Assert.IsTrue(str == "d");

			// invalidate the context, effectively deleting all data
			m_context.InvalidateAll();

			// where did our object go?
			subTestC = (XPUnitTestC)unitTestOrig.polymorphicSubNode;
			// The values come back because the sync above stored them on the server before the
			// cache was dropped.
			str = subTestC.stringVar;
			Assert.IsTrue(str == "123");
			str = subTestC.stringVarC;
			Assert.IsTrue(str == "321");

			// disconnecting shouldn't delete the object
			unitTestOrig.polymorphicSubNode = null;
			
			// should now throw
			try
			{
				// Once the reference is cleared, reading the detached C object is expected to
				// throw.
				str = subTestC.stringVarC;
				Assert.IsTrue(false);
			}
			catch (Exception e)
			{
				Console.WriteLine("Expected exception");
				Console.WriteLine(e.Message);
			}

			// After the cleared reference is synced and the cache invalidated again, the server
			// itself reports no polymorphicSubNode.
			unitTestOrig._Context.SyncAll();
			m_context.InvalidateAll();

			subTestC = (XPUnitTestC)unitTestOrig.polymorphicSubNode;
			Assert.IsTrue(subTestC == null);

			subTestA = unitTestOrig.subNode;
			str = subTestA.stringVar;
			Assert.IsTrue(str == "xyz");

			str = unitTestOrig.stringVar;
			Assert.IsTrue(str == "default string");

			// strA is read before the change and strC after it, with no SyncAll in between, so the
			// second server call is expected to see the unsynced "abc".
			unitTestOrig.GetTestString(ref strA);
			unitTestOrig.stringVar = "abc";
			unitTestOrig.GetTestString(ref strC);

			Assert.IsTrue(strA == "default string");
			Assert.IsTrue(strC == "abc");
			Assert.IsTrue(unitTestOrig.stringVar == "abc");

			// Ends with an invalidate followed by a prefetch, and has no asserts.
			unitTestOrig._Invalidate();
			unitTestOrig._Prefetch();
		}

		[Test]
		public void TestTestServerAccess()
		{
		}

		[Test]
		public void TestPortGroupFunctions()
		{
			Console.WriteLine("port group functions");

            // create a session
            GenericCallback gCb;
			Session session = null;
            GenericTestModel model = null;
            Test test = null;
			m_testServer.OpenSession("Chariot", "testuser", "test session", 0, ref session);

			// This Ping hands out gCb, which the later Ping(gCb) after CreateTest uses for its
			// wait.
			session.Ping(out gCb);

            session.CreateTest(ref test);
			
            // Wait on the asynchronous callback.
			session.Ping(gCb);

            // get any global plugins
            model = (GenericTestModel)test;

            GenericTestModel.PortGroup_List portGroupList = model.portGroupList;
            PortGroup portGroup = PortGroup._Create(m_context);
			portGroupList.Add(portGroup);

			PortGroup.StackElementPlugin_List plugins = portGroup.globalPluginList;

			Assert.IsTrue(plugins.Count > 0);
			
			FilterPlugin filter = (FilterPlugin)plugins[0];

			// Sets an address on the first global plugin and then removes that plugin before the
			// port group is serialized.
			filter.ip = "10.0.0.1";

			plugins.RemoveAt(0);

            String xml = null;
			// kDeep serializes the port group together with its contained objects into xml, which
			// then becomes the session's port group default.
			portGroup._GetXml(XProtocolObject.eSerializationDepth.kDeep, true, ref xml);

			session.SetPortGroupDefault(xml);

			portGroup = PortGroup._Create(m_context);
			portGroupList.Add(portGroup);

			plugins = portGroup.globalPluginList;
			// A port group created after SetPortGroupDefault is expected to start with no global
			// plugins, matching the default sent above.
			Assert.IsTrue(plugins.Count == 0);

			portGroup.stack = (EthernetPlugin)portGroup._Context.CreateNewObject(typeof(EthernetPlugin));
			StackElementPlugin.PluginInfoList infoList = null;
			portGroup.StackElementPluginInfo(ref infoList);
			Assert.IsTrue(infoList.Count > 0);
			PortGroup.StackElementPluginList pList = null;
			// Asks which stack elements could take an IpV4V6Plugin; the test only needs a
			// non-empty answer.
			portGroup.CandidateStackPointRefs("IpV4V6Plugin", ref pList);
			Assert.IsTrue(pList.Count > 0);
		}

		[Test]
		public void TestStackElementFunctions()
		{
			Console.WriteLine("stack element functions");

			// create a session
			Session session = null;
			m_testServer.OpenSession("Chariot", "testuser", "test session", 0, ref session);

			// create a test
			Test test = null;
			session.CreateTest(ref test);

			// create a port group
			GenericTestModel model = (GenericTestModel)test;
			GenericTestModel.PortGroup_List portGroupList = model.portGroupList;
			PortGroup portGroup = PortGroup._Create(m_context);
			portGroupList.Add(portGroup);

			// create a plugin and put it in the port group
			StackElementPlugin plugin = (StackElementPlugin)portGroup._Context.CreateNewObject(typeof(EthernetPlugin));
			// The plugin is attached to the port group before any of its methods are called.
			portGroup.stack = plugin;

			// call Echo
			String value = null;
			// Echo must return the same string it was given.
			plugin.Echo("abc", ref value);
			Assert.IsTrue(value == "abc");

			// get information about our plugin
			StackElementPlugin.PluginInfo info = null;
			plugin.DirectoryInfo(ref info);

			StackElementPlugin.StackElementPlugin_List children = plugin.childrenList;

			IpV4V6Plugin childPlugin = (IpV4V6Plugin)m_context.CreateNewObject(typeof(IpV4V6Plugin));
			// The child plugin is created in m_context, the same context the port group came from,
			// and no asserts follow.
			children.Add(childPlugin);
		}

		[Test]
		public void TestPolymorphicMemberReinstantiation()
		{
			XPBootstrap newBootstrap = null;
			m_testServer.CreateTestObject(ref newBootstrap);
			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);

			Console.WriteLine("reinstantiate polymorphic contained object");
			
			XPUnitTestC subTestC = (XPUnitTestC)unitTestOrig._Context.CreateNewObject(typeof(XPUnitTestC));
			// The C object set here is replaced by a B object in the same polymorphic member
			// below. After _Invalidate and _PrefetchAll the member must come back as an
			// XPUnitTestB holding the B value.
			unitTestOrig.polymorphicSubNode = subTestC;

			subTestC.stringVarC = "987";
			unitTestOrig._Context.SyncAll();

			XPUnitTestB subTestB = (XPUnitTestB)unitTestOrig._Context.CreateNewObject(typeof(XPUnitTestB));
			unitTestOrig.polymorphicSubNode = subTestB;
			subTestB.stringVarB = "687";
			unitTestOrig._Context.SyncAll();

			unitTestOrig._Invalidate();
			unitTestOrig._PrefetchAll();

			XPUnitTestA subNode = unitTestOrig.polymorphicSubNode;
			subTestB = (XPUnitTestB)subNode;
			String strB = subTestB.stringVarB;
			Assert.IsTrue(strB == "687");
		}
			
		[Test]
		public void TestForeignScope()
		{
			XPBootstrap newBootstrap = null;
			m_testServer.CreateTestObject(ref newBootstrap);

			Console.WriteLine("user defined types in foreign scope");

			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);

			XPUnitTest.UnitTestStruct aStruct = new XPUnitTest.UnitTestStruct();
			XPUnitTest.eUnitTestEnum anEnum = XPUnitTest.eUnitTestEnum.kSymbol1;
			XPUnitTest.UnitTestList list = new XPUnitTest.UnitTestList();

			// Passes default-valued user-defined types by ref and has no asserts, so the test
			// passes if the call does not throw.
			newBootstrap.TestUserDefinedTypeScope(ref anEnum, ref aStruct, ref list);
		}

		class ThreadRunner
		{
			/// <summary>
			/// Filled through ref by CreateTestObject before the thread starts.
			/// </summary>
			internal XPBootstrap m_bootstrap;

			internal void Run()
			{
				// The Ping method is reentrant, even on a bad object 
				m_bootstrap.Ping();
				Console.WriteLine("Ping OK");
			}
		}

		[Test]
		public void TestThread()
		{
			Console.WriteLine("access from other thread");
			ThreadRunner runner = new ThreadRunner();
			m_testServer.CreateTestObject(ref runner.m_bootstrap);
			Thread thread = new Thread(new ThreadStart(runner.Run));

			thread.Start();

			// Join returns false if Run has not finished within 20000 ms, which fails the test.
			Assert.IsTrue(thread.Join(20000));
		}

		[Test]
		public void TestListRangePrefetch()
		{
			XPBootstrap newBootstrap = null;
			m_testServer.CreateTestObject(ref newBootstrap);

			Console.WriteLine("prefetch range");

			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);
			long prefetchCount = newBootstrap._GetPrefetchCount();

			XPUnitTest.XPUnitTestC_List list = unitTestOrig.subNodeList;
			Assert.IsTrue(list.Count == 0);

			XPUnitTestC obj = XPUnitTestC._Create(m_context);
			list.Add(obj);

			list.Add(XPUnitTestC._Create(m_context));
			list.Add(XPUnitTestC._Create(m_context));
			list.Add(XPUnitTestC._Create(m_context));
			list.Add(XPUnitTestC._Create(m_context));

			Assert.IsTrue(list.Count == 5);

			unitTestOrig._Context.SyncAll();
			// The sync makes the five new elements exist on the server, and the invalidate drops
			// the cache so the reads below must fetch.
			unitTestOrig._Context.InvalidateAll();

			long initialPrefetchCount = newBootstrap._GetPrefetchCount();

			// prefetch all
			list = unitTestOrig.subNodeList;
			obj = list[0];
			string str = obj.stringVarC;
			obj = list[1];
			str = obj.stringVarC;
			obj = list[2];
			str = obj.stringVarC;
			obj = list[3];
			str = obj.stringVarC;
			obj = list[4];
			str = obj.stringVarC;

			long currentPrefetchCount = newBootstrap._GetPrefetchCount();
			// The five element reads after invalidation are expected to cost exactly six fetches
			// as counted by _GetPrefetchCount.
			Assert.IsTrue((currentPrefetchCount - initialPrefetchCount) == 6);
			unitTestOrig._Context.InvalidateAll();

			// prefetch only range
			list = unitTestOrig.subNodeList;
			// PrefetchRange(1, 3) is followed by reads of elements 1, 2 and 3, which together are
			// expected to add 2 to the count.
			list.PrefetchRange(1, 3);
			
			obj = list[1];
			str = obj.stringVarC;
			obj = list[2];
			str = obj.stringVarC;
			obj = list[3];
			str = obj.stringVarC;

			long newPrefetchCount = newBootstrap._GetPrefetchCount();
			Assert.IsTrue((newPrefetchCount - currentPrefetchCount) == 2);

			// the remaining items, we need to use unprefetched range access
			obj = list[0];
			str = obj.stringVarC;
			obj = list[1];
			str = obj.stringVarC;
			obj = list[2];
			str = obj.stringVarC;
			obj = list[3];
			str = obj.stringVarC;
			obj = list[4];
			str = obj.stringVarC;

			long lastPrefetchCount = newBootstrap._GetPrefetchCount();
			// Reading all five again, with elements 0 and 4 outside the range, is expected to add
			// 2 more.
			Assert.IsTrue((lastPrefetchCount - newPrefetchCount) == 2);
		}

		[Test]
		public void TestObjectList()
		{
			XPBootstrap newBootstrap = null;
			m_testServer.CreateTestObject(ref newBootstrap);

			Console.WriteLine("object list (non-polymorphic)");

			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);

			XPUnitTest.XPUnitTestC_List list = unitTestOrig.subNodeList;
			Assert.IsTrue(list.Count == 0);

			XPUnitTestC obj = XPUnitTestC._Create(m_context);
			list.Add(obj);
			Assert.IsTrue(list.Count == 1);
			
			obj.stringVarC = "zzzx1";
			XPUnitTestD objD = obj.subNode;
			objD.stringVarD = "dd";
			
			obj = XPUnitTestC._Create(m_context);
			list.Add(obj);
			Assert.IsTrue(list.Count == 2);

			obj.stringVarC = "yyy2";
			
			obj = XPUnitTestC._Create(m_context);
			list.Add(obj);
			Assert.IsTrue(list.Count == 3);

			obj.stringVarC = "sss3";

			unitTestOrig._Context.SyncAll();
			// Each SyncAll and InvalidateAll pair makes the reads that follow show what the server
			// stored rather than the local cache.
			unitTestOrig._Context.InvalidateAll();

			list = unitTestOrig.subNodeList;
			Assert.IsTrue(list.Count == 3);

			obj = list[0];
			String str = obj.stringVarC;
			Assert.IsTrue(str == "zzzx1");

			objD = obj.subNode;
			str = objD.stringVarD;
			Assert.IsTrue(str == "dd");

			obj = list[1];
			str = obj.stringVarC;
			Assert.IsTrue(str == "yyy2");

			obj = list[2];
			str = obj.stringVarC;
			Assert.IsTrue(str == "sss3");

			// Removing index 1 drops "yyy2", so the list becomes "zzzx1", "sss3" and then "sss4"
			// after the Add below.
			list.RemoveAt(1);
			Assert.IsTrue(list.Count == 2);
			
			obj = XPUnitTestC._Create(m_context);
			list.Add(obj);
			Assert.IsTrue(list.Count == 3);

			obj.stringVarC = "sss4";


			unitTestOrig._Context.SyncAll();
			unitTestOrig._Context.InvalidateAll();

			list = unitTestOrig.subNodeList;
			Assert.IsTrue(list.Count == 3);

			obj = list[0];
			str = obj.stringVarC;
			Assert.IsTrue(str == "zzzx1");

			obj = list[1];
			str = obj.stringVarC;
			Assert.IsTrue(str == "sss3");

			obj = list[2];
			str = obj.stringVarC;
			Assert.IsTrue(str == "sss4");

			// Removes "sss3", leaving "zzzx1" and "sss4" on the server.
			list.RemoveAt(1);
			unitTestOrig._Context.SyncAll();
			unitTestOrig._Context.InvalidateAll();
			list = unitTestOrig.subNodeList;
			Assert.IsTrue(list.Count == 2);

			obj = list[0];
			str = obj.stringVarC;
			Assert.IsTrue(str == "zzzx1");

			obj = list[1];
			str = obj.stringVarC;
			Assert.IsTrue(str == "sss4");

			// Index 1 is removed before index 0 so that no shift moves the second item, and the
			// server's list must end empty.
			list.RemoveAt(1);
			list.RemoveAt(0);
			unitTestOrig._Context.SyncAll();
			unitTestOrig._Context.InvalidateAll();
			list = unitTestOrig.subNodeList;
			Assert.IsTrue(list.Count == 0);
		}

		[Test]
		public void TestPolymorphicObjectList()
		{
			XPBootstrap newBootstrap = null;
			m_testServer.CreateTestObject(ref newBootstrap);

			Console.WriteLine("polymorphic object list");

			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);

			XPUnitTest.XPUnitTestA_List list = unitTestOrig.polymorphicSubNodeList;
			Assert.IsTrue(list.Count == 0);

			XPUnitTestC obj = XPUnitTestC._Create(m_context);
			list.Add(obj);
			Assert.IsTrue(list.Count == 1);
			
			obj.stringVarC = "zzzx";
			unitTestOrig._Context.SyncAll();
			unitTestOrig._Context.InvalidateAll();

			list = unitTestOrig.polymorphicSubNodeList;
			Assert.IsTrue(list.Count == 1);
			// The element comes back through the A-typed list as its concrete type, so the cast to
			// XPUnitTestC must succeed.
			obj = (XPUnitTestC)list[0];
			String str = obj.stringVarC;
			Assert.IsTrue(str == "zzzx");
		}

		[Test]
		public void TestPrefetch()
		{
			XPBootstrap newBootstrap = null;
			m_testServer.CreateTestObject(ref newBootstrap);
			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);

			unitTestOrig._Prefetch();
			long count1 = newBootstrap._GetPrefetchCount();

			// Reading intVar after _Prefetch must be served from the prefetched data, which leaves
			// the count unchanged.
			long unused = unitTestOrig.intVar;
			long count2 = newBootstrap._GetPrefetchCount();
			Assert.IsTrue(count1 == count2);
		}

		[Test]
		public void TestPrefetchAll()
		{
			XPBootstrap newBootstrap = null;
			m_testServer.CreateTestObject(ref newBootstrap);

			Console.WriteLine("prefetch all");

			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);
			long prefetchCount = newBootstrap._GetPrefetchCount();

			XPUnitTest.XPUnitTestC_List list = unitTestOrig.subNodeList;
			Assert.IsTrue(list.Count == 0);

			XPUnitTestC obj = XPUnitTestC._Create(m_context);
			list.Add(obj);
			Assert.IsTrue(list.Count == 1);
			
			unitTestOrig.polymorphicSubNode = (XPUnitTestC)unitTestOrig._Context.CreateNewObject(typeof(XPUnitTestC));
			unitTestOrig._Context.SyncAll();

			long initialPrefetchCount = newBootstrap._GetPrefetchCount();
			
			unitTestOrig._Context.InvalidateAll();
			list = unitTestOrig.subNodeList;

			obj = list[0];
			String str = obj.stringVarC;

			XPUnitTestA polymorphicA = unitTestOrig.polymorphicSubNode;
			str = polymorphicA.stringVar;

			long unprefetchedPrefetchCount = newBootstrap._GetPrefetchCount();

			// Without prefetching, reading the list element and the polymorphic node is expected
			// to cost 3 fetches.
			Assert.IsTrue((unprefetchedPrefetchCount - initialPrefetchCount) == 3);
			unitTestOrig._Context.InvalidateAll();

			// After _PrefetchAll, the same reads are expected to cost a single fetch.
			unitTestOrig._PrefetchAll();

			list = unitTestOrig.subNodeList;

			obj = list[0];
			str = obj.stringVarC;

			polymorphicA = unitTestOrig.polymorphicSubNode;
			str = polymorphicA.stringVar;

			long prefetchedPrefetchCount = newBootstrap._GetPrefetchCount();
			Assert.IsTrue((prefetchedPrefetchCount - unprefetchedPrefetchCount) == 1);
		}

		[Test]
		public void TestManagedIntList()
		{
			XPBootstrap newBootstrap = null;
			m_testServer.CreateTestObject(ref newBootstrap);

			Console.WriteLine("int list argument");

			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);
			
			PropertyIntList list = unitTestOrig.intList;
			Assert.IsTrue(list.Count == 0);

			list.Add(5);
			list.Add(3);
			list.Add(9);

			unitTestOrig._Context.SyncAll();
			// Only this object is invalidated, so intList is read again from the server.
			unitTestOrig._Invalidate();

			list = unitTestOrig.intList;
			Assert.IsTrue(list.Count == 3);

			Assert.IsTrue(list[0] == 5);
			list.RemoveAt(0);
			// RemoveAt(0) shifts the rest down, so index 0 shows 5, then 3, then 9.
			Assert.IsTrue(list[0] == 3);
			list.RemoveAt(0);
			Assert.IsTrue(list[0] == 9);
			list.RemoveAt(0);
		}

		[Test]
		public void TestManagedStringList()
		{
			XPBootstrap newBootstrap = null;
			m_testServer.CreateTestObject(ref newBootstrap);

			Console.WriteLine("string list argument");

			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);
			
			PropertyStringList list = unitTestOrig.stringList;
			Assert.IsTrue(list.Count == 0);

			list.Add("5");
			list.Add("3");
			list.Add("9");

			unitTestOrig._Context.SyncAll();
			unitTestOrig._Invalidate();

			list = unitTestOrig.stringList;
			Assert.IsTrue(list.Count == 3);

			Assert.IsTrue(list[0] == "5");
			list.RemoveAt(0);
			Assert.IsTrue(list[0] == "3");
			list.RemoveAt(0);
			Assert.IsTrue(list[0] == "9");
			list.RemoveAt(0);
		}

		[Test]
		public void TestManagedDoubleList()
		{
			XPBootstrap newBootstrap = null;
			m_testServer.CreateTestObject(ref newBootstrap);

			Console.WriteLine("double list argument");

			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);
			
			PropertyDoubleList list = unitTestOrig.doubleList;
			Assert.IsTrue(list.Count == 0);

			list.Add(5.5);
			list.Add(3.25);
			list.Add(-9.75);

			unitTestOrig._Context.SyncAll();
			unitTestOrig._Invalidate();

			list = unitTestOrig.doubleList;
			Assert.IsTrue(list.Count == 3);

			Assert.IsTrue(list[0] == 5.5);
			list.RemoveAt(0);
			Assert.IsTrue(list[0] == 3.25);
			list.RemoveAt(0);
			Assert.IsTrue(list[0] == -9.75);
			list.RemoveAt(0);
		}

		[Test]
		public void TestManagedInt()
		{
			XPBootstrap newBootstrap = null;
			m_testServer.CreateTestObject(ref newBootstrap);

			Console.WriteLine("managed int");

			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);
			
			long intVar1 = 0;
			long intVar2 = 0;
			unitTestOrig.intVar = 123;
			Assert.IsTrue(123 == unitTestOrig.intVar);
			unitTestOrig._Context.SyncAll();
			// GetTestInt reads the value the server holds, so each call follows the SyncAll that
			// pushed the new value, and 123 and 456 are checked at the end.
			unitTestOrig.GetTestInt(ref intVar1);
			unitTestOrig.intVar = 456;
			Assert.IsTrue(456 == unitTestOrig.intVar);
			unitTestOrig._Context.SyncAll();
			unitTestOrig.GetTestInt(ref intVar2);

			Assert.IsTrue(123 == intVar1);
			Assert.IsTrue(456 == intVar2);
		}

		[Test]
		public void TestManagedBool()
		{
			bool boolVarTrue = true;
			XPBootstrap newBootstrap = null;
			m_testServer.CreateTestObject(ref newBootstrap);

			Console.WriteLine("managed bool");

			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);
			
			bool boolVar1 = false;
			bool boolVar2 = false;
			unitTestOrig.boolVar = true;
			Assert.IsTrue(boolVarTrue == unitTestOrig.boolVar);
			unitTestOrig._Context.SyncAll();
			unitTestOrig.GetTestBool(ref boolVar1);
			unitTestOrig._Context.SyncAll();
			unitTestOrig.boolVar = false;
			Assert.IsTrue(false == unitTestOrig.boolVar);
			// This call comes before the SyncAll, so the assert on boolVar2 expects the server to
			// already see false.
			unitTestOrig.GetTestBool(ref boolVar2);
			unitTestOrig._Context.SyncAll();

			Assert.IsTrue(boolVarTrue == boolVar1);
			Assert.IsTrue(false == boolVar2);
		}

		[Test]
		public void TestManagedDouble()
		{
			XPBootstrap newBootstrap = null;
			m_testServer.CreateTestObject(ref newBootstrap);

			Console.WriteLine("managed double");

			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);
			
			double doubleVar1 = 0.0f;
			double doubleVar2 = 0.0f;
			unitTestOrig.doubleVar = 6.5;
			Assert.IsTrue(6.5 == unitTestOrig.doubleVar);
			unitTestOrig._Context.SyncAll();
			unitTestOrig.GetTestDouble(ref doubleVar1);
			unitTestOrig._Context.SyncAll();
			unitTestOrig.doubleVar = -2.25;
			Assert.IsTrue(-2.25 == unitTestOrig.doubleVar);
			// As in the bool test, this call precedes the SyncAll, and the assert expects the
			// server to already see -2.25.
			unitTestOrig.GetTestDouble(ref doubleVar2);
			unitTestOrig._Context.SyncAll();

			Assert.IsTrue(6.5 == doubleVar1);
			Assert.IsTrue(-2.25 == doubleVar2);
		}

		/// <summary>
		/// Set by _TestEventCallback and reset by TestEvents before each phase.
		/// </summary>
		bool bCalled = false;
		[Test]
		public void TestEvents()
		{
			bCalled = false;
			XPBootstrap newBootstrap = null;
			m_testServer.CreateTestObject(ref newBootstrap);

			// TestEvent parameters
			XPUnitTest.eUnitTestEnum anEnum = XPUnitTest.eUnitTestEnum.kSymbol1;
			XPUnitTest.UnitTestStruct aStruct = new XPUnitTest.UnitTestStruct();
			XPUnitTest.UnitTestList list = new XPUnitTest.UnitTestList();
			
			aStruct.anInt8 = 3;
			list.Add(9);

			XPUnitTest unitTestOrig = null;
			newBootstrap.CreateTestObject(ref unitTestOrig);
			unitTestOrig.RegisterMyEvent(new XPUnitTest.MyEventHandler(_TestEventCallback));
			unitTestOrig._Context.SyncAll();

			// The arguments match the callback's asserts one by one: 5, 6, 7, 8L, true, 5.5,
			// "abc", the bytes of "def", kSymbol1, a struct with anInt8 set to 3, and a list
			// holding 9.
			unitTestOrig.TestEvent(5, 6, 7, 8L, true, (double)5.5, "abc", TestFixture_Communication.ToBytes("def"), anEnum, aStruct, list);

			// wait a moment
			Thread.Sleep(2000);
			Assert.IsTrue(bCalled);

			// unregister
			unitTestOrig.RegisterMyEvent(null);
			// Registering null and syncing is expected to stop delivery, so the second TestEvent
			// must leave bCalled false.
			unitTestOrig._Context.SyncAll();
			bCalled = false;

			unitTestOrig.TestEvent(5, 6, 7, 8L, true, (double)5.5, "abc", TestFixture_Communication.ToBytes("def"), anEnum, aStruct, list);

			// wait a moment
			Thread.Sleep(2000);
			Assert.IsTrue(!bCalled);
		}
		private void _TestEventCallback(sbyte anInt8,
										short anInt16,
										int anInt32,
										long anInt64,
										bool aBool,
										double aDouble,
										String aString,
										byte[] anOctets,
										XPUnitTest.eUnitTestEnum anEnum,
										XPUnitTest.UnitTestStruct aStruct, 
										XPUnitTest.UnitTestList aList,
										ClientException i_ex)
		{
			// The flag is set only after every assert passes, so a failing assert leaves bCalled
			// false, which then fails the check in TestEvents.
			bool bConfirm = true;
			Assert.IsTrue(5 == anInt8);
			Assert.IsTrue(6 == anInt16);
			Assert.IsTrue(7 == anInt32);
			Assert.IsTrue(8L == anInt64);
			Assert.IsTrue(bConfirm == aBool);
			Assert.IsTrue(5.5 == aDouble);
			Assert.IsTrue("abc" == aString);
			Assert.IsTrue(TestFixture_Communication.IsEqual(TestFixture_Communication.ToBytes("def"), anOctets));
			Assert.IsTrue(XPUnitTest.eUnitTestEnum.kSymbol1 == anEnum);
			Assert.IsTrue(3 == aStruct.anInt8); 
			Assert.IsTrue(9 == aList[0]); 
			bCalled = true;
		}
	}
}
