// Stands in for the Infragistics.Win enumerations the Test Scheduler names: gradient styles, border
// styles and draw-filter phases.
using System;

namespace Infragistics.Win
{
    public enum GradientStyle
    {
        None,
        Vertical,
        Horizontal
    }

    public enum UIElementBorderStyle
    {
        None,
        RaisedSoft
    }

    [Flags]
    public enum DrawPhase
    {
        None = 0,
        BeforeDrawElement = 1
    }
}
