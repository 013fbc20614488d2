using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace valdelin.ct.ut
{
	/// <summary>
	/// Helpers of the ct tests: verbose output, regex and list asserts, and the test settings read
	/// from lunit.xml in the server's data folder, which point every address at the local machine.
	/// </summary>
	public class LUnit
	{
		/// <summary>
		/// Typed lookups in the test settings file.
		/// </summary>
		public class Settings
		{
			private ConfigSettings m_config = new ConfigSettings();

			public string dataSource
			{
				get { return m_config.dataSource; }
				set { m_config.dataSource = value; }
			}

			/// <summary>
			/// The setting converted to i_type; throws when it is missing.
			/// </summary>
			public object GetValue(string i_xpath, Type i_type)
			{
				string value = m_config.GetValue(i_xpath);
				if (value == null)
					throw new ArgumentException("No test setting at " + i_xpath);
				return Convert.ChangeType(value, i_type);
			}

			public object GetValue(string i_xpath, Type i_type, object i_default)
			{
				string value = m_config.GetValue(i_xpath);
				return (value == null) ? i_default : Convert.ChangeType(value, i_type);
			}
		}

		public static readonly Settings settings = new Settings();

		/// <summary>
		/// Points the settings at lunit.xml in the server's data folder.
		/// </summary>
		public static void SetDataPath()
		{
			settings.dataSource = Path.Combine(Services.dataPath, "lunit.xml");
		}

		public static void VerboseF(string i_format, params object[] i_args)
		{
			Console.WriteLine(i_format, i_args);
		}

		/// <summary>
		/// The pattern must match somewhere in i_actual, with '.' also matching newlines.
		/// </summary>
		public static void AssertRegex(string i_pattern, string i_actual)
		{
			NUnit.Framework.Assert.IsTrue(Regex.IsMatch(i_actual, i_pattern, RegexOptions.Singleline),
				"'{0}' does not match '{1}'", i_actual, i_pattern);
		}

		public static void AssertArrayListsAreEqual(ArrayList i_expected, ArrayList i_actual)
		{
			NUnit.Framework.CollectionAssert.AreEqual(i_expected, i_actual);
		}

		/// <summary>
		/// The error's own status id and its message must match the patterns.
		/// </summary>
		public static void AssertExpectedValdelinError(ServerException i_error, string i_idPattern, string i_textPattern)
		{
			AssertRegex(i_idPattern, i_error.statusInfo[0].statusId);
			AssertRegex(i_textPattern, i_error.Message);
		}
	}
}
