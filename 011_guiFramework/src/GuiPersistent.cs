/*
 * A key-value store saved to and read from a binary file, for Int32, String and byte[] values.
 * Each record holds the key, the value's type name, and the value. Strings are length-prefixed by
 * BinaryWriter, and arrays carry an Int32 length before their bytes. The stored ApplicationVersion
 * decides whether a restored file is kept. Reads and writes are moved to the thread of the
 * assigned control once Ctrl is set.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using guiFramework.shared.framework;

namespace guiFramework
{
	public class GuiPersistent : IGuiPersistent
	{
		public GuiPersistent(string i_filename)
		{
			m_filename = i_filename;
		}

		public Control Ctrl
		{
			set {m_control = value;}
		}

		public void Save()
		{
			// The version is stored as an ordinary entry so Restore can compare it.
			SetValue("ApplicationVersion",Application.ProductVersion);

			// FileMode.Create replaces any existing file, so the file holds exactly the current
			// map.
			Stream streamWriter = File.Open(m_filename, FileMode.Create);
			BinaryWriter binaryWriter = new BinaryWriter(streamWriter);
			
			foreach (DictionaryEntry entry in m_map)
			{
				binaryWriter.Write(entry.Key as string);
				Type t = entry.Value.GetType();
				binaryWriter.Write(t.ToString());
				// The type must match exactly. Any other value type throws partway through, after
				// earlier records have been written.
				if (t == typeof(Int32))
					binaryWriter.Write((int)entry.Value);
				else if (t == typeof(String))
					binaryWriter.Write((string)entry.Value);
				else if (t == typeof(Byte[]))
				{
					binaryWriter.Write(((byte[])entry.Value).Length);
					binaryWriter.Write((byte[])entry.Value);
				}
				else
					throw new Exception("GuiPersistent Object does not support type: " + t);
			} 

			binaryWriter.Close();
			streamWriter.Close();
		}

		public void Restore()
		{
			if (File.Exists(m_filename))
			{
				Stream streamReader = File.Open(m_filename, FileMode.Open);
				BinaryReader binaryReader = new BinaryReader(streamReader);
		
				// Records are read until the stream ends, with the type name choosing how many
				// bytes the value takes.
				while (streamReader.Position < streamReader.Length)
				{
					string key = binaryReader.ReadString();
					string type = binaryReader.ReadString();
					if (type == "System.Int32")
					{
						Int32 value = binaryReader.ReadInt32();
						m_map[key] = value;
					}
					else if (type == "System.String")
					{
						string value = binaryReader.ReadString();
						m_map[key] = value;
					}
					else if (type == "System.Byte[]")
					{
						int size = binaryReader.ReadInt32();
						byte[] value = binaryReader.ReadBytes(size);
						m_map[key] = value;
					}
				}

				binaryReader.Close();
				streamReader.Close();
			}

			String persistentVersion = GetValue("ApplicationVersion") as String;
			// A stored version that differs from the running one, or a missing file, leaves no
			// matching version, and then the whole map is cleared. That includes values set before
			// Restore was called.
			if (persistentVersion != Application.ProductVersion)
			{
				m_map.Clear();
			}
		}

		public object GetValue(string i_key)
		{
			// Without a control, or when already on its thread, the map is used directly.
			if (m_control != null && m_control.InvokeRequired)
			{
				Delegate_GetValue sd = new Delegate_GetValue(GetValue);
				object[] args = new object[1];
				args[0]=i_key;		
				return m_control.Invoke(sd, args);
			}
			else
				return m_map[i_key];
		}

		public void SetValue(string i_key, object i_value)
		{
			if (m_control != null && m_control.InvokeRequired)
			{
				Delegate_SetValue sd = new Delegate_SetValue(SetValue);
				object[] args = new object[2];
				args[0]=i_key;		
				args[1]=i_value;
				m_control.Invoke(sd, args);
			}
			else
				m_map[i_key] = i_value;
		}

		private delegate object Delegate_GetValue(string i_key);
		private delegate void Delegate_SetValue(string i_key, object i_value);

		private string m_filename;
		private Hashtable m_map = new Hashtable();
		private Control m_control = null;
	}
}
