namespace valdelin.ct
{
	/// <summary>
	/// A card type listed under supportedCards in a plugin.manifest, with the most interfaces the
	/// plugin may create on it.
	/// </summary>
	public struct ISupportedCardInfo
	{
		public string type;
		public int maxInterfaces;

		public ISupportedCardInfo(string i_type, int i_maxInterfaces)
		{
			type = i_type;
			maxInterfaces = i_maxInterfaces;
		}
	}
}
