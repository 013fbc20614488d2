/*
 * A combo box item whose entries are schema choices, each kept in two hashtables keyed by value
 * and by name. The edit value stays the choice value while the display shows the choice's text.
 * Formatting maps a stored value to its choice, and validation writes the selected choice's value
 * back into the editor text.
 */
using System;
using System.ComponentModel;
using System.Collections;
using valdelin.scs;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;


namespace valdelin.sm
{
	internal class RepositoryItemValuePairComboBox : RepositoryItemComboBox
    {
        private Hashtable m_ValueKeyChoiceMap;
        private Hashtable m_NameKeyChoiceMap;

        public RepositoryItemValuePairComboBox()
		{
            m_ValueKeyChoiceMap = new Hashtable();
            m_NameKeyChoiceMap = new Hashtable();
            FormatEditValue += new ConvertEditValueEventHandler(OnFormatEditValue);
            Validating += new CancelEventHandler(OnValidating);
		}

        /// <summary>
        /// A choice whose value is already present is skipped. Otherwise it enters both maps and
        /// Items, and a repeated name makes Hashtable.Add throw.
        /// </summary>
        public void AddChoice(Schema.Choice choice)
        {
            if (!m_ValueKeyChoiceMap.Contains(choice.Value))
            {
                m_ValueKeyChoiceMap.Add(choice.Value.ToString(), choice);
                m_NameKeyChoiceMap.Add(choice.Name.ToString(), choice);
                Items.Add(choice);
            }
        }

        public Schema.Choice GetChoiceByValue(string value)
        {
            // Null, empty or unknown keys all return null rather than throwing.
            if ((null != value) && (value.Length > 0) && (m_ValueKeyChoiceMap.Contains(value)))
            {
                return (Schema.Choice)m_ValueKeyChoiceMap[value];
            }
            return null;
        }

        public Schema.Choice GetChoiceByName(string value)
        {
            if ((null != value) && (value.Length > 0) && (m_NameKeyChoiceMap.Contains(value)))
            {
                return (Schema.Choice)m_NameKeyChoiceMap[value];
            }
            return null;
        }
 
        private void OnFormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (null == e.Value)
            {
                return;
            }
            // Values with no matching choice are left unhandled, so the editor shows them as they
            // are.
            Schema.Choice choice = GetChoiceByValue(e.Value.ToString());
            if (null != choice)
            {
                e.Value = choice.ToString();
                e.Handled = true;
            }
        }

        private void OnValidating(object sender, CancelEventArgs e)
        {
            ComboBoxEdit combo = sender as ComboBoxEdit;
            if (null != combo)
            {
                Schema.Choice choice = (Schema.Choice)combo.SelectedItem;
                if (null != choice)
                {
                    combo.Text = choice.Value;
                }
            }
        }
 	}
}
