namespace valdelin.sm.Design
{
	/// <summary>
	/// Descriptor search patterns
	/// </summary>
	public enum DescriptorRecognition
	{
		/// <summary>
		/// Only take whole words
		/// </summary>
		WholeWord,
		/// <summary>
		/// Take words that start with the string
		/// </summary>
		StartsWith,
		/// <summary>
		/// Take words that contain the string
		/// </summary>
		Contains
	}
}
