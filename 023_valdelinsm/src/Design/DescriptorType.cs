namespace valdelin.sm.Design
{
	/// <summary>
	/// Descriptor types used values
	/// </summary>
	public enum DescriptorType
	{
		/// <summary>
		/// Take only the next word from the source
		/// </summary>
		Word,
		/// <summary>
		/// Till End of the line
		/// </summary>
		ToEOL,
		/// <summary>
		/// Till close token
		/// </summary>
		ToCloseToken
	}
}
