namespace valdelin.ct
{
	/// <summary>
	/// What the plugin directory service read from one plugin.manifest. Callers copy it into the
	/// protocol's StackElementPlugin.PluginInfo where a client asks for it.
	/// </summary>
	public struct IPluginInfo
	{
		public string Type;
		public string SourceLocation;
		public string Name;
		public string Class;
		public string Version;
		public string[] canUseBaseStyles;
		public string[] canProvideBaseStyles;
		public ISupportedCardInfo[] supportedCards;
		public ICardPluginInfo[] CompatibleCards;
	}
}
