// Stands in for Infragistics.Win.IUIElementDrawFilter, IUIElementCreationFilter and
// UIElementDrawParams: the hooks through which a program recolours an element before it is drawn
// and adds child elements after the default ones are made.
namespace Infragistics.Win
{
    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    public interface IUIElementCreationFilter
    {
        bool BeforeCreateChildElements(UIElement parent);
        void AfterCreateChildElements(UIElement parent);
    }

    public struct UIElementDrawParams
    {
        public UIElement Element;
        /// <summary>
        /// Starts empty; what a draw filter sets here overrides the element's own appearance.
        /// </summary>
        public Appearance AppearanceData;
    }
}
