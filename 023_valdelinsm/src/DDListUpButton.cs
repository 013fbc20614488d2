namespace valdelin.sm
{
	/// <summary>
	/// Moves the cursor of the bound list of a data driven form to the previous item.
	/// </summary>
	public class DDListUpButton : DDListButton
	{
		public DDListUpButton()
			: this(new CachingProxyWrapper())
		{
		}

		public DDListUpButton(CachingProxyWrapper dataWrapper)
			: base(dataWrapper)
		{
		}

		protected override void ChangeList(CachingProxyWrapper wrapper)
		{
			wrapper.SetListCursorPosition(dataBinding, wrapper.GetListCursorPosition(dataBinding) - 1);
		}

		protected override bool CanChangeList(CachingProxyWrapper wrapper)
		{
			return wrapper.CanDecrementListCursor(this.dataBinding);
		}
	}
}
