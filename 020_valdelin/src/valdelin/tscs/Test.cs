using System;
using valdelin.ct;
using valdelin.ds;

namespace valdelin.tscs
{
	/// <summary>
	/// Class: Test
	/// Description: The base class for test configurations
	/// </summary>
	public class Test : TestSkeleton
	{
		/// <summary>
		/// A GUID with its dashes replaced by dots, generated per instance. For example, a GUID of
		/// the form "aaaa-bb" becomes "aaaa.bb".
		/// </summary>
		public string internalTestId;
		TestResult m_dataStoreTestResult = null;

		public Test()
		{
			internalTestId = Stringx.RegexReplace("-", ".", System.Guid.NewGuid().ToString());
		}

		/// <summary>
		/// For example, internalTestId "x.y" yields "valdelin-T.x.y".
		/// </summary>
		public string GetLayerPrefix()
		{
			String layerPrefix = "valdelin-T" + ".";
			return layerPrefix += internalTestId;
		}

		public override void Dispose()
		{
			//== ****** lock the object ******
			using (new Lock(this))
			{
				// The result reference is dropped under the lock before the base Dispose, so no
				// other locked call can reach it afterwards.
				m_dataStoreTestResult = null;
				base.Dispose();
			} //== ****** unlock the object ******
		}

		public Session Session
		{
			// The cast throws if the parent is not a Session.
			get { return (Session)this.GetParent(); }
		}

		public TestResult DataStoreTestResult
		{
			get { return m_dataStoreTestResult; }
			set { m_dataStoreTestResult = value; }
		}

		public void Ping()
		{
			//== ****** lock the object ******
			using (new Lock(this))
			{
			} //== ****** unlock the object ******
		}

		/// <summary>
		/// Implements the method Ping implementation
		/// </summary>
		protected override void Ping_impl()
		{
		}

		/// <summary>
		/// Start the test
		/// </summary>
		public virtual void Start()
		{
			//== ****** lock the object ******
			using (new Lock(this))
			{
				// Only test mode records to the results store. Monitor mode just starts statistics
				// collection.
				if (mode == (long)Test.eMode.kTest)
				{
					Console.WriteLine("Data Strore Enabled");
					// A TestResult that already exists, for example one created by a reporter xmd
					// call, is reused instead of replaced.
					if (m_dataStoreTestResult == null)
					{
						m_dataStoreTestResult = new TestResult();
					}

					XProtocolObjectSkeleton.eSerializationDepth i_depth1 = XProtocolObjectSkeleton.eSerializationDepth.kDeep;
					// The deep configuration snapshot is stored when the run starts, so property
					// changes made after Start are not captured.
					m_dataStoreTestResult.Create("ZalraRix", name, userName, GetInternalXML(i_depth1, true), "appxml");
					m_dataStoreTestResult.OutputPath = resultsFolderPath;					
					// Stat consumers must be attached before statManager.Start, so that statistics
					// from the start of the run reach the store.
					this.statManager.CreateDataStoreStatConsumers(ref m_dataStoreTestResult);
				}
				this.statManager.Start();				
			} //== ****** unlock the object ******
		}

		/// <summary>
		/// Implements the method Start implementation
		/// </summary>
		protected override void Start_impl()
		{
			Start();
		}

		/// <summary>
		/// Stop the test
		/// </summary>
		public virtual void Stop()
		{
			//== ****** lock the object ******
			using (new Lock(this))
			{
				// Statistics stop first, so the result is stopped only after no more statistics
				// are being produced.
				this.statManager.Stop();
				// A null check is needed because the mode may have been switched after a Start
				// that ran in monitor mode.
				if ((mode == (long)Test.eMode.kTest) && (m_dataStoreTestResult != null))
				{					
					m_dataStoreTestResult.Stop();
				}
			} //== ****** unlock the object ******
		}

		public virtual void TestConfigure()
		{
		}

		public virtual void TestDeconfigure()
		{
		}

		public virtual void TestDeconfigure(bool i_fullDeconfigure)
		{
		}

		/// <summary>
		/// Implements the method Stop implementation
		/// </summary>
		 protected override void Stop_impl()
		{
			 Stop();
		}

		/// <summary>
		/// Close the test
		/// </summary>
		public void Close()
		{
			//== ****** lock the object ******
			using (new Lock(this))
			{
			} //== ****** unlock the object ******
		}

		/// <summary>
		/// Implements the method Close implementation
		/// </summary>
		protected override void Close_impl()
		{
			Close();
		}

		/// <summary>
		/// Save the test
		/// </summary>
		public void Save(string i_appXml)
		{
			//== ****** lock the object ******
			using (new Lock(this))
			{
				Console.WriteLine("Test.Save() called...");
				
				// A new store record is created on every Save.
				valdelin.ds.Test test = new valdelin.ds.Test();				
				XProtocolObjectSkeleton.eSerializationDepth i_depth = XProtocolObjectSkeleton.eSerializationDepth.kDeep;
				test.Create("ZalraRix", name, userName, GetInternalXML(i_depth, true), i_appXml);
				test.Save(GetInternalXML(i_depth, true), i_appXml);
			} //== ****** unlock the object ******
		}

		/// <summary>
		/// Implements the method Save implementation
		/// </summary>
		protected override void Save_impl(string i_appXml)
		{
			Save(i_appXml);
		}

		/// <summary>
		/// SaveAs the test
		/// </summary>
		public int SaveAs(string i_name, string i_appXml)
		{
			int o_id;
			//== ****** lock the object ******
			using (new Lock(this))
			{
				Console.WriteLine("Test.SaveAs() called...");
				// The datastore's SaveAs copies the application and user of a stored record, so the
				// test is first stored under its own name as Save does; o_id is the copy's id.
				valdelin.ds.Test test = new valdelin.ds.Test();
				XProtocolObjectSkeleton.eSerializationDepth i_depth = XProtocolObjectSkeleton.eSerializationDepth.kDeep;
				test.Create("ZalraRix", name, userName, GetInternalXML(i_depth, true), i_appXml);
				test.SaveAs(GetInternalXML(i_depth, true), i_appXml, i_name);
				o_id = test.Id;
			} //== ****** unlock the object ******
			return o_id;
		}

		/// <summary>
		/// Implements the method SaveAs implementation
		/// </summary>
		protected override void SaveAs_impl(string i_name, string i_appXml, out int o_id)
		{
			o_id = SaveAs(i_name, i_appXml);
		}

		/// <summary>
		/// Get the app xml for a test by id
		/// </summary>
		public string GetAppXml(int i_id)
		{
			string o_appXml;
			//== ****** lock the object ******
			using (new Lock(this))
			{
				Console.WriteLine("Test.GetAppXml() called...");
				
				valdelin.ds.Test test = new valdelin.ds.Test();
				test.Id = i_id;
				o_appXml = test.GetAppXml();
			} //== ****** unlock the object ******
			return o_appXml;
		}
		
		/// <summary>
		/// Implements the method GetAppXml implementation
		/// </summary>
		protected override void GetAppXml_impl(int i_id, out string o_appXml)
		{
			o_appXml = GetAppXml(i_id);
		}

		/// <summary>
		/// Implements the method GetReporterXmd implementation
		/// </summary>
		protected override void GetReporterXmd_impl(out string o_reporterXmd)
		{
			//== ****** lock the object ******
			using (new Lock(this))
			{
				// A TestResult is created when none exists yet, so the reporter xmd can be read or
				// written before any Start.
				if (m_dataStoreTestResult == null)
				{
					m_dataStoreTestResult = new TestResult();
				}				
				o_reporterXmd = m_dataStoreTestResult.GetReporterXmd();
			} //== ****** unlock the object ******
		}

		/// <summary>
		/// Implements the method SetReporterXmd implementation
		/// </summary>
		protected override void SetReporterXmd_impl(string i_reporterXmd)
		{
			//== ****** lock the object ******
			using (new Lock(this))
			{
				if (m_dataStoreTestResult == null)
				{
					m_dataStoreTestResult = new TestResult();
				}
				m_dataStoreTestResult.SetReporterXmd(i_reporterXmd);
			} //== ****** unlock the object ******
		}
		
	}
}
