// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.BaseEdit): an editor that
// hosts a plain Windows Forms control, holds an EditValue and raises EditValueChanged when the
// user or the code changes it. Its Properties (a RepositoryItem) convert the value for display
// and back, and get the editor's key events.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public abstract class BaseEdit : BaseControl
	{
		private RepositoryItem m_properties;
		private Control m_inner;
		private object m_editValue;
		private bool m_showingValue;

		public event EventHandler EditValueChanged;

		protected BaseEdit()
		{
			m_inner = CreateInner();
			m_inner.Dock = DockStyle.Fill;
			m_inner.KeyPress += new KeyPressEventHandler(OnInnerKeyPress);
			m_inner.KeyDown += new KeyEventHandler(OnInnerKeyDown);
			m_inner.KeyUp += new KeyEventHandler(OnInnerKeyUp);
			m_inner.MouseDown += new MouseEventHandler(OnInnerMouseDown);
			m_inner.MouseUp += new MouseEventHandler(OnInnerMouseUp);
			m_inner.Click += new EventHandler(OnInnerClick);
			m_inner.DoubleClick += new EventHandler(OnInnerDoubleClick);
			Controls.Add(m_inner);
		}

		/// <summary>The Windows Forms control that shows and edits the value.</summary>
		protected abstract Control CreateInner();

		protected abstract RepositoryItem CreateRepositoryItem();

		/// <summary>Shows the display form of a value in the inner control.</summary>
		protected abstract void ShowValue(object displayValue);

		/// <summary>The value the inner control shows now.</summary>
		protected abstract object ReadValue();

		protected Control InnerControl { get { return m_inner; } }

		protected override Size DefaultSize { get { return new Size(100, 20); } }

		public RepositoryItem Properties
		{
			get
			{
				if (m_properties == null)
					AttachProperties(CreateRepositoryItem());
				return m_properties;
			}
		}

		/// <summary>Makes the item this editor's Properties (used by RepositoryItem.CreateEditor).</summary>
		public void AttachProperties(RepositoryItem item)
		{
			if (m_properties != null)
				m_properties.PropertiesChanged -= new EventHandler(OnPropertiesChanged);
			m_properties = item;
			m_properties.PropertiesChanged += new EventHandler(OnPropertiesChanged);
			ApplyProperties();
		}

		private void OnPropertiesChanged(object sender, EventArgs e)
		{
			ApplyProperties();
		}

		/// <summary>Shows the Properties' settings in the inner control.</summary>
		protected virtual void ApplyProperties()
		{
			TextBoxBase box = m_inner as TextBoxBase;
			if (box != null)
				box.ReadOnly = m_properties.ReadOnly;
		}

		public virtual object EditValue
		{
			get { return m_editValue; }
			set
			{
				m_editValue = value;
				m_showingValue = true;
				try
				{
					ShowValue(Properties.GetDisplayValue(value));
				}
				finally
				{
					m_showingValue = false;
				}
				OnEditValueChanged();
			}
		}

		public override string Text
		{
			get { return m_inner == null ? base.Text : m_inner.Text; }
			set
			{
				if (m_inner == null)
					base.Text = value;
				else
					m_inner.Text = value;
			}
		}

		/// <summary>Called by subclasses when the user changed the inner control's value.</summary>
		protected void OnInnerValueChanged()
		{
			if (m_showingValue)
				return;
			m_editValue = Properties.GetEditValue(ReadValue());
			OnEditValueChanged();
		}

		protected virtual void OnEditValueChanged()
		{
			if (EditValueChanged != null)
				EditValueChanged(this, EventArgs.Empty);
			Properties.RaiseEditValueChanged(this);
		}

		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			Properties.RaiseValidating(this, e);
			base.OnValidating(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			m_inner.Focus();
		}

		private void OnInnerKeyPress(object sender, KeyPressEventArgs e)
		{
			Properties.RaiseKeyPress(this, e);
			if (!e.Handled)
				OnKeyPress(e);
		}

		private void OnInnerKeyDown(object sender, KeyEventArgs e)
		{
			Properties.RaiseKeyDown(this, e);
			if (!e.Handled)
				OnKeyDown(e);
		}

		private void OnInnerKeyUp(object sender, KeyEventArgs e)
		{
			OnKeyUp(e);
		}

		private void OnInnerMouseDown(object sender, MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		private void OnInnerMouseUp(object sender, MouseEventArgs e)
		{
			OnMouseUp(e);
		}

		private void OnInnerClick(object sender, EventArgs e)
		{
			OnClick(e);
		}

		private void OnInnerDoubleClick(object sender, EventArgs e)
		{
			OnDoubleClick(e);
		}
	}
}
