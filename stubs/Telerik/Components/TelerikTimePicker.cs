// Stands in for Telerik UI for Blazor: TelerikTimePicker, a native time input.
using Microsoft.AspNetCore.Components;

namespace Telerik.Blazor.Components
{
    public class TelerikTimePicker<TValue> : TelerikDateInputBase<TValue>
    {
        protected override string InputType => "time";
        protected override string InputFormat => "HH:mm";
        protected override bool UsesLimits => false;

        protected override DateTime Picked(DateTime parsed) => (((object)Value as DateTime?) ?? DateTime.Today).Date + parsed.TimeOfDay;
    }
}
