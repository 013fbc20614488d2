namespace guiFramework.shared.framework
{
    /// <summary>
    /// Name, version and path of the application hosting the framework.
    /// </summary>
    public interface IAppInfo
    {
        string Name { get; set; }
        string Version { get; set; }
        string Path { get; set; }
    }
}
