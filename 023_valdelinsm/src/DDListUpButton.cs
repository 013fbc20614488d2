using System;
using System.ComponentModel;

namespace valdelin.sm
{
	/// <summary>
	/// Moves the cursor of the bound list of a data driven form to the previous item.
	/// </summary>
	public class DDListUpButton : DDButton, IDataBindingControl
	{
		/// <summary>
		/// A saved form sets the data binding before the form's data wrapper: once the button is
		/// read, the binding is registered again with that wrapper.
		/// </summary>
		static DDListUpButton()
		{
			XmlSerializeContext.SetPostInitializer(typeof(DDListUpButton), new Initializer(rebind));
		}

		private static void rebind(object i_object)
		{
			DDListUpButton button = (DDListUpButton)i_object;
			button.dataBinding = button.dataBinding;
		}

		public DDListUpButton()
			: this(new CachingProxyWrapper())
		{
		}

		public DDListUpButton(CachingProxyWrapper dataWrapper)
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
				wrapper.SetListCursorPosition(dataBinding, wrapper.GetListCursorPosition(dataBinding) - 1);
			}
		}

		void IDataBindingControl.RefreshData(CachingProxyWrapper.eUpdateHint hint, string dataBinding, int rowIndex)
		{
			CachingProxyWrapper wrapper = ddControl.dataWrapper;
			Enabled = wrapper.CanDecrementListCursor(this.dataBinding);
		}
	}
}
