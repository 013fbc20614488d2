/*
 * Tests MibRegistry against the MIB files in the mib.ut folder beside the test assembly. The
 * fixture adds that folder and loads all MIBs once. The tests then resolve names and OIDs both
 * ways, read node data from the loaded tree, and check that bad or missing MIB files are refused
 * with false.
 */
using System;
using System.IO;
using NUnit.Framework;

namespace valdelin.mib.ut {
    /// <summary>
    /// Loads a MIB through net-snmp and walks the native tree through the wrappers.
    /// </summary>
    [TestFixture]
    public class TestFixture_MibRegistry {
        /// <summary>
        /// Folder of the test MIBs, set once in SetUp and reused by BadMibFileIsRefused.
        /// </summary>
        string m_dir;

        [TestFixtureSetUp]
        public void SetUp() {
            m_dir = Path.Combine(Path.GetDirectoryName(typeof(TestFixture_MibRegistry).Assembly.Location), "mib.ut");
            // The folder is added before LoadAll so that its MIBs are in the tree the tests walk.
            Assert.IsTrue(MibRegistry.AddMibDir(m_dir, true));
            MibRegistry.LoadAll();
        }

        [Test]
        public void NameAndOidResolveBothWays() {
            Assert.AreEqual("iso.org.dod.internet.private.enterprises.utTest.utCounter",
                MibRegistry.ResolveToName("1.3.6.1.4.1.99999.1"));
            Assert.AreEqual("1.3.6.1.4.1.99999.2", MibRegistry.ResolveToOID("iso.org.dod.internet.private.enterprises.utTest.utName"));
            // An OID under utTest that no MIB defines resolves to an empty string rather than
            // throwing.
            Assert.AreEqual("", MibRegistry.ResolveToOID("1.3.6.1.4.1.99999.7"));
        }

        [Test]
        public void NodeCarriesLabelTypeDescriptionAndChildren() {
            MibNode node = MibRegistry.Find("1.3.6.1.4.1.99999");
            Assert.AreEqual("utTest", node.Label);
            MibNode[] children = node.GetChildren();
            // utTest has two children here: utCounter at .1 and utName at .2, as the resolves
            // above show.
            Assert.AreEqual(2, children.Length);
            MibNode counter = MibRegistry.Find("1.3.6.1.4.1.99999.1");
            Assert.AreEqual("Frames seen by the test.", counter.Description);
            Assert.AreEqual("utTest", counter.Parent.Label);
            // The two leaves are declared with different types, so Type must tell them apart.
            Assert.AreNotEqual(MibRegistry.Find("1.3.6.1.4.1.99999.2").Type, counter.Type);
        }

        [Test]
        public void BadMibFileIsRefused() {
            string bad = Path.Combine(Path.GetTempPath(), "UT-BAD-MIB.txt");
            // The file is rewritten in the temp folder on each run with broken syntax, so LoadMib
            // must return false rather than throw.
            File.WriteAllText(bad, "UT-BAD-MIB DEFINITIONS ::= BEGIN\nbroken OBJECT-TYPE SYNTAX ::= ::= {\n");
            Assert.IsFalse(MibRegistry.LoadMib(bad));
            // A folder that does not exist is refused as well.
            Assert.IsFalse(MibRegistry.LoadMibs(Path.Combine(m_dir, "missing"), false));
        }
    }
}
