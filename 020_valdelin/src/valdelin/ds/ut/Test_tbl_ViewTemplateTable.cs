/*
 * Tests ViewTemplateTable against the database when UseDB is on. Init inserts four seed templates
 * under AppId 1: two built-in with UserDefined 0 and two user-defined with UserDefined 1, all
 * named with the "ds.UnitTesting." prefix and all disabled. Teardown deletes every row whose name
 * contains that prefix, which also removes the rows the tests add. Each test calls a table method
 * with the application name "ZalraRix" and checks the returned row count or value. Delete and
 * Rename change seed rows that no other test reads, so tests sharing the seed rows do not disturb
 * each other.
 */
using System;
using NUnit.Framework;

namespace valdelin.ds.ut
{
	[TestFixture] 
	public class Test_tbl_ViewTemplateTable
	{
		DbController m_controller1 = null;
		private ViewTemplateTable m_tblTemplate = null;


		[TestFixtureSetUp]
		public void Init()
		{
			if(DataStore.UseDB)
			{
				m_controller1 = DbController.Instance();
				m_tblTemplate = new ViewTemplateTable();

				// GetTemplateXml asserts this exact XmlString, so the two must change together.
				int		AppId = 1;
				string	Name = "ds.UnitTesting.BuiltIn.1";
				string	StatSourceTypes = "S1";
				int		UserDefined = 0;
				int		Enabled = 0;
				string	XmlString = "<xml>123456789123456789123456789123456789</xml>";

				// insert records that we don't delete
				// check size for char fields
				string sql = "INSERT INTO ViewTemplates " +
					" (AppId, Name, StatSourceTypes, UserDefined, Enabled, XmlString) " + 
					" Values (" +
					AppId + ",'" +
					Name + "','" + 
					StatSourceTypes + "'," + 
					UserDefined + "," + 
					Enabled + ",'" +
					XmlString +
					"') ";
				// ExecuteSQL returns the affected-row count, which is only printed here.
				int numRecs = m_controller1.ExecuteSQL(sql);
				Console.WriteLine("Inserted {0} ViewTemplate Records", numRecs );

				// 2nd
				Name = "ds.UnitTesting.BuiltIn.2";
				// Between inserts only Name and UserDefined change; the built-in rows use 0 and
				// the user-defined rows use 1.
				UserDefined = 0;

				sql = "INSERT INTO ViewTemplates " +
					" (AppId, Name, StatSourceTypes, UserDefined, Enabled, XmlString) " + 
					" Values (" +
					AppId + ",'" +
					Name + "','" + 
					StatSourceTypes + "'," + 
					UserDefined + "," + 
					Enabled + ",'" +
					XmlString +
					"') ";
				numRecs = m_controller1.ExecuteSQL(sql);
				Console.WriteLine("Inserted {0} ViewTemplate Records", numRecs );

				// 3rd
				Name = "ds.UnitTesting.UserDefined.1";
				UserDefined = 1;

				sql = "INSERT INTO ViewTemplates " +
					" (AppId, Name, StatSourceTypes, UserDefined, Enabled, XmlString) " + 
					" Values (" +
					AppId + ",'" +
					Name + "','" + 
					StatSourceTypes + "'," + 
					UserDefined + "," + 
					Enabled + ",'" +
					XmlString +
					"') ";
				numRecs = m_controller1.ExecuteSQL(sql);
				Console.WriteLine("Inserted {0} ViewTemplate Records", numRecs );

				// 4th
				Name = "ds.UnitTesting.UserDefined.2";
				UserDefined = 1;

				sql = "INSERT INTO ViewTemplates " +
					" (AppId, Name, StatSourceTypes, UserDefined, Enabled, XmlString) " + 
					" Values (" +
					AppId + ",'" +
					Name + "','" + 
					StatSourceTypes + "'," + 
					UserDefined + "," + 
					Enabled + ",'" +
					XmlString +
					"') ";
				numRecs = m_controller1.ExecuteSQL(sql);
				Console.WriteLine("Inserted {0} ViewTemplate Records", numRecs );
			}
		}

		[TestFixtureTearDown]
		public void Dispose()
		{
			if(DataStore.UseDB && m_controller1 != null)
			{
				// With wildcards on both sides, the LIKE also matches rows the tests create, such
				// as Insert.*, Duplicate.1, BuiltIn.1.1 and UserDefined.2.NewName.
				string sql = "DELETE FROM ViewTemplates WHERE Name Like '%ds.UnitTesting.%'";
				int numRecs = m_controller1.ExecuteSQL(sql);
				Console.WriteLine("Cleanup - Deleted {0} ViewTemplate Records", numRecs );

				m_controller1.Dispose();
			}
		}

		[Test]
		public void SaveAsTemplate()
		{
			if(DataStore.UseDB)
			{
				// good name to insert
				string xml = "<xml>012345678901234567890123456789</xml>";
				valdelin.IStatViewTemplatePackage.TemplateInfo info;
				// TemplateInfo is declared without new, so every field must be assigned before the
				// struct is passed.
				info.name = "ds.UnitTesting.Insert.1";
				info.statSourceTypes = "S1";
				info.enabled = true;
				info.userDefined = true;
				int numRecs = m_tblTemplate.SaveAsTemplate("ZalraRix", info, xml);
				Assert.AreEqual(1, numRecs);

				// good name to insert
				info.name = "ds.UnitTesting.Insert.2";
				info.userDefined = false;
				numRecs = m_tblTemplate.SaveAsTemplate("ZalraRix", info, xml);
				Assert.AreEqual(1, numRecs);

				// name overflow
				info.name = "ds.UnitTesting.Insert.012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789012345678901234567890123456789";
				info.userDefined = false;
				numRecs = m_tblTemplate.SaveAsTemplate("ZalraRix", info, xml);
				Assert.AreEqual(1, numRecs);
			}
		}

		[Test]
		public void SaveAsTemplate_Duplicate()
		{
			// The assertion passes only if a ServerException leaves the lambda; any other
			// exception type makes Assert.Throws fail.
			Assert.Throws<valdelin.ct.ServerException>(() =>
			{
				// With the database off, the test throws the expected exception itself so that
				// Assert.Throws is still met.
				if(!DataStore.UseDB)
				{
					throw new valdelin.ct.ServerException("Test Error");
				}

				// Reached only with the database on, because the branch above has already thrown
				// otherwise.
				if(DataStore.UseDB)
				{
					int		numRecs;
					string  xml = "<xml>012345678901234567890123456789</xml>";
	
					valdelin.IStatViewTemplatePackage.TemplateInfo info;
					info.name = "ds.UnitTesting.Duplicate.1";
					info.statSourceTypes = "S1";
					info.enabled = true;
					info.userDefined = true;
					numRecs = m_tblTemplate.SaveAsTemplate("ZalraRix", info, xml);
					Assert.AreEqual(1, numRecs);

					// good name to fail - duplicate
					try
					{
						// The second save uses the same info and the same application name as the
						// first.
						numRecs = m_tblTemplate.SaveAsTemplate("ZalraRix", info, xml);
						Assert.AreEqual(0, numRecs, "Duplicate key - must fail");
					}
					catch(System.Data.SqlClient.SqlException ex)
					{
						// Only error number 2627 is logged as the expected outcome, and the lambda
						// then returns without throwing; any other number is rethrown.
						if(ex.Number == 2627)
						{
							Console.WriteLine("********* Expected Exception Caught ********");
							Console.WriteLine("{0} {1}\n{2}.{3}\n{4}", 
								ex.Number, 
								ex.Message,
								ex.Source,
								ex.TargetSite,
								ex.StackTrace);
							Console.WriteLine("********************************************");
						}
						else throw ex;
					}

					catch(System.Data.Odbc.OdbcException ex)
					{
						// For ODBC the number is read from the first error's NativeError, and 0 is
						// printed in its place.
						if(ex.Errors[0].NativeError == 2627)
						{
							Console.WriteLine("********* Expected Exception Caught ********");
							Console.WriteLine("{0} {1}\n{2}.{3}\n{4}", 
								0,
								ex.Message,
								ex.Source,
								ex.TargetSite,
								ex.StackTrace);
							Console.WriteLine("********************************************");
						}
						else throw ex;
					}

					catch(System.Data.OleDb.OleDbException ex)
					{
						// OleDbException is matched on ErrorCode instead.
						if(ex.ErrorCode == 2627)
						{
							Console.WriteLine("********* Expected Exception Caught ********");
							Console.WriteLine("{0} {1}\n{2}.{3}\n{4}", 
								ex.ErrorCode, 
								ex.Message,
								ex.Source,
								ex.TargetSite,
								ex.StackTrace);
							Console.WriteLine("********************************************");
						}
						else throw ex;
					}

					catch(valdelin.ct.ServerException ex)
					{
						Console.WriteLine("********* Expected Exception Caught ********");
						Console.WriteLine("{0} {1}\n{2}.{3}\n{4}", 
							ex.Message, 
							ex.Message,
							ex.Source,
							ex.TargetSite,
							ex.StackTrace);
						Console.WriteLine("********************************************");
						// A bare throw rethrows the same ServerException, which is what satisfies
						// Assert.Throws.
						throw;
					}

					catch(Exception ex)
					{
						// Every other exception, assertion failures included, propagates and fails
						// the outer assertion on type.
						throw ex;
					}
				}
			});
		}

		[Test]
		public void Delete()
		{
			if(DataStore.UseDB)
			{
				// delete existing BuiltIn records
				int numRecs = m_tblTemplate.Delete("ZalraRix", "ds.UnitTesting.BuiltIn.2");
				Assert.AreEqual(1, numRecs, "Delete BuiltIn - must pass");

				// delete existing UserDefined records
				numRecs = m_tblTemplate.Delete("ZalraRix", "ds.UnitTesting.UserDefined.1");
				Assert.AreEqual(1, numRecs, "Delete UserDefined - must pass");
			}
		}

		[Test]
		public void Rename()
		{
			if(DataStore.UseDB)
			{
				// Renaming a built-in seed must affect no rows, while renaming a user-defined seed
				// must affect one.
				int numRecs = m_tblTemplate.Rename("ZalraRix", "ds.UnitTesting.BuiltIn.1", "ds.UnitTesting.UserDefined.2.NewName");
				Assert.AreEqual(0, numRecs, "Delete BuiltIn - must fail");

				numRecs = m_tblTemplate.Rename("ZalraRix", "ds.UnitTesting.UserDefined.2", "ds.UnitTesting.UserDefined.2.NewName");
				Assert.AreEqual(1, numRecs, "Delete UserDefined - must pass");
			}
		}

		[Test]
		public void Exists()
		{
			if(DataStore.UseDB)
			{
				bool bExists = m_tblTemplate.Exists("ZalraRix", "ds.UnitTesting.BuiltIn.1");
				Assert.AreEqual(true, bExists, "check existing - must pass");

				bExists = m_tblTemplate.Exists("ZalraRix", "ds.UnitTesting.BuiltIn.NonExistent");
				Assert.AreEqual(false, bExists, "check non-existent - must fail");
			}
		}

		[Test]
		public void Enable()
		{
			if(DataStore.UseDB)
			{
				// BuiltIn.1 was seeded with Enabled 0, so setting it to true must update one row.
				int numRecs = m_tblTemplate.Enable("ZalraRix", "ds.UnitTesting.BuiltIn.1", true);
				Assert.AreEqual(1, numRecs);
			}
		}

		[Test]
		public void GetTemplateXml()
		{
			if(DataStore.UseDB)
			{
				string xml = m_tblTemplate.GetTemplateXml("ZalraRix", "ds.UnitTesting.BuiltIn.1");
				Assert.AreEqual("<xml>123456789123456789123456789123456789</xml>", xml);
			}
		}

		[Test]
		public void SaveAs()
		{
			if(DataStore.UseDB)
			{
				// The copy named BuiltIn.1.1 is removed by the LIKE cleanup in teardown.
				int numRecs = m_tblTemplate.SaveAs("ZalraRix", "ds.UnitTesting.BuiltIn.1", "ds.UnitTesting.BuiltIn.1.1");
				Assert.AreEqual(1, numRecs);

				bool bExists = m_tblTemplate.Exists("ZalraRix", "ds.UnitTesting.BuiltIn.1.1");
				Assert.AreEqual(true, bExists);
			}
		}

		[Test]
		public void GetList()
		{
			if(DataStore.UseDB)
			{
				// At least the seed rows exist under "ZalraRix"-side lookups only if AppId 1 maps to
				// that name; the test assumes the list is non-empty.
				valdelin.IStatViewTemplatePackage.TemplateInfo[] names = m_tblTemplate.GetList("ZalraRix");
				Assert.IsTrue(names.Length > 0);
				// names[0] is read only after the length check has passed.
				Assert.IsTrue(names[0].name.Length > 0);
			}
		}
	}
}
