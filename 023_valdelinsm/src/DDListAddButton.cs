using System;
using System.ComponentModel;

namespace valdelin.sm
{
	/// <summary>
	/// Appends an item to the bound list of a data driven form.
	/// </summary>
	public class DDListAddButton : DDButton, IDataBindingControl
	{
		/// <summary>
		/// A saved form sets the data binding before the form's data wrapper: once the button is
		/// read, the binding is registered again with that wrapper.
		/// </summary>
		static DDListAddButton()
		{
			XmlSerializeContext.SetPostInitializer(typeof(DDListAddButton), new Initializer(rebind));
		}

		private static void rebind(object i_object)
		{
			DDListAddButton button = (DDListAddButton)i_object;
			button.dataBinding = button.dataBinding;
		}

		public DDListAddButton()
			: this(new CachingProxyWrapper())
		{
		}

		public DDListAddButton(CachingProxyWrapper dataWrapper)
			: base(dataWrapper)
		{
		}

		[Category("Data")]
		[Description("The list the button works on.")]
		public string dataBinding
		{
			get { return ddControl.DataBinding; }
			set { ddControl.DataBinding = value; }
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (EnableOnClick)
			{
				CachingProxyWrapper wrapper = ddControl.dataWrapper;
				wrapper.AddTail(dataBinding);
			}
		}

		void IDataBindingControl.RefreshData(CachingProxyWrapper.eUpdateHint hint, string dataBinding, int rowIndex)
		{
			CachingProxyWrapper wrapper = ddControl.dataWrapper;
			Enabled = wrapper.Proxy != null;
		}
	}
}
