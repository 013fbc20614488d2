using System;
using System.ComponentModel;

namespace valdelin.sm
{
	/// <summary>
	/// Deletes the current item of the bound list of a data driven form.
	/// </summary>
	public class DDListDeleteButton : DDButton, IDataBindingControl
	{
		/// <summary>
		/// A saved form sets the data binding before the form's data wrapper: once the button is
		/// read, the binding is registered again with that wrapper.
		/// </summary>
		static DDListDeleteButton()
		{
			XmlSerializeContext.SetPostInitializer(typeof(DDListDeleteButton), new Initializer(rebind));
		}

		private static void rebind(object i_object)
		{
			DDListDeleteButton button = (DDListDeleteButton)i_object;
			button.dataBinding = button.dataBinding;
		}

		public DDListDeleteButton()
			: this(new CachingProxyWrapper())
		{
		}

		public DDListDeleteButton(CachingProxyWrapper dataWrapper)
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
				wrapper.DeleteByIndex(dataBinding, wrapper.GetListCursorPosition(dataBinding));
			}
		}

		void IDataBindingControl.RefreshData(CachingProxyWrapper.eUpdateHint hint, string dataBinding, int rowIndex)
		{
			CachingProxyWrapper wrapper = ddControl.dataWrapper;
			Enabled = wrapper.GetListCount(this.dataBinding) > 0;
		}
	}
}
