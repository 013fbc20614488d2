/*
 * Each test starts from a fresh unit test that Setup builds inside an ExecContext and checks has
 * no stat views. The port-group test adds an empty PortGroup to that test and expects an empty
 * IPv4/IPv6 range list for a port on it.
 */
using System;
using NUnit.Framework;
using Assert = NUnit.Framework.Assert;
using valdelin.ct;
    
namespace valdelin.tscs.ut
{
	/////////////////////////////////////////////////////////////////////////////
	// NUnit Fixture Section
	/////////////////////////////////////////////////////////////////////////////
	
	[TestFixture]
	public class TestFixture_StackElement
	{
		/// <summary>
		/// Replaced by Setup before every test.
		/// </summary>
		GenericTestModel m_test = null;
	

		/////////////////////////////////////////////////////////////////////////////
		// NUnit Fixture Section
		/////////////////////////////////////////////////////////////////////////////

		[SetUp]
		public void Setup()
		{
			using (ExecContext unused1 = new ExecContext( (ISession)null ) )
			{
				m_test = TestServerPrivate.CreateUnitTest();

				// make sure there is no default for these plugins
				Assert.AreEqual( 0, m_test.statManager.statViewer.statViewList.Count );
			}
		} //Setup

		[TearDown]
		public void TearDown()
		{
		} //TearDown


		/////////////////////////////////////////////////////////////////////////////
		// NUnit Test Section... these are each ran individually
		/////////////////////////////////////////////////////////////////////////////

		[Test]
		public void PluginInsertion()
		{
		}

		[Test]
		public void PortGroupWithoutStackHasNoIpRanges()
		{
			using (ExecContext unused1 = new ExecContext( (ISession)null ) )
			{
				PortGroup portGroup = new PortGroup();
				m_test.portGroupList.Add( portGroup );

				// The port id has the "chassis;card;port" form. The assertion reads Length, so the
				// group without a stack must return an empty array and not null.
				Assert.AreEqual( 0, portGroup.GetIpV4V6RangeList( "stubchassis;1;1" ).Length );
			}
		}
	} //class
} //namespace
