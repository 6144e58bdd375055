using Telerik.FontIcons;

namespace TeamApp.Resources;

/// <summary>
/// The font icons the time card draws, by what they show.
/// </summary>
public static class FontIcons
{
    public static readonly FontIcon Calendar = FontIcon.Calendar;
    public static readonly FontIcon Clock = FontIcon.Clock2;
    public static readonly FontIcon Add = FontIcon.Plus;
}
