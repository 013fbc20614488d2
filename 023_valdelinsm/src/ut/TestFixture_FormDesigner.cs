using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using NUnit.Framework;

using valdelin.clcs;
using valdelin.sm.Design;

namespace valdelin.sm.ut
{
	/// <summary>
	/// The form editor on a copy of the IP form, for an IP element on the test server that
	/// ServerProcess starts.
	/// </summary>
	[TestFixture]
	public class TestFixture_FormDesigner
	{
		private static Control find(Control i_parent, string i_name)
		{
			return i_parent.Controls.Find(i_name, true)[0];
		}

		/// <summary>
		/// A mouse click (xdotool, on the X display the test runs on) on a label of the design
		/// view selects it: the property grid shows the label.
		/// </summary>
		[Test]
		public void ClickOnAControlSelectsIt()
		{
			ServerProcess.Run();
			scs.Schema.SetMetaSchemaResolver(new scs.MetaSchemaResolver(ClientObjectBase._GetMetaschema));
			ITransactionContext context = TransactionFactory.Factory.CreateTransactionContext();
			context.Init("localhost", ServerProcess.Port);
			string file = Path.GetTempFileName();
			try
			{
				TestServer testServer = (TestServer)context.CreateOrGetObject(typeof(TestServerPrivate), 1);
				Session session = null;
				testServer.OpenSession("StackManager", "smtest", "form designer", 0, ref session);
				Test test = null;
				session.CreateTest(ref test);
				PortGroup group = PortGroup._Create(context);
				((GenericTestModel)test).portGroupList.Add(group);
				group.stack = EthernetPlugin._Create(context);
				IpV4V6Plugin ip = (IpV4V6Plugin)context.CreateNewObject(typeof(IpV4V6Plugin));
				group.stack.childrenList.Add(ip);
				context.SyncAll();
				File.Copy(Path.Combine(ServerProcess.ServerPath, "../../data/forms/IpV4V6Plugin.form.xml"), file, true);

				using (FormDesigner designer = new FormDesigner(file, ip, group))
				{
					Control label = find(designer, "commentLabel");
					designer.Shown += delegate
					{
						Point point = label.PointToScreen(new Point(5, 5));
						Process.Start("xdotool", String.Format("mousemove {0} {1} click 1", point.X, point.Y)).WaitForExit();
						Timer timer = new Timer();
						timer.Interval = 1000;
						timer.Tick += delegate { timer.Stop(); designer.Close(); };
						timer.Start();
					};
					designer.ShowDialog();

					Assert.AreSame(label, ((PropertyGrid)find(designer, "m_propertyGrid")).SelectedObject);
				}
			}
			finally
			{
				File.Delete(file);
				context.Close();
			}
		}

		/// <summary>
		/// A color that has no name, saved with a form layout, loads back as the same color.
		/// </summary>
		[Test]
		public void ACustomColorLoadsBack()
		{
			Label label = new Label();
			label.BackColor = Color.FromArgb(18, 52, 86);
			XmlDocument layout = new XmlDocument();
			layout.LoadXml(new XmlSerializeContext().Serialize(label));
			Label copy = (Label)new XmlSerializeContext().Deserialize(layout);
			Assert.AreEqual(label.BackColor.ToArgb(), copy.BackColor.ToArgb());
		}
	}
}
