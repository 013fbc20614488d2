/*
 * A navigation bar region that creates, adds and selects nav buttons and lists them in an
 * ArrayList.
 */
using System.Collections;

namespace guiFramework.shared.framework
{
    public interface INavBarRegion : IRegion
    {
        INavButton CreateNavButton();
        void AddNavButton(INavButton i_navButton);
        void SelectNavButton(INavButton i_navButton);
        ArrayList GetNavButtons();
    }
}
