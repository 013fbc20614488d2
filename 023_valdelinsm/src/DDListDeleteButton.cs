namespace valdelin.sm
{
	/// <summary>
	/// Deletes the current item of the bound list of a data driven form.
	/// </summary>
	public class DDListDeleteButton : DDListButton
	{
		public DDListDeleteButton()
			: this(new CachingProxyWrapper())
		{
		}

		public DDListDeleteButton(CachingProxyWrapper dataWrapper)
			: base(dataWrapper)
		{
		}

		protected override void ChangeList(CachingProxyWrapper wrapper)
		{
			wrapper.DeleteByIndex(dataBinding, wrapper.GetListCursorPosition(dataBinding));
		}

		protected override bool CanChangeList(CachingProxyWrapper wrapper)
		{
			return wrapper.GetListCount(this.dataBinding) > 0;
		}
	}
}
