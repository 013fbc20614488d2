namespace guiFramework.shared.framework
{
    /// <summary>
    /// A dockable panel frame; dock regions added to it share its place.
    /// </summary>
    public interface IDockRegion : IRegion
    {
        string Caption { get; set; }
        eDockingStyle Docking { get; set; }
        eAllowDock AllowDock { get; set; }
        eDockButtons DockButtons { get; set; }
        bool Tabbed { get; set; }
        bool AutoHide { get; set; }
        int Width { get; set; }
        int Height { get; set; }
        void AddChild(IRegion i_region, bool i_activate);
        void SetChild(IPanel i_panel, bool i_activate);
    }
}
