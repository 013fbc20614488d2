using System;
using System.ComponentModel;

namespace valdelin.sm
{
	/// <summary>
	/// A button of a data driven form that works on its bound list; the add, delete, up and down
	/// buttons differ only in what a click does to the list and when they are enabled.
	/// </summary>
	public abstract class DDListButton : DDButton, IDataBindingControl
	{
		/// <summary>
		/// A saved form sets the data binding before the form's data wrapper: once the button is
		/// read, the binding is registered again with that wrapper.
		/// </summary>
		private static void rebind(object i_object)
		{
			DDListButton button = (DDListButton)i_object;
			button.dataBinding = button.dataBinding;
		}

		protected DDListButton(CachingProxyWrapper dataWrapper)
			: base(dataWrapper)
		{
			XmlSerializeContext.SetPostInitializer(GetType(), new Initializer(rebind));
		}

		[Category("Data")]
		[Description("The list the button works on.")]
		public string dataBinding
		{
			get { return ddControl.DataBinding; }
			set { ddControl.DataBinding = value; }
		}

		/// <summary>
		/// What a click does to the bound list.
		/// </summary>
		protected abstract void ChangeList(CachingProxyWrapper wrapper);

		/// <summary>
		/// Whether the button can work on the bound list as it is now.
		/// </summary>
		protected abstract bool CanChangeList(CachingProxyWrapper wrapper);

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (EnableOnClick)
			{
				ChangeList(ddControl.dataWrapper);
			}
		}

		void IDataBindingControl.RefreshData(CachingProxyWrapper.eUpdateHint hint, string dataBinding, int rowIndex)
		{
			Enabled = CanChangeList(ddControl.dataWrapper);
		}
	}
}
