/*
 * Reads and writes form layout XML files for a schema-described object, in a folder built from the
 * data path, an element directory name and the schema's node type. The protected _impl overrides
 * are where the remote method handlers of the base skeleton reach this code, and each forwards to
 * the public virtual GetFormLayout or SetFormLayout. Both check the resolved file path through
 * GetPathInFolder before opening it. Any failure in that check or in file access comes back as a
 * ServerException that carries the requested path and the inner exception text.
 */
using System;
using System.IO;

using valdelin.scs;

namespace valdelin.ct {
	public class DataDrivenFormBase : DataDrivenFormBaseSkeleton {
		#region Data Members
		private static string ms_stackElementDir = "stackelementplugins";
		#endregion // Data Members

		#region Ctors / Dtors
		public DataDrivenFormBase() {
		}
		#endregion // Ctors / Dtors

		#region Form Layout
		/// <summary>
		/// Virtual so a subclass can read and write layouts under a directory other than the shared
		/// static default.
		/// </summary>
		public virtual string getElementDirectoryName() {
			return ms_stackElementDir;
		}

		public virtual string GetFormLayout(string filename) {
			SchemaNode node = schema;
			string folder = Services.dataPath + "/" + getElementDirectoryName() + "/" + node.NodeType;
			string path = folder + "/" + filename;
			string xml;
			try {
				// The ArgumentException that GetPathInFolder throws is raised inside this try, so
				// callers get it as an ErrorReadingFile ServerException, not as an
				// ArgumentException.
				StreamReader reader = new StreamReader(GetPathInFolder(folder, path));
				xml = reader.ReadToEnd();
				reader.Close();
			} catch (Exception ex) {
				throw new ServerException("Valdelin.ErrorReadingFile", new object[] { path, ex.ToString() });
			}
			return xml;
		}

		public virtual void SetFormLayout(string filename, string i_xml) {
			SchemaNode node = schema;
			string folder = Services.dataPath + "/" + getElementDirectoryName() + "/" + node.NodeType;
			string path = folder + "/" + filename;
			try {
				// StreamWriter creates the file or overwrites it, so the saved XML replaces the
				// whole earlier layout.
				StreamWriter writer = new StreamWriter(GetPathInFolder(folder, path));
				writer.Write(i_xml);
				writer.Close();
			} catch (Exception ex) {
				throw new ServerException("Valdelin.ErrorWritingFile", new object[] { path, ex.ToString() });
			}
		}

		/// <summary>
		/// Both paths are made absolute before comparing, so ".." segments in the file name are
		/// resolved first.
		/// </summary>
		private static string GetPathInFolder(string i_folder, string i_path) {
			// The trailing separator stops a sibling folder with the same prefix from matching;
			// with folder ".../X", the name "../X2/a.xml" resolves to ".../X2/a.xml", which does
			// not start with ".../X/" and is rejected.
			string folder = Path.GetFullPath(i_folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(i_path);
			if (!fullPath.StartsWith(folder, StringComparison.OrdinalIgnoreCase)) {
				throw new ArgumentException("File name must refer to a file inside the form layout folder.");
			}
			return fullPath;
		}

		protected override void GetFormLayout_impl(string i_filename, out string o_xml) {
			o_xml = GetFormLayout(i_filename);
		}

		protected override void SetFormLayout_impl(string i_filename, string i_xml) {
			SetFormLayout(i_filename, i_xml);
		}
		#endregion // Form Layout
	}
}
