/*
 * Unit tests for the schema and address helpers of valdelin.scs. A resolver installed for the
 * fixture serves a small port schema for type UtPort only. The tests check validation against that
 * schema, integer range lists, MAC address rules, and how IPv4 and IPv6 addresses are parsed,
 * stepped and rounded to blocks. Results come back as strings: empty or null means accepted, and
 * any other text describes the refusal.
 */
using System;
using NUnit.Framework;

namespace valdelin.scs.ut
{
	[TestFixture]
	public class TestFixture_Schema
	{
		/// <summary>
		/// The schema gives vlanId a range of 1 to 4094 with default 1, and label a length of 1 to
		/// 8 characters; the tests below lean on these bounds.
		/// </summary>
		const string kPortSchema =
			"<Node nodeType=\"UtPort\" baseType=\"\">" +
			"<PropertyInt><name>vlanId</name><min>1</min><max>4094</max><default>1</default></PropertyInt>" +
			"<PropertyString><name>label</name><minLength>1</minLength><maxLength>8</maxLength></PropertyString>" +
			"</Node>";

		[TestFixtureSetUp]
		public void SetUp()
		{
			// Runs once before all tests of the fixture, so every test below resolves type names
			// through Resolve.
			Schema.SetMetaSchemaResolver(new MetaSchemaResolver(Resolve));
		}

		static string Resolve(string i_type)
		{
			// Any type other than UtPort resolves to null, which UnknownTypeIsAnError relies on.
			return i_type == "UtPort" ? kPortSchema : null;
		}

		[Test]
		public void ValueInsideSchemaIsAccepted()
		{
			// 4094 is the schema's max, so the bound is inclusive; "port1" has 5 characters,
			// inside 1..8.
			Assert.AreEqual(string.Empty, Schema.GetValidationError("UtPort.vlanId", 4094));
			Assert.AreEqual(string.Empty, Schema.GetValidationError("UtPort.label", "port1"));
		}

		[Test]
		public void ValueOutsideSchemaIsRefused()
		{
			StringAssert.Contains("greater than 4094", Schema.GetValidationError("UtPort.vlanId", 4095));
			// A string value for an int property is still range checked: "0" falls below the min
			// of 1.
			StringAssert.Contains("less than 1", Schema.GetValidationError("UtPort.vlanId", "0"));
			// "much-too-long" has 13 characters, over maxLength 8; "abc" below is no integer at
			// all.
			Assert.AreNotEqual(string.Empty, Schema.GetValidationError("UtPort.label", "much-too-long"));
			Assert.AreNotEqual(string.Empty, Schema.GetValidationError("UtPort.vlanId", "abc"));
		}

		[Test]
		public void UnknownTypeIsAnError()
		{
			StringAssert.Contains("Unable to resolve schema", Schema.GetValidationError("NoSuchType.x", 1));
		}

		[Test]
		public void IntegerRangesAreChecked()
		{
			// Ranges and single values are separated by ';', and hex is accepted. "1-5; 0x10"
			// means 1 to 5 and 16, all inside 1..4094, so the result is null.
			Assert.IsNull(Verifier.VerifyMultipleChoicesAndIntegerRanges(Schema.GetMetaSchema("UtPort.vlanId"), "1-5; 0x10", 1, 4094));
			// The upper end of a range is checked too: 5000 exceeds 4094.
			StringAssert.Contains("Value 5000 is not in the range 1..4094.",
				Verifier.VerifyMultipleChoicesAndIntegerRanges(Schema.GetMetaSchema("UtPort.vlanId"), "1-5000", 1, 4094));
			StringAssert.Contains("is not valid", Verifier.VerifyMultipleChoicesAndIntegerRanges(Schema.GetMetaSchema("UtPort.vlanId"), "x", 1, 4094));
		}

		[Test]
		public void MacAddressRules()
		{
			// Only six-octet unicast addresses pass: all ff is broadcast, a first octet with its
			// low bit set (01) is multicast, and five octets are invalid.
			Assert.IsNull(Verifier.VerifyMacAddress("00:0a:0b:0c:0d:0e"));
			Assert.AreEqual("Broadcast MAC address is not allowed.", Verifier.VerifyMacAddress("ff:ff:ff:ff:ff:ff"));
			Assert.AreEqual("Multicast MAC addresses are not allowed.", Verifier.VerifyMacAddress("01:00:5e:00:00:01"));
			Assert.AreEqual("MAC address is invalid.", Verifier.VerifyMacAddress("00:11:22:33:44"));
		}

		[Test]
		public void Ip6AddressesParseAndStep()
		{
			// ::100 keeps 0x100 in its low 64 bits, so AsUlong gives 0x100, and High with AsUlong
			// rebuilds the same text.
			INetAddress address = AddressFactory.CreateAddress("2001:db8::100");
			Assert.AreEqual("IPv6", address.TypeString());
			Assert.AreEqual(0x100UL, address.AsUlong());
			Assert.AreEqual("2001:db8::100", AddressFactory.CreateAddress(address.High(), address.AsUlong(), "IPv6").AsString());
			// Add works on the whole value: 0x100 + 0x10203 = 0x10303, printed as 1:303 in the
			// last two groups.
			Assert.AreEqual("2001:db8::1:303", address.Add(0x10203).AsString());
			// The IPv4 form keeps the low 32 bits, 0x00000100, giving 0.0.1.0.
			Assert.AreEqual("0.0.1.0", AddressFactory.ConvertAddress("2001:db8::100", "IPv4"));
			// A triple colon is malformed text and throws.
			Assert.Throws<Exception>(delegate { AddressFactory.CreateAddress("2001:db8:::1"); });
		}

		[Test]
		public void NextBaseAddressIsTheStartOfTheNextBlock()
		{
			Assert.AreEqual("10.0.1.0", AddressFactory.CreateAddress("10.0.0.5").NextBaseAddress(24).AsString());
			Assert.AreEqual("2001:db8::200", AddressFactory.CreateAddress("2001:db8::105").NextBaseAddress(120).AsString());
		}
	}
}
