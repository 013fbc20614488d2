// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Repository.RepositoryItem):
// the settings and events of an editor kind. Bars, trees and grids ask it for an editor with
// CreateEditor; every editor made from it shares it, so handlers set on the item reach them all.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItem : Component, ISupportInitialize
	{
		private string m_name = String.Empty;
		private bool m_allowFocused = true;
		private bool m_readOnly;
		private BorderStyles m_borderStyle = BorderStyles.Default;
		private int m_initCount;

		public event KeyPressEventHandler KeyPress;
		public event KeyEventHandler KeyDown;
		public event EventHandler EditValueChanged;
		/// <summary>Raised, with the editor as sender, when an editor made from the item validates.</summary>
		public event CancelEventHandler Validating;
		public event ConvertEditValueEventHandler FormatEditValue;
		public event ConvertEditValueEventHandler ParseEditValue;
		/// <summary>Raised when a setting changes, so the editors made from the item show it.</summary>
		public event EventHandler PropertiesChanged;

		public string Name { get { return m_name; } set { m_name = value; } }

		public bool AllowFocused { get { return m_allowFocused; } set { m_allowFocused = value; } }

		/// <summary>Colours of the editors made from the item (added by H5 for the bar progress item).</summary>
		public DevExpress.Utils.AppearanceObject Appearance { get { return m_appearance; } }
		private DevExpress.Utils.AppearanceObject m_appearance = new DevExpress.Utils.AppearanceObject();

		public bool ReadOnly
		{
			get { return m_readOnly; }
			set { m_readOnly = value; OnPropertiesChanged(); }
		}

		public BorderStyles BorderStyle
		{
			get { return m_borderStyle; }
			set { m_borderStyle = value; OnPropertiesChanged(); }
		}

		/// <summary>Settings made between BeginInit and EndInit are shown together at EndInit.</summary>
		public void BeginInit()
		{
			m_initCount++;
		}

		public void EndInit()
		{
			if (m_initCount > 0)
				m_initCount--;
			OnPropertiesChanged();
		}

		/// <summary>A new editor control that uses this item as its Properties.</summary>
		public BaseEdit CreateEditor()
		{
			BaseEdit editor = CreateEditorCore();
			editor.AttachProperties(this);
			return editor;
		}

		protected virtual BaseEdit CreateEditorCore()
		{
			return new TextEdit();
		}

		/// <summary>The value as the editor shows it: FormatEditValue handlers may change it.</summary>
		public virtual object GetDisplayValue(object editValue)
		{
			if (FormatEditValue != null)
			{
				ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(editValue);
				FormatEditValue(this, e);
				return e.Value;
			}
			return editValue;
		}

		/// <summary>The value the editor holds for what it shows: ParseEditValue handlers may change it.</summary>
		public virtual object GetEditValue(object displayValue)
		{
			if (ParseEditValue != null)
			{
				ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(displayValue);
				ParseEditValue(this, e);
				return e.Value;
			}
			return displayValue;
		}

		/// <summary>The text a tree or grid cell shows for the value.</summary>
		public virtual string GetDisplayText(object editValue)
		{
			object display = GetDisplayValue(editValue);
			return display == null || display is DBNull ? String.Empty : display.ToString();
		}

		internal void RaiseKeyPress(object sender, KeyPressEventArgs e)
		{
			if (KeyPress != null)
				KeyPress(sender, e);
		}

		internal void RaiseKeyDown(object sender, KeyEventArgs e)
		{
			if (KeyDown != null)
				KeyDown(sender, e);
		}

		internal void RaiseValidating(object sender, CancelEventArgs e)
		{
			if (Validating != null)
				Validating(sender, e);
		}

		internal void RaiseEditValueChanged(object sender)
		{
			if (EditValueChanged != null)
				EditValueChanged(sender, EventArgs.Empty);
		}

		protected void OnPropertiesChanged()
		{
			if (m_initCount == 0 && PropertiesChanged != null)
				PropertiesChanged(this, EventArgs.Empty);
		}
	}
}
