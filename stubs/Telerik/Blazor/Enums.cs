// Stands in for Telerik UI for Blazor: the option enums the pages pass to its components.
namespace Telerik.Blazor
{
    public enum ButtonType { Submit, Button, Reset }

    public enum ButtonGroupSelectionMode { Single, Multiple }

    public enum CalendarSelectionMode { Single, Multiple, Range }

    public enum CalendarView { Month, Year, Decade, Century }

    public enum WindowState { Default, Minimized, Maximized }

    public enum DrawerMode { Overlay, Push }

    public enum AnimationType { None, Fade, SlideDown, SlideUp }

    public enum GridScrollMode { Scrollable, Virtual }

    // The pages cast 0 for the horizontal layout, so Horizontal keeps 0.
    public enum RadioGroupLayout { Horizontal = 0, Vertical = 1 }
}
