// Stands in for Telerik UI for Blazor: its font icon names, drawn here as plain text glyphs.
namespace Telerik.FontIcons
{
    /// <summary>
    /// Holds only a small part of Telerik's FontIcon names.
    /// </summary>
    public enum FontIcon
    {
        Preview,
        ChevronLeft,
        ChevronDown,
        ChevronUp,
        Check,
        ArrowRotateCcw,
        Flag,
        X,
        Checkbox,
        CheckboxChecked,
        Arrow60Left,
        Arrow60Right,
        ArrowRotateCw,
        Calendar,
        CheckCircle,
        ChevronDownArrow,
        ChevronRight,
        ChevronRightArrow,
        Clock2,
        ExclamationCircle,
        ExternalLink,
        FlagCheckered,
        GlobeFill,
        Hockey,
        MapMarker,
        Menu,
        Monitor,
        Pencil,
        Plant,
        Plus,
        Table,
        Ticket
    }

    internal static class FontIconGlyphs
    {
        /// <summary>
        /// Gives each icon a literal text character, whereas Telerik draws its font icons through
        /// CSS classes.
        /// </summary>
        public static string Glyph(FontIcon icon) => icon switch
        {
            FontIcon.Preview => "\U0001F441",
            FontIcon.ChevronLeft => "\u2039",
            FontIcon.ChevronRight => "\u203A",
            FontIcon.ChevronDown => "\u02C5",
            FontIcon.ChevronUp => "\u02C4",
            FontIcon.ChevronDownArrow => "\u25BE",
            FontIcon.ChevronRightArrow => "\u25B8",
            FontIcon.Arrow60Left => "\u25C0",
            FontIcon.Arrow60Right => "\u25B6",
            FontIcon.ArrowRotateCw => "\u21BB",
            FontIcon.ArrowRotateCcw => "\u21BA",
            FontIcon.Check => "\u2713",
            FontIcon.CheckCircle => "\u2714",
            FontIcon.Checkbox => "\u2610",
            FontIcon.CheckboxChecked => "\u2611",
            FontIcon.X => "\u2715",
            FontIcon.Flag => "\u2691",
            FontIcon.FlagCheckered => "\U0001F3C1",
            FontIcon.Calendar => "\U0001F4C5",
            FontIcon.Clock2 => "\U0001F551",
            FontIcon.ExclamationCircle => "\u2757",
            FontIcon.ExternalLink => "\u2197",
            FontIcon.GlobeFill => "\U0001F310",
            FontIcon.Hockey => "\U0001F3D2",
            FontIcon.MapMarker => "\U0001F4CD",
            FontIcon.Menu => "\u2630",
            FontIcon.Monitor => "\U0001F5A5",
            FontIcon.Pencil => "\u270E",
            FontIcon.Plant => "\U0001F331",
            FontIcon.Plus => "+",
            FontIcon.Table => "\u25A6",
            FontIcon.Ticket => "\U0001F3AB",
            _ => ""
        };
    }
}
