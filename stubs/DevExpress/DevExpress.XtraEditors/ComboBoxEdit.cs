// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.ComboBoxEdit): a combo box
// editor whose list is its Properties.Items.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public class ComboBoxEdit : ButtonEdit
	{
		public event EventHandler SelectedIndexChanged;

		private bool m_showingPopup;

		protected override Control CreateInner()
		{
			ComboBox box = new ComboBox();
			box.TextChanged += new EventHandler(OnComboTextChanged);
			box.SelectedIndexChanged += new EventHandler(OnComboSelectedIndexChanged);
			box.DropDown += new EventHandler(OnComboDropDown);
			return box;
		}

		protected override RepositoryItem CreateRepositoryItem()
		{
			return new RepositoryItemComboBox();
		}

		public new RepositoryItemComboBox Properties
		{
			get { return (RepositoryItemComboBox)base.Properties; }
		}

		private ComboBox Combo { get { return (ComboBox)InnerControl; } }

		public int SelectedIndex
		{
			get { return Combo.SelectedIndex; }
			set { Combo.SelectedIndex = value; }
		}

		public object SelectedItem
		{
			get { return Combo.SelectedItem; }
			set { Combo.SelectedItem = value; }
		}

		/// <summary>Opens the list; called too when the user opens it, so overrides can fill Items first.</summary>
		public virtual void ShowPopup()
		{
			if (m_showingPopup || Combo.DroppedDown)
				return;
			m_showingPopup = true;
			try
			{
				Combo.DroppedDown = true;
			}
			finally
			{
				m_showingPopup = false;
			}
		}

		private void OnComboDropDown(object sender, EventArgs e)
		{
			if (m_showingPopup)
				return;
			m_showingPopup = true;
			try
			{
				ShowPopup();
			}
			finally
			{
				m_showingPopup = false;
			}
		}

		protected override void ApplyProperties()
		{
			RepositoryItemComboBox item = base.Properties as RepositoryItemComboBox;
			if (item == null)
				return;
			object value = EditValue;
			Combo.BeginUpdate();
			Combo.Items.Clear();
			foreach (object entry in item.Items)
				Combo.Items.Add(entry);
			Combo.EndUpdate();
			Combo.DropDownStyle = item.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
			// ReadOnly disables the whole combo here, so it grays out; in DevExpress a read-only
			// editor stays enabled and only refuses changes.
			Combo.Enabled = !item.ReadOnly;
			if (value != null)
				ShowValue(item.GetDisplayValue(value));
		}

		protected override void ShowValue(object displayValue)
		{
			int index = displayValue == null ? -1 : Combo.Items.IndexOf(displayValue);
			if (index < 0 && displayValue != null)
			{
				// Items are often wrappers: match them by their text too.
				for (int i = 0; i < Combo.Items.Count; i++)
				{
					if (Combo.Items[i].ToString() == displayValue.ToString())
					{
						index = i;
						break;
					}
				}
			}
			// With a list-only style, a value that matches no item clears the selection and leaves
			// the box blank here, while DevExpress's ComboBoxEdit still shows the value's text.
			if (index >= 0 || Combo.DropDownStyle == ComboBoxStyle.DropDownList)
				Combo.SelectedIndex = index;
			else
				Combo.Text = displayValue == null ? String.Empty : displayValue.ToString();
		}

		protected override object ReadValue()
		{
			if (Combo.SelectedIndex >= 0)
				return Combo.SelectedItem;
			return Combo.Text;
		}

		private void OnComboTextChanged(object sender, EventArgs e)
		{
			if (Combo.SelectedIndex < 0)
				OnInnerValueChanged();
			OnTextChanged(e);
		}

		private void OnComboSelectedIndexChanged(object sender, EventArgs e)
		{
			OnInnerValueChanged();
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(this, e);
		}
	}
}
