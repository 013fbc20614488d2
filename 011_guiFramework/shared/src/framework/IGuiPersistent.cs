namespace guiFramework.shared.framework
{
    /// <summary>
    /// User settings kept by the framework from one run to the next.
    /// </summary>
    public interface IGuiPersistent
    {
        object GetValue(string i_key);
        void SetValue(string i_key, object i_value);
    }
}
