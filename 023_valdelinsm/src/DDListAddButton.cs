namespace valdelin.sm
{
	/// <summary>
	/// Appends an item to the bound list of a data driven form.
	/// </summary>
	public class DDListAddButton : DDListButton
	{
		public DDListAddButton()
			: this(new CachingProxyWrapper())
		{
		}

		public DDListAddButton(CachingProxyWrapper dataWrapper)
			: base(dataWrapper)
		{
		}

		protected override void ChangeList(CachingProxyWrapper wrapper)
		{
			wrapper.AddTail(dataBinding);
		}

		protected override bool CanChangeList(CachingProxyWrapper wrapper)
		{
			return wrapper.Proxy != null;
		}
	}
}
