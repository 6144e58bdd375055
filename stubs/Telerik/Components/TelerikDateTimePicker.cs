// Stands in for Telerik UI for Blazor: TelerikDateTimePicker, a native date and time input.
using Microsoft.AspNetCore.Components;

namespace Telerik.Blazor.Components
{
    public class TelerikDateTimePicker<TValue> : TelerikDateInputBase<TValue>
    {
        [Parameter] public string PopupClass { get; set; }

        protected override string InputType => "datetime-local";
        protected override string InputFormat => "yyyy-MM-ddTHH:mm";
    }
}
