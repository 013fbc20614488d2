namespace guiFramework.shared.framework
{
    /// <summary>
    /// What the framework's CreatePersistent hands out.
    /// </summary>
    public interface IPersistent
    {
    }
}
