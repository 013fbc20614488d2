namespace valdelin.ct
{
	/// <summary>
	/// A card that a plugin works with: its name and its card plugin type.
	/// </summary>
	public struct ICardPluginInfo
	{
		public string name;
		public string type;
	}
}
