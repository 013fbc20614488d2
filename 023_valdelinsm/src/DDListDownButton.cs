namespace valdelin.sm
{
	/// <summary>
	/// Moves the cursor of the bound list of a data driven form to the next item.
	/// </summary>
	public class DDListDownButton : DDListButton
	{
		public DDListDownButton()
			: this(new CachingProxyWrapper())
		{
		}

		public DDListDownButton(CachingProxyWrapper dataWrapper)
			: base(dataWrapper)
		{
		}

		protected override void ChangeList(CachingProxyWrapper wrapper)
		{
			wrapper.SetListCursorPosition(dataBinding, wrapper.GetListCursorPosition(dataBinding) + 1);
		}

		protected override bool CanChangeList(CachingProxyWrapper wrapper)
		{
			return wrapper.CanIncrementListCursor(this.dataBinding);
		}
	}
}
